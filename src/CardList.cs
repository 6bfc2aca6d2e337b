/*
 * Lays out CharacterCards in pages of clusterWidth x clusterHeight cells and lets the user drag or
 * flick between pages. Each add call fixes the card's rectangle from the current cluster size and
 * an advancing column/row/page cursor, so the cluster size must be set before cards are added.
 * Each frame, Disp runs ProcFlick, which turns pointer input into offsetPosX and page changes
 * through selectIndex. Disp then passes that offset, the animation settings and the lock state to
 * every card and draws it. Page turns are reported through delegatePageChangeFunc.
 */
using UnityEngine;
using System.Collections;

public class CardList : CommonBase
{
	// ========================================
	// Value
	private int valCurrentIndex;
	/// <summary>
	/// Horizontal distance between pages, used both to place card groups and as the scroll step per
	/// page.
	/// </summary>
	private float valSpace;
	/// <summary>
	/// Cursor for the next added card: columns wrap into rows, and rows wrap into pages.
	/// </summary>
	private int valClusterWidthCnt;
	private int valClusterHeightCnt;
	private int valClusterGroupCnt;
	/// <summary>
	/// Gap between neighbouring cards inside a page, fixed at 5 by the constructor.
	/// </summary>
	private float valClusterSpace;
	
	// ========================================
	// Delegate
	private CommonBase.CallBackFunc delegateExecuteFunc;
	private CommonBase.CallBackFunc delegateBuyFunc;
	public CommonBase.CallBackFunc delegatePageChangeFunc;
	
	// ========================================
	// Class
	private Rect rectFrame = new Rect(0, 0, 0, 0);
	private ArrayList arrayCards = new ArrayList();
	private int valClusterWidth = 1;
	private int valClusterHeight = 1;
	/// <summary>
	/// Size of one page's card block, recomputed on every add; it stays 0 until the first card,
	/// which leaves ProcFlick's touch band zero high.
	/// </summary>
	private float valBoundingBoxW;
	private float valBoundingBoxH;
	
	// ========================================
	// Menber for touch event
	private Vector3 vecTouchPos = new Vector3(0, 0, 0);
	/// <summary>
	/// Pointer position at the end of the previous ProcFlick call, used to measure the last frame's
	/// movement on release.
	/// </summary>
	private Vector3 vecTouchPosBack = new Vector3(0, 0, 0);
	/// <summary>
	/// Set when a release turns the page, and blocks dragging until the next press.
	/// </summary>
	private bool flgTouchLock = false;
	/// <summary>
	/// offsetPosX at the press; drags are measured from it.
	/// </summary>
	private float valOffsetPosX = -1;
	private float startFlickTime;
	
	// ========================================
	//ピース移動のスクロールロック追加
	private bool flgPieceMove = false;
	
	
	// ========================================
	// Method
	public float ratioWidth = 1.0f;
	public float ratioHeight = 1.0f;
	
	public bool selectLockedForBuy = false;
	public bool fastAnimationInExecute = false;
	
	/// <summary>
	/// rect marks the centre of each page block, because the add methods subtract half the bounding
	/// box from rect.x and rect.y.
	/// </summary>
	public CardList (Rect rect, float space = 70)
	{
		rectFrame = rect;
		valSpace = space;
		
		valClusterSpace = 5.0f;

		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
	} //CardList ()

