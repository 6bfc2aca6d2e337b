/*
 * Holds the help cards and scrolls them sideways. Cards are placed in clusters (1×1 by default)
 * spaced valSpace apart, and the whole row is shifted by offsetPosX. Disp first runs ProcFlick,
 * which drags the offset with the mouse and may change the page on release, then copies the offset
 * and animation values to each card and draws it. selectIndex is the current page: setting it
 * clamps it and snaps the offset to -index × valSpace. IsFlick is true whenever the offset is
 * anywhere else.
 */
using System.Collections;
using UnityEngine;

// 案内リスト
public class	HelpList : CommonBase
{
	private	Rect				rectFrame = new Rect(0, 0, 0, 0); 
	private	ArrayList			arrayCards = new ArrayList(); 
	private	int					valCurrentIndex;
	/// <summary>
	/// Cluster size. With the 1×1 default, each card forms its own group.
	/// </summary>
	private	int					valClusterWidth = 1;
	private	int					valClusterHeight = 1;
	/// <summary>
	/// Horizontal step between groups, and the offset step per page.
	/// </summary>
	private	float				valSpace;
	private	int					valClusterWidthCnt;
	private	int					valClusterHeightCnt;
	private	int					valClusterGroupCnt;
	private	float				valClusterSpace;
	
	private	CallBackFunc		delegateExecuteFunc;

	private float				valBoundingBoxW;
	private float				valBoundingBoxH;
	
	private	Vector3				vecTouchPos = new Vector3(0, 0, 0);
	private	Vector3				vecTouchPosBack = new Vector3(0, 0, 0);
	private bool				flgTouchLock;
    /// <summary>
    /// Offset at the moment the touch started. It is -1 until the first touch or lock.
    /// </summary>
    private float				valOffsetPosX = -1;
    
    private float				ratioHeight;
    
	public	CallBackFunc		delegatePageChangeFunc;

	
    public HelpList(Rect rect, float space = 70)
    {
    	rectFrame = rect;
    	valSpace = space;
    	valClusterSpace = 5;
    	ratioHeight = Global.GetHeightOfScreenRatio(true);
    }

	public void AddCard(string resNameMain, Rect rectMain, string resNameTitle, Rect rectTitle, string message)
	{
		// The cell size is the frame divided by the larger cluster dimension. The bounding box
		// adds 5-pixel gaps between cells; with 1×1 it equals the frame size.
		float max = valClusterWidth > valClusterHeight ? valClusterWidth : valClusterHeight;
		float w = rectFrame.width  / max;
		float h = rectFrame.height / max;
		valBoundingBoxW = valClusterWidth  * w + valClusterSpace * (valClusterWidth  - 1);
		valBoundingBoxH = valClusterHeight * h + valClusterSpace * (valClusterHeight - 1);
		
		// 位置を調整
		Rect rect = new Rect(	rectFrame.x + -valBoundingBoxW / 2 + valClusterWidthCnt * (w + valClusterSpace) + valSpace * valClusterGroupCnt,
								rectFrame.y + -valBoundingBoxH / 2 + valClusterHeightCnt * (h + valClusterSpace),
								w,
								h);
		HelpCard record = new HelpCard(resNameMain, rectMain, resNameTitle, rectTitle, message);
		record.rect = rect;
		// The index is the array position. Cards report it through UpdatePush.
		record.index = arrayCards.Count;
		record.pushedCallBackFunc = this.pushedCallBackFunc;
		record.executeCallBackFunc = this.executeCallBackFunc;

		arrayCards.Add(record);
		
		
		// Advances the column, then the row, then the group when each one fills.
		valClusterWidthCnt++;
		if (valClusterWidthCnt >= valClusterWidth) {
			valClusterWidthCnt = 0;
			valClusterHeightCnt++;
			if (valClusterHeightCnt >= valClusterHeight) {
				valClusterHeightCnt = 0;
				valClusterGroupCnt++;
			}
		}
	}

	
	// 現在のゲストカードを取得
	public HelpCard	GetCurrentCard()
	{
		// ArrayList throws ArgumentOutOfRangeException when the index is out of range, for example
		// when the list is empty.
		return arrayCards[valCurrentIndex] as HelpCard;
	}

	// 指定したゲストカードを取得
	public HelpCard	GetCard(int index)
	{
		return arrayCards[index] as HelpCard;
	}


	// 表示
	public void Disp()
	{
    	bool isFlick = ProcFlick();
    	
    	foreach (HelpCard record in arrayCards) {
			record.offsetPosX = offsetPosX;
	    	record.offsetPosY = offsetPosY;
	    	// While ProcFlick reports a drag, the cards get one fifth of the fineness: Help's 10
	    	// becomes 2.
	    	record.animeFineness = isFlick ? animeFineness / 5 : animeFineness;
	    	record.animeFinenessForScale = animeFinenessForScale;
	    	record.animeFinenessForAlpha = animeFinenessForAlpha;
	    	record.animeEarlyFinishForPos = animeEarlyFinishForPos;
	    	record.animeEarlyFinishForScale = animeEarlyFinishForScale;
	    	record.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
	    	record.depth = depth;
			record.Disp();
    	}
	}

