/*
 * Draws one card and moves it between three states: resting in the list, enlarged at screen centre
 * when selected, and zooming out when executed. Disp runs every frame, drawing the body first,
 * then the mask, "new" badge, name, cleared badge and buy button. Each sprite is created on first
 * display and then fed the current offsets and fineness. The selected and execute flags choose the
 * body's targets. When the execute fade ends, the card either returns to the list or calls the
 * execute callback and stops updating.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterCard : CommonBase
{
	// ========================================
	// Value
	private int valPlacePrecision = 17;
	public bool empty;
	private int valStage = 1;
	private int valPuzzleIndex = 1;
    private int valLevel = 123456789;
	private int valPiecesW = 0;
	private int valPiecesH = 0;
	private long valTargetScore = 0;
	/// <summary>
	/// Position in the owning list, passed to UpdatePush and to the execute callback.
	/// </summary>
	private int valIndex = 0;
	private string strResName = null;
	private string strResNameEx = null;
	/// <summary>
	/// Sprites and the buy button are created lazily and kept, so badge rectangles reflect
	/// rectFrame and the ratios as they were at first display.
	/// </summary>
	private Sprite sprBody = null;
	private Sprite sprMask = null;
	private Sprite sprNew = null;
	private Sprite sprCharacterName = null;
	private Sprite sprClear = null;
	private CustomButton btnBuy = null;
	private Sprite sprBuyLabel = null;
	private NumberString numLevel = null;
	private int valStageGroup = 0;
	private bool flgShowNew = false;
	private bool flgShowMask = false;
	private bool flgShowClear = false;
	private bool flgShowBuy = false;
	/// <summary>
	/// Seconds left before the cleared badge is revealed; delayClear sets and reads it.
	/// </summary>
	private float valShowClearCnt = 0;
	/// <summary>
	/// One-shot trigger raised when the countdown reaches 0 and consumed by the reveal in
	/// DispClear.
	/// </summary>
	private bool flgSetShowClear = false;
	
	private bool flgSelected = false;
	private bool flgExecute = false;
	/// <summary>
	/// Set once the execute callback fires. Nothing in this class clears it, and while it is set
	/// DispBody stops changing the body's targets.
	/// </summary>
	private bool flgSleep = false;

	// ========================================
	// Delegate
	private CommonBase.CallBackFunc delegateExecuteFunc;
	private CommonBase.CallBackFunc delegateBuyFunc;

	
	//レコードタイム（分:秒）記録
	private long valRecordTime = 0;
	//レコードタイム（ミリ秒）記録
	private float valRecordTimeMMSec = 0;
	// 自発光表現切り替え
	private int valSelfShining = 0;
		
	// ========================================
	// Class
	private Rect rectFrame = new Rect(0, 0, 0, 0);
	/// <summary>
	/// Reused rectangle for the centred states: the size of rectFrame, placed in the middle of the
	/// screen.
	/// </summary>
	private Rect rectBody = new Rect(0, 0, 0, 0);

	// ========================================
	// Method
	public float ratioWidth = 1.0f;
	public float ratioHeight = 1.0f;

	
	/// <summary>
	/// Lock for the buy button alone, separate from the card's selectLocked.
	/// </summary>
	public bool selectLockedForBuy = false;

	/// <summary>
	/// The body sprite exists only for a non-null resName, and DispNew reads that sprite every
	/// frame, so a card needs a resName.
	/// </summary>
	public CharacterCard (string resName, string resNameEx)
		: base()
	{
		strResName = resName;
		strResNameEx = resNameEx;
		
		ratioWidth = Global.GetWidthOfScreenRatio(true);
        ratioHeight = Global.GetHeightOfScreenRatio(true);
	} // CharacterCard ()

	public void Disp ()
	{
		DispBody();
		DispMask();
		DispNew();
		DispName();
		DispClear();
		DispBuy();
		UpdatePush(rectFrame, valIndex);
		
		ResetInit();
	} // Disp ()

	private void DispMask ()
	{
		// The mask is the card-none image at 0.68 alpha, stretched over the card rectangle with
		// the same offsets and drawn after the body.
		if (!flgShowMask) return;
		
		if (sprMask == null)
		{
			sprMask = new Sprite(ResList_Common.Path_Card_None);
			sprMask.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprMask.scaleFromDepth = true;
			sprMask.animeEarlyFinishForPos = animeEarlyFinishForPos;
			sprMask.animeEarlyFinishForScale = animeEarlyFinishForScale;
			sprMask.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
			sprMask.scaleMode = ScaleMode.StretchToFill;
		}
		
		if (sprMask != null)
		{
			sprMask.alphaColor = 0.68f;
			sprMask.animeFineness = animeFineness;
			sprMask.animeFinenessForAlpha = animeFinenessForAlpha;
			sprMask.animeFinenessForScale = animeFinenessForScale;
			sprMask.rect = rectFrame;
			sprMask.offsetPosX = offsetPosX;
			sprMask.offsetPosY = offsetPosY;
			sprMask.scaleWidth  = 1.0f;
			sprMask.scaleHeight = 1.0f;
			sprMask.Disp();
		}
	} // DispMask ()
	
	private void DispBody ()
	{
		if (strResName != null)
		{
			if (sprBody == null)
			{
				sprBody = new Sprite(strResName);
				sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprBody.scaleFromDepth = true;
				sprBody.animeEarlyFinishForPos = animeEarlyFinishForPos;
				sprBody.animeEarlyFinishForScale = animeEarlyFinishForScale;
				sprBody.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
				sprBody.scaleMode = ScaleMode.StretchToFill;
				// Cleared together with the new sprite; the centred branches size it before use.
				rectBody = new Rect(0, 0, 0, 0);
			}
			
			if (sprBody != null)
			{
				// A sleeping card keeps its previous targets; only its lock and drawing still
				// update.
				if (!flgSleep)
				{
					// Selected: centred at list size with list offsets cleared and scale 3.6. A
					// 200x300 card on a 1080x1920 screen sits at 440, 810.
					if (flgSelected && !flgExecute)
					{
						rectBody.width = rectFrame.width * 1.0f;
						rectBody.height = rectFrame.height * 1.0f;
						rectBody.x = (Screen.width - rectBody.width) / 2.0f;
						rectBody.y = (Screen.height - rectBody.height) / 2.0f;
						
						sprBody.rect = rectBody;
						sprBody.animeFineness = animeFineness;
						sprBody.animeFinenessForAlpha = animeFinenessForAlpha;
						sprBody.animeFinenessForScale = animeFinenessForScale;
						sprBody.offsetPosX = 0;
						sprBody.offsetPosY = 0;
						sprBody.scaleWidth = 3.6f;
						sprBody.scaleHeight = 3.6f;
					}
					else if (!flgSelected && !flgExecute)
					{
						// Idle: back at its list rectangle, following the list scroll at scale 1.
						sprBody.animeFineness = animeFineness;
						sprBody.animeFinenessForAlpha = animeFinenessForAlpha;
						sprBody.animeFinenessForScale = animeFinenessForScale;
						sprBody.rect = rectFrame;
						sprBody.offsetPosX = offsetPosX;
						sprBody.offsetPosY = offsetPosY;
						sprBody.scaleWidth  = 1.0f;
						sprBody.scaleHeight = 1.0f;
					}
					else if (!flgSelected && flgExecute)
					{
						// Executing: centred, scale 10 and alpha 0, with alpha and scale fineness
						// doubled; the card's own alphaColor copies the target. Selected and
						// executing together matches no branch and keeps the previous targets.
						rectBody.width = rectFrame.width * 1.0f;
						rectBody.height = rectFrame.height * 1.0f;
						rectBody.x = (Screen.width - rectBody.width) / 2.0f;
						rectBody.y = (Screen.height - rectBody.height) / 2.0f;
						
						sprBody.rect = rectBody;
						sprBody.animeFineness = animeFineness;
						sprBody.animeFinenessForAlpha = animeFinenessForAlpha * 2.0f;
						sprBody.animeFinenessForScale = animeFinenessForScale * 2.0f;
						sprBody.offsetPosX = 0;
						sprBody.offsetPosY = 0;
						sprBody.scaleWidth = 10.0f;
						sprBody.scaleHeight = 10.0f;
						sprBody.alphaColor = 0.0f;
						alphaColor = sprBody.alphaColor;
					}
				}
				
				sprBody.selectLocked = selectLocked;
				sprBody.Disp();
				
				// After the execute fade finishes, a card with no callback is put straight back
				// into the list, with position and scale animations reset and execute cleared. A
				// card with a callback passes its index to it and goes to sleep.
				if (!flgSleep && !flgSelected && flgExecute)
				{
					if (!sprBody.IsAnimeForAlpha())
					{
						Debug.Log (">>>");
						if (delegateExecuteFunc == null) {
							sprBody.animeFineness = animeFineness;
							sprBody.animeFinenessForAlpha = animeFinenessForAlpha;
							sprBody.animeFinenessForScale = animeFinenessForScale;
							sprBody.alphaColor = 1.0f;
							sprBody.rect = rectFrame;
							sprBody.offsetPosX = offsetPosX;
							sprBody.offsetPosY = offsetPosY;
							sprBody.scaleWidth = 1.0f;
							sprBody.scaleHeight = 1.0f;
							sprBody.ResetAnimeForPos();
							sprBody.ResetAnimeForScale();
							alphaColor = sprBody.alphaColor;
							flgExecute = false;
						} else {
							delegateExecuteFunc(index);
							flgSleep = true;
						}
					}
					Debug.Log (">>>EXecute2 ");
				}
			}
		}
	} // DispBody ()

	private void DispNumber ()
	{
		if (valPiecesW > 0 && valPiecesH > 0) {
			if (numLevel == null) {
				int digit = 3;
				float w = 22.0f * ratioWidth;
				float h = 30.0f * ratioHeight;
				float offX = -5.0f;
				float offY = -5.0f;
				float space = 2.0f;
				Rect numberRect = new Rect(rectFrame.x + rectFrame.width - (w * digit) + offX, 
				                           rectFrame.y + rectFrame.height - h + offY, 
				                           (w*digit) + space * (digit - 1), h);
				numLevel = new NumberString("02choose_sco_", digit, w, h, numberRect, false);
			}
			
			if (numLevel != null) {
				numLevel.offsetPosX = offsetPosX;
				numLevel.offsetPosY = offsetPosY;
				numLevel.animeFineness = animeFineness;
				numLevel.animeFinenessForAlpha = animeFinenessForAlpha/4.0f;
				
				numLevel.number = index + 1;
				
				numLevel.depth = sprBody.scaleFromDepthValue;
				
				if (flgSelected || flgExecute) {
					numLevel.alphaColor = 0.0f;
				} else if (!sprBody.IsAnimeForPos() && !sprBody.IsAnimeForScale()) {
					numLevel.alphaColor = 1.0f;
				}
				
				numLevel.Disp();
			};
		}
	} // DispNumber ()

	private void DispNew ()
	{
		if (sprNew == null) {
			// The badge sits 5 units up-left of the card's top-left corner; the offset is not
			// ratio-scaled, unlike the size.
			float w = ResList_Common.Path_Card_New_w * ratioWidth;
			float h = ResList_Common.Path_Card_New_h * ratioHeight;
			float offX = -5.0f;
			float offY = -5.0f;
			
			sprNew = new Sprite(ResList_Common.Path_Card_New);
			sprNew.rect = new Rect(rectFrame.x + offX,
								   rectFrame.y + offY,
								   w, h);
			sprNew.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprNew.scaleFromDepth = true;
			// The starting alpha follows showNew at creation, and the alpha animation is reset
			// right after it is set.
			sprNew.alphaColor = flgShowNew ? 1.0f : 0.0f;
			sprNew.ResetAnimeForAlpha();
		}
		
		if (sprNew != null) {
			if (flgShowNew)
			{
				// A shown badge hides during selection or execution. It reappears only once the
				// body stops moving and scaling; until then it keeps its previous alpha target.
				if (flgSelected || flgExecute)
				{
					sprNew.alphaColor = 0.0f;
				} else if (!sprBody.IsAnimeForPos() && !sprBody.IsAnimeForScale()) {
					sprNew.alphaColor = 1.0f;			
				}
			}
			else
			{
				sprNew.alphaColor = 0.0f;
			}
			
			sprNew.offsetPosX = offsetPosX;
			sprNew.offsetPosY = offsetPosY;
			sprNew.animeFineness = animeFineness;
			sprNew.animeFinenessForAlpha = animeFinenessForAlpha;
			sprNew.Disp();
		}
	} // DispNew ()

	private void DispClear ()
	{
		if (sprClear == null) {
			float w = ResList_Common.Path_Card_Cleard_w * ratioWidth;
			float h = ResList_Common.Path_Card_Cleard_h * ratioHeight;
			// Placed at the card's bottom-right, 5 ratio-scaled units in from each edge.
			float offX = rect.width - w + -5.0f * ratioWidth;
			float offY = rect.height - h + -5.0f * ratioHeight;
			
			sprClear = new Sprite(ResList_Common.Path_Card_Cleard);
			sprClear.rect = new Rect(
				rectFrame.x + offX,
				rectFrame.y + offY,
				w, h);
			sprClear.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprClear.scaleFromDepth = true;
			// Starts visible only when shown with no delay pending; a delayed badge starts
			// transparent.
			sprClear.alphaColor = flgShowClear && valShowClearCnt == 0 ? 1.0f : 0.0f;
			sprClear.animeFinenessForAlpha = 10.0f;
			sprClear.animeFinenessForScale = 10.0f;
			sprClear.ResetAnimeForAlpha();
		}
		
		if (sprClear != null) {
			// Counts down by Time.deltaTime: a 0.5 delay at 60 frames per second ends after about
			// 30 frames. It is clamped to exactly 0 so the trigger fires once.
			if (valShowClearCnt > 0) {
				valShowClearCnt -= Time.deltaTime;
				if (valShowClearCnt < 0) {
					valShowClearCnt = 0;
				}
				if (valShowClearCnt == 0) {
					flgSetShowClear = true;
				}
			}
			
			// The reveal waits until the badge sprite stops moving. It sets scale 5, resets the
			// scale animation, then sets 1 as the target, and applies the alpha from showClear.
			if (flgSetShowClear && !sprClear.IsAnimeForPos()) {
				flgSetShowClear = false;
				sprClear.alphaColor = flgShowClear ? 1.0f : 0.0f;
				sprClear.scaleWidth = 5.0f;
				sprClear.scaleHeight = 5.0f;
				sprClear.ResetAnimeForScale();
				sprClear.scaleWidth = 1.0f;
				sprClear.scaleHeight = 1.0f;
			}
			
			// Selection or execution fades the badge out with alpha fineness 10, overriding the
			// reveal for as long as either lasts.
			if ( flgSelected || flgExecute) {
				sprClear.animeFinenessForAlpha = 10.0f;
				sprClear.alphaColor = 0.0f;
			}
			
			sprClear.offsetPosX = offsetPosX;
			sprClear.offsetPosY = offsetPosY;
			sprClear.animeFineness = animeFineness;
			sprClear.Disp();
		}
	} // DispClear ()

	private void DispName ()
	{
		// The name label appears only on cards showing the buy option. Its path is Path_Card_Name
		// with the stage group appended, so group 3 appends "3".
		if (!flgShowBuy) return;
		if (sprCharacterName == null)
		{
			float w = ResList_Common.Path_Card_Name_w * ratioWidth;
			float h = ResList_Common.Path_Card_Name_h * ratioHeight;
			// Right-aligned 8 units in and raised 155 units above the bottom edge, both
			// ratio-scaled; depth is a fixed 200 rather than the main layer.
			float offX = rect.width - w + -8.0f * ratioWidth;
			float offY = rect.height - h + -155.0f * ratioHeight;
			string path = ResList_Common.Path_Card_Name + valStageGroup;
			
			sprCharacterName = new Sprite(path);
			sprCharacterName.rect = new Rect(rectFrame.x + offX, rectFrame.y + offY, w, h);
			sprCharacterName.depth = 200;
			sprCharacterName.scaleMode = ScaleMode.ScaleToFit;
		}
		
		if (sprCharacterName != null)
		{
			sprCharacterName.offsetPosX = offsetPosX;
			sprCharacterName.offsetPosY = offsetPosY;
			sprCharacterName.animeFineness = animeFineness;
			sprCharacterName.Disp();
		}
		else {
			Debug.LogError("DispName ================================= NULL ");
		}
	} // DispName ()

	private void DispBuy ()
	{
		if (!flgShowBuy) return;
		if (sprBuyLabel == null)
		{
			float wb = ResList_Common.Path_Card_Buy_w * ratioWidth; 
			float hb = ResList_Common.Path_Card_Buy_h * ratioHeight; 
			// The label sits 85 ratio-scaled units above the bottom edge; the button below sits 2
			// units inside the bottom-right corner.
			float offXb = rect.width - wb + -8.0f * ratioWidth;
			float offYb = rect.height - hb + -85.0f * ratioHeight;
			string pathb = ResList_Common.Path_Card_Buy;
			
			sprBuyLabel = new Sprite(pathb);
			sprBuyLabel.rect = new Rect(rectFrame.x + offXb, rectFrame.y + offYb, wb, hb);
			sprBuyLabel.depth = 200;
			sprBuyLabel.scaleMode = ScaleMode.ScaleToFit;
		}
		
		if (sprBuyLabel != null)
		{
			sprBuyLabel.offsetPosX = offsetPosX;
			sprBuyLabel.offsetPosY = offsetPosY;
			sprBuyLabel.animeFineness = animeFineness;
			sprBuyLabel.Disp();
		}
		
		if (btnBuy == null)
		{
			float w = ResList_Common.Path_Card_Buy_SelBtn_w * ratioWidth; 
			float h = ResList_Common.Path_Card_Buy_SelBtn_h * ratioHeight; 
			float offX = rect.width - w + -2.0f * ratioWidth;
			float offY = rect.height - h + -2.0f * ratioHeight;
			
			btnBuy = new CustomButton(new Rect(rectFrame.x + offX, rectFrame.y + offY, w, h));
			btnBuy.LoadRes(
				ResList_Common.Path_Card_Buy_SelBtn_Normal,
				ResList_Common.Path_Card_Buy_SelBtn_Select,
				ResList_Common.Path_Card_Buy_SelBtn_Select,
				ResList_Common.Path_Card_Buy_SelBtn_Normal
			);
			btnBuy.depth = 200;
			// The buy callback is copied to the button only here, so setting buyCallBackFunc after
			// the first display does not reach the button.
			btnBuy.pushedCallBackFunc = delegateBuyFunc;

		}
		
		if (btnBuy != null)
		{
			btnBuy.offsetPosX = offsetPosX;
			btnBuy.offsetPosY = offsetPosY;
			btnBuy.animeFineness = animeFineness;
			// The button follows selectLockedForBuy, so its lock is independent of the card's own
			// lock.
			btnBuy.selectLocked = selectLockedForBuy;
			btnBuy.Disp();
		}
	} // DispBuy ()

	public bool IsMoving ()
	{
		// Reports only the body's position animation, and false before the body sprite exists.
		if (sprBody == null) return (false);
		return (sprBody.IsAnimeForPos());
	} // Moving ()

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
	// Value
	public bool showNew 
	{ 
		get { return flgShowNew; } 
		set { flgShowNew = value; } 
	}

	public bool showClear 
	{ 
		get { return flgShowClear; } 
		set { flgShowClear = value; } 
	}

	/// <summary>
	/// Reads the remaining countdown, not the value originally set.
	/// </summary>
	public float delayClear 
	{ 
		get { return valShowClearCnt;} 
		set { valShowClearCnt = value; } 
	}

	public bool showMask 
	{ 
		get { return flgShowMask; } 
		set { flgShowMask = value; } 
	}
	public bool showBuy 
	{ 
		get { return flgShowBuy; } 
		set { flgShowBuy = value; } 
	}
	
	public int stage 
	{ 
		get { return valStage; } 
		set { valStage = value; } 
	}

	public int stageGroup
	{ 
		get { return valStageGroup; } 
		set { valStageGroup = value; } 
	}

	public int level
	{ 
		get { return valLevel; } 
		set { valLevel = value; } 
	}
	
	public int piecesW
	{ 
		get { return valPiecesW; } 
		set { valPiecesW = value; } 
	}
	
	public int piecesH
	{ 
		get { return valPiecesH; } 
		set { valPiecesH = value; } 
	}

	public long targetScore
	{ 
		get { return valTargetScore; } 
		set { valTargetScore = value; } 
	}

	public int placePrecision 
	{ 
		get { return valPlacePrecision; } 
		set { valPlacePrecision = value; } 
	}
	
	public string resName 
	{ 
		get { return strResName; } 
		set { strResName = value; } 
	}

	public string resNameEx 
	{ 
		get { return strResNameEx; } 
		set { strResNameEx = value; } 
	}

	public Rect rect 
	{
		get { return rectFrame; }
		set { rectFrame = value; }
	}

	public int index
	{
		get { return valIndex; }
		set { valIndex = value; }
	}

	public int puzzleIndex
	{
		get { return valPuzzleIndex; }
		set { valPuzzleIndex = value; }
	}

	/// <summary>
	/// selected and execute together choose the body's target state in DispBody.
	/// </summary>
	public bool selected
	{
		get { return flgSelected; }
		set { flgSelected = value; }
	} // selected

	public bool execute
	{
		get { return flgExecute; }
		set { flgExecute = value; }
	} // execute

    //レコードタイム（分:秒）記録
    public long recordTime
    {
        get { return valRecordTime; }
        set { valRecordTime = value; }
    } // recordTime
    
    //レコードタイム（ミリ秒）記録
    public float recordTimeMMSec
    {
        get { return valRecordTimeMMSec; }
        set { valRecordTimeMMSec = value; }
    } // recordTimeMMSec

	public int selfShining
	{
		get { return valSelfShining; }
		set { valSelfShining = value; }
	} // selfShining

} // CharacterCard