	/// <summary>
	/// Same layout and cursor advance as AddCard, but the card also carries a millisecond record
	/// time.
	/// </summary>
	public void AddCardMMSec (
		string resName, 
		string resNameEx,
		bool   empty,
		bool   showNew = false,
		bool   showClear = false,
		bool   showBuy = false,
		bool   showMask = false,
		float  delayClear = 0,
		int    stage = 0,
		int    stageGroup = 0,
		int    puzzleIndex = 0,
		int    level = 0,
		int    piecesW = 0,                                                                                                                                                            
		int    piecesH = 0,
		int    placePrecision = 0,
		int    targetScore = 0,
		long   recordTime = 0,
		float  recordTimeMMSec = 0,
		int    selfShining = 0
	)
	{
		// Cells are scaled by the larger cluster side. With a 600x800 rect and a 2x3 cluster,
		// baseWidth is 3, cells are 200x266.7, and the block is 405x810 including the gaps.
		float baseWidth = valClusterWidth > valClusterHeight ? valClusterWidth : valClusterHeight;
		float w = rectFrame.width / baseWidth;
		float h = rectFrame.height / baseWidth;
		valBoundingBoxW = (valClusterWidth * w) + (valClusterSpace * (valClusterWidth - 1));
		valBoundingBoxH = (valClusterHeight * h) + (valClusterSpace * (valClusterHeight - 1));
		// Column c, row r of page g lands at rect.x - boxW/2 + c*(w + 5) + valSpace*g. In the
		// example above, with valSpace 70, the second card of page 1 starts at rect.x - 202.5 +
		// 205 + 70.
		Rect rect4add = new Rect(
			rectFrame.x + -(valBoundingBoxW / 2.0f) + valClusterWidthCnt * (w + valClusterSpace) + valSpace * valClusterGroupCnt, 
			rectFrame.y + -(valBoundingBoxH / 2.0f) + valClusterHeightCnt * (h + valClusterSpace), 
			w, h);
		CharacterCard card = new CharacterCard(resName, resNameEx);
		card.stage			= stage;
		card.stageGroup		= stageGroup;
		card.puzzleIndex	= puzzleIndex;
		card.level			= level;
		card.piecesW		= piecesW;
		card.piecesH		= piecesH;
		card.targetScore	= targetScore;
		card.rect 			= rect4add;
		card.empty 			= empty;
		// The position in arrayCards, which GetCard accepts and the card passes to its execute
		// callback.
		card.index 			= arrayCards.Count;
		// Callbacks are copied onto the card here, so setting executeCallBackFunc or
		// buyCallBackFunc later does not reach cards already added.
		card.pushedCallBackFunc = pushedCallBackFunc;
		card.showNew		= showNew;
		card.executeCallBackFunc = executeCallBackFunc;
		card.buyCallBackFunc = buyCallBackFunc;
		card.placePrecision = placePrecision;
		card.showClear 		= showClear;
		card.delayClear 	= delayClear;
		card.showBuy 		= showBuy;
		card.recordTime 	= recordTime;
		card.recordTimeMMSec = recordTimeMMSec;
		card.showMask 		= showMask;
		card.selfShining 	= selfShining;
		
		arrayCards.Add(card);
		
		// With a 2x2 cluster, the fifth card wraps to column 0, row 0 of the next page.
		valClusterWidthCnt ++;
		if (valClusterWidthCnt >= valClusterWidth) {
			valClusterWidthCnt = 0;
			valClusterHeightCnt ++;
			if (valClusterHeightCnt >= valClusterHeight) {
				valClusterHeightCnt = 0;
				valClusterGroupCnt ++;
			}
		}
	} // AddCardMMSec ()

	/// <summary>
	/// Same as AddCardMMSec, minus the millisecond record time.
	/// </summary>
	public void AddCard (
			string resName, 
			string resNameEx,
			bool   empty,
			bool   showNew = false,
			bool   showClear = false,
			bool   showBuy = false,
			bool   showMask = false,
			float  delayClear = 0,
			int    stage = 0,
			int    stageGroup = 0,
			int    puzzleIndex = 0,
			int    level = 0,
			int    piecesW = 0,
		    int    piecesH = 0,
		    int    placePrecision = 0,
		    int    targetScore = 0,
		    long   recordTime = 0,
		    int    selfShining = 0
		)
	{
		float baseWidth = valClusterWidth > valClusterHeight ? valClusterWidth : valClusterHeight;
		float w = rectFrame.width / baseWidth;
		float h = rectFrame.height / baseWidth;
		valBoundingBoxW = (valClusterWidth * w) + (valClusterSpace * (valClusterWidth - 1));
		valBoundingBoxH = (valClusterHeight * h) + (valClusterSpace * (valClusterHeight - 1));
		Rect rect4add = new Rect(
			rectFrame.x + -(valBoundingBoxW / 2.0f) + valClusterWidthCnt * (w + valClusterSpace) + valSpace * valClusterGroupCnt, 
			rectFrame.y + -(valBoundingBoxH / 2.0f) + valClusterHeightCnt * (h + valClusterSpace), 
			w, h);
		CharacterCard card = new CharacterCard(resName, resNameEx);
		card.stage			= stage;
		card.stageGroup		= stageGroup;
		card.puzzleIndex	= puzzleIndex;
		card.level			= level;
		card.piecesW		= piecesW;
		card.piecesH		= piecesH;
		card.targetScore	= targetScore;
		card.rect 			= rect4add;
		card.empty 			= empty;
		card.index 			= arrayCards.Count;
		card.pushedCallBackFunc = pushedCallBackFunc;
		card.showNew		= showNew;
		card.executeCallBackFunc = executeCallBackFunc;
		card.buyCallBackFunc = buyCallBackFunc;
		card.placePrecision = placePrecision;
		card.showClear 		= showClear;
		card.delayClear 	= delayClear;
		card.showBuy 		= showBuy;
		card.recordTime		= recordTime;
		card.showMask       = showMask;
		card.selfShining    = selfShining;
		
		arrayCards.Add(card);
		
		valClusterWidthCnt ++;
		if (valClusterWidthCnt >= valClusterWidth) {
			valClusterWidthCnt = 0;
			valClusterHeightCnt ++;
			if (valClusterHeightCnt >= valClusterHeight) {
				valClusterHeightCnt = 0;
				valClusterGroupCnt ++;
			}
		}
	} // AddCard ()