    // フリック処理
    private bool ProcFlick()
    {
		// While locked, the touch origin and the start offset follow the mouse, so a drag never
		// carries over into the unlocked state.
		if (selectLocked) {
			vecTouchPos = Input.mousePosition;
			flgTouchLock = false;
			valOffsetPosX = offsetPosX;
			return false;
		}
	
		bool ret = false;
		// Converts the press position from bottom-origin mouse coordinates to top-origin GUI
		// coordinates. The vertical band test uses the press position, not the current one.
		float touchy = Screen.height - vecTouchPos.y;
		if (Input.GetMouseButtonDown(0)) {
			vecTouchPos = Input.mousePosition;
			flgTouchLock = false;
			valOffsetPosX = offsetPosX;
		}
		if (flgTouchLock == false) {
	    	if (Input.GetMouseButton(0)) {
	    		if (touchy >= rect.y - 300 * ratioHeight && touchy <= rect.y + 400 * ratioHeight) {
		    		Vector3 move = vecTouchPos - Input.mousePosition;
		    		// The offset follows the finger from the press point. From -620, a move of 100
		    		// to the left gives -720.
		    		offsetPosX = valOffsetPosX - move.x;
		    		ret = true;
		    	}
	    	}
	    	
	    	if (Input.GetMouseButtonUp(0)) {
	    		if (touchy >= rect.y - 300 * ratioHeight && touchy <= rect.y + 400 * ratioHeight) {
		    		Vector3 move = vecTouchPos - Input.mousePosition;
		    		Vector3 backMove = vecTouchPosBack - Input.mousePosition;
		    		// A page changes on release if the drag exceeds a third of the screen width
		    		// (integer division), or if the last call's movement exceeds a thirtieth of
		    		// it, which catches short fast flicks.
		    		if (Mathf.Abs(move.x) > Screen.width / 3 || Mathf.Abs(backMove.x) > Screen.width / 30) {
			    		// A positive move.x means the finger moved left, which goes to the next
			    		// page.
			    		if (move.x > 0) {
			    			// The last page's index: with a 1x1 cluster the last card's.
			    			if (selectIndex < (this.Count - 1) / (clusterWidth * clusterHeight)) {
				    			selectIndex++;
				    			// Stops drag handling until the next press. The setter has already
				    			// snapped the offset.
				    			flgTouchLock = true;
				    			if (delegatePageChangeFunc != null) {
				    				delegatePageChangeFunc(1);
				    			}
				    		}
			    		}
			    		else if (move.x < 0) {
			    			if (selectIndex > 0) {
				    			selectIndex--;
				    			flgTouchLock = true;
				    			if (delegatePageChangeFunc != null) {
				    				delegatePageChangeFunc(-1);
				    			}
			    			}
			    		}
		    		}
		    		
		    		if (flgTouchLock == false) {
			    		// With no page change, the list snaps back to the current page.
			    		offsetPosX = currentOffsetPosX;
		    		}
		    	}
	    	}
    	}
    	// Kept for the fast-flick test on the next release.
    	vecTouchPosBack = Input.mousePosition;
    	
    	return ret;
    }
	

//--------------------------プロパティ----------------------------

    public CallBackFunc executeCallBackFunc
    {
        get { return delegateExecuteFunc; }
        set { delegateExecuteFunc = value; }
    }

	// リストの数
	public int Count
	{
		get { return arrayCards.Count; }
	}
    
	// ページに支店が合ったときの、オフセット位置
	public float currentOffsetPosX
	{
		// Index 3 with a space of 620 gives -1860.
		get { return -valCurrentIndex * valSpace; }
	}
	
    // 表示カード番号
    public int selectIndex
    {
        get { return valCurrentIndex; }
        set {
        	valCurrentIndex = value;
        	// On an empty list, 0 fails the Count test and becomes -1.
        	if (valCurrentIndex < 0) {
        		valCurrentIndex = 0;
        	}
        	else if (valCurrentIndex >= arrayCards.Count) {
        		valCurrentIndex = arrayCards.Count - 1;
        	}
			// Setting the index snaps the offset at once, which ends IsFlick.
			offsetPosX = currentOffsetPosX;
        }
    }
    
	// 横幅のセルに並んでいるカードの数
    public int clusterWidth
    {
        get { return valClusterWidth; }
        set { valClusterWidth = value; }
    }
    
	// 高さのセルに並んでいるカードの数
    public int clusterHeight
    {
        get { return valClusterHeight; }
        set { valClusterHeight = value; }
    }
    
	// カードを囲ったボディの横幅
    public float boundingBoxWidth
    {
    	get { return valBoundingBoxW; }
    }
    
	// カードを囲ったボディの高さ
    public float boundingBoxHeight
    {
    	get { return valBoundingBoxH; }
    }
    
	// 位置と大きさ
    public Rect rect
    {
        get { return rectFrame; }
        set { rectFrame = value; }
    }

	// フリック中かどうか
    public bool IsFlick
    {
    	get {
    		float offset = offsetPosX;
    		float currentOffset = currentOffsetPosX;
    		float dif = offset - currentOffset;
    		// This is an exact float comparison, so any offset left off the page position, even a
    		// tiny one, counts as a flick.
    		return dif == 0 ? false : true;
    	}
    }
    
}