	public CharacterCard GetCurrentCard ()
	{
		// Indexes the cards with the page index; the ArrayList indexer throws when that index is
		// out of range, including on an empty list.
		return arrayCards[valCurrentIndex] as CharacterCard;
	} // GetCurrentCard ()

	public CharacterCard GetCard (int index)
	{
		return arrayCards[index] as CharacterCard;
	} //GetCard ()

	public void Disp ()
	{
		// Touch event.
		bool flgFlick = ProcFlick();
		
		// ピース移動計算
		float offset = offsetPosX;    
        float currentOffset = currentOffsetPosX; 

        // Distance between the dragged offset and the current page's resting offset.
        float dif = Mathf.Abs( ( offset + ( currentOffset * -1 ) ) ) ;

		const float slideVal = 10.0f;

		// A drag farther than 10 units times ratioWidth (15 at ratio 1.5) marks a scroll, which
		// sets selectLocked on every card below.
		if( flgPieceMove == false && Input.GetMouseButton( 0 ) && dif > slideVal * this.ratioWidth ){
            flgPieceMove = true;  
        }

		foreach (CharacterCard card in arrayCards)
		{
			card.offsetPosX = offsetPosX;
			card.offsetPosY = offsetPosY;
			
			// fastAnimationInExecute forces all three finenesses to 3. Otherwise, frames with an
			// active drag use one fifth of the position fineness, so 10 becomes 2.
			if (fastAnimationInExecute)
			{
				card.animeFineness = 3.0f;
				card.animeFinenessForScale = 3.0f;
				card.animeFinenessForAlpha = 3.0f;
			}
			else
			{
				card.animeFineness = flgFlick ? animeFineness / 5.0f : animeFineness;
				card.animeFinenessForScale = animeFinenessForScale;
				card.animeFinenessForAlpha = animeFinenessForAlpha;
			}
			
			card.animeEarlyFinishForPos = animeEarlyFinishForPos;
			card.animeEarlyFinishForScale = animeEarlyFinishForScale;
			card.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
			// Empty cards are always locked; the others follow the list's lock unless a scroll is
			// in progress.
			card.selectLocked = card.empty || flgPieceMove ? true : selectLocked;
			card.depth = depth;
			
			card.selectLockedForBuy = selectLockedForBuy;
			
			card.Disp();
		}
		
		// Only the next press clears the scroll lock, after this frame's cards were drawn with it
		// still set.
		if( flgPieceMove == true && Input.GetMouseButtonDown( 0 ) ){
            flgPieceMove = false;
        }
	} // Disp ()
	
	// Flick.
	private bool ProcFlick ()
	{
		// While locked, the touch baseline is re-captured every frame, so unlocking mid-press
		// starts from the current pointer and offset.
		if (selectLocked)
		{
			vecTouchPos = Input.mousePosition;
			vecTouchPosBack = vecTouchPos;
			flgTouchLock = false;
			valOffsetPosX = offsetPosX;
			
			startFlickTime = Time.realtimeSinceStartup;
			
			return false;
		}
		
		bool flgFlick = false;
		if (Input.GetMouseButtonDown(0)) {
			vecTouchPos = Input.mousePosition;
			flgTouchLock = false;
			valOffsetPosX = offsetPosX;
			startFlickTime = Time.realtimeSinceStartup;
		}
		
		if (!flgTouchLock) {
			// Input.mousePosition has a bottom-left origin, so the press's y is flipped to compare
			// with rect.y. Only presses within half a block height of rect.y drag or flick.
			float ty = Screen.height - vecTouchPos.y;
			float hh = boundingBoxHeight / 2.0f;
			if (Input.GetMouseButton(0)) {
				if( ty >= rect.y - hh ){
					if( ty <= rect.y + hh ){
						Vector3 vecDif = vecTouchPos - Input.mousePosition;
						// The content follows the pointer: dragging 100 units left gives
						// valOffsetPosX - 100, toward the next page's more negative offset.
						offsetPosX = valOffsetPosX - vecDif.x;
						flgFlick = true;		
					}
				}
			}
			
			if (Input.GetMouseButtonUp(0)) {
				if( ty >= rect.y - hh ){
					if( ty <= rect.y + hh ){
						Vector3 vecDif = vecTouchPos - Input.mousePosition;
						Vector3 vecDif2 = vecTouchPosBack - Input.mousePosition;
						float curTime = Time.realtimeSinceStartup;
						float dist = Mathf.Abs(vecDif.x);
						// The velocity is in pixels per second measured from startFlickTime, the
						// press (or the last locked frame).
						float velocity =  dist / (curTime - startFlickTime);
						const float vel = 20.0f;
						const float vel2 = 3.0f;
						// && binds before ||, so a page turns on a release faster than 20 units/s
						// and longer than a quarter screen, on any drag longer than a third, or
						// when the last frame alone moved more than a thirtieth. On a 1080-wide
						// screen those are 270, 360 and 36 units.
						if (velocity > vel && Mathf.Abs(vecDif.x) > Screen.width / 4.0f 
							|| Mathf.Abs(vecDif.x) > Screen.width / vel2 
							|| Mathf.Abs(vecDif2.x) > Screen.width / 30.0f) 
						{	
							// A positive difference means the pointer ended left of its start,
							// which moves to the next page.
							if (vecDif.x > 0) {
								// This computes the last page index, a partial page counted: 7
								// cards with 4 per page gives 6 / 4 = 1, 13 with 12 gives 1.
								if( selectIndex < (Count - 1) / (clusterWidth * clusterHeight) ){
									selectIndex ++;
									flgTouchLock = true;
									// Listeners get +1 or -1; the selectIndex setter has already
									// moved offsetPosX to the new page's resting offset.
									if (delegatePageChangeFunc != null) {
										delegatePageChangeFunc.Invoke(1);
									}
								}
							} else if (vecDif.x < 0) {
								if( selectIndex > 0 ){
									selectIndex --;
									flgTouchLock = true;
									if (delegatePageChangeFunc != null) {
										delegatePageChangeFunc.Invoke(-1);
									}
								}
							}
						}
						
						// Without a page turn, the offset snaps back to the current page's resting
						// position.
						if (!flgTouchLock) {
							offsetPosX = currentOffsetPosX;
						}
					}
				}
			}
		}
		
		// Updated on every call, including locked ones, so vecDif2 on release is the movement
		// since the previous call.
		vecTouchPosBack = Input.mousePosition;
		
		return flgFlick;
	} // ProcFlick ()

	// ========================================
	// Delegate
	public CommonBase.CallBackFunc executeCallBackFunc 
	{
		get { return delegateExecuteFunc; } 
		set { delegateExecuteFunc = value; }
	} // executeCallBackFunc

	public CommonBase.CallBackFunc buyCallBackFunc 
	{
		get { return delegateBuyFunc; } 
		set { delegateBuyFunc = value; }
	} // buyCallBackFunc

	// ========================================
	// Delegate
	public int Count 
	{
		get { return arrayCards.Count; }
	}
	
	/// <summary>
	/// Page n rests at -n*valSpace, so page 2 with spacing 70 rests at -140.
	/// </summary>
	public float currentOffsetPosX 
	{
		get { return -(valCurrentIndex * valSpace); }
	}

	public int selectIndex 
	{
		get { return valCurrentIndex; }
		
		// Clamps to 0..Count-1 using the card count, then moves offsetPosX to that page's resting
		// offset; with no cards the index becomes -1.
		set 
		{ 
			valCurrentIndex = value;
				
			if (valCurrentIndex < 0) {
				valCurrentIndex = 0;
			} else if (valCurrentIndex >= arrayCards.Count) {
				valCurrentIndex = arrayCards.Count - 1;
			}
			
			offsetPosX = currentOffsetPosX;
		}
		
	} // selectIndex

	/// <summary>
	/// The cluster size is read when cards are added and in ProcFlick's last-page limit, so
	/// changing it later does not move existing cards.
	/// </summary>
	public int clusterWidth 
	{
		get { return valClusterWidth; }
		set { valClusterWidth = value; }
	}

	public int clusterHeight 
	{
		get { return valClusterHeight; }
		set { valClusterHeight = value; }
	}

	public float boundingBoxWidth 
	{
		get { return valBoundingBoxW; }
	}
	
	public float boundingBoxHeight 
	{
		get { return valBoundingBoxH; }
	}
	
	//地面下のベース高さ
	public float footerBaseHeightSize = 80;

	/// <summary>
	/// Replacing rect leaves already-added cards where they were placed, but it moves the band in
	/// which ProcFlick accepts presses.
	/// </summary>
	public Rect rect 
	{
		get { return rectFrame; }
		set { rectFrame = value; }
	}

	/// <summary>
	/// True whenever offsetPosX is not exactly the current page's resting offset, as during a drag.
	/// The exact comparison works because snaps assign currentOffsetPosX directly.
	/// </summary>
	public bool IsFlick
	{
		get 
		{
			float offset = offsetPosX;
			float currentOffset = currentOffsetPosX;
			float dif = offset - currentOffset;
			if (dif == 0) {
				return (false);
			}
			return (true);
		}
	} // IsFlick

} // CardList
