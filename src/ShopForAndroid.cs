/*
 * Runs an Android in-app store screen drawn with immediate-mode GUI. Each OnGUI pass clears a
 * sprite queue, builds on first use and then draws the background, paging arrows, page dots,
 * footer buttons, item list, page number, title, a set of modal dialogs and the ad line, and
 * finally renders the queue. A purchase starts from the buy dialog, which tags the request with a
 * timestamp payload and sets flgBoughtDisp; results come either from IabService, polled in Update,
 * or from the public purchase event methods, and they pass through recvBoughtEvent into the result
 * dialog. A restore runs IabService.Verify in execRestore, grants each verified product through
 * recvRestoreEvent and ends in FinishedRestore. The shared state is the enumProc mode plus one
 * flag per dialog, and while any dialog is open or a purchase is pending, the list, arrows and
 * page dots are locked.
 */
using UnityEngine;
using System.Collections;

using User.Iab;


public class ShopForAndroid : CommonObject {
	//---------------------------------------------------------
	//定数:REQ_TIMEについて
	//  DispItemList()参照のこと
	//---------------------------------------------------------
	private const float REQ_TIME = 10f;
	
	/// <summary>
	/// Used beyond restore: it sets the footer's left button alpha fineness, the right arrow's
	/// alpha fineness, the arrows' scaled margin from the screen edges, and the per-page width of
	/// the page-dot strip in DispTenTenTen.
	/// </summary>
	private const float REQ_RESTORE_TIME = 20f;
	
	private const int REQ_COUNT = 5;

	private const string PAYLOAD_TIMEOUT = "TIMEOUT";

	public Texture texBtnRightNormal;
	public Texture texBtnRightHighlight;
	public Texture texBtnRightSelect;
	public Texture texBtnRightDisable;
	
	public Texture texBtnLeftNormal;
	public Texture texBtnLeftHighlight;
	public Texture texBtnLeftSelect;
	public Texture texBtnLeftDisable;
	
	public AudioClip audioButtonPushed;
	
	public AudioClip audioSlide;
	public AudioClip audioSeleted;
	
	private FooterButtons btnFooter = null;
	private AdLIne adLine = null;
	private ItemShop itemShop = null;
	private Sprite sprTitle = null;
	private Sprite sprBG = null;
	
	/// <summary>
	/// Each dialog has a ConfirmMenu plus a flgShowConfirmFor flag. When its flag is false, the
	/// Disp method sets the menu to null, so the next time the flag is set the menu is rebuilt with
	/// the current sizes and message text.
	/// </summary>
	private ConfirmMenu confirmMenuBuy = null;
	private bool  flgShowConfirmForBuy = false;
	
	private ConfirmMenu confirmMenuBought = null;
	private bool  flgShowConfirmForBought = false;
	
	private ConfirmMenu confirmMenuNotSupport = null;
	private bool  flgShowConfirmForNotSupport = false;
	
	/// <summary>
	/// Set when the user confirms a purchase in SelectConfirmMenuForBuy and cleared in
	/// ShowConfirmMenuForBought. While true it locks the footer, list, arrows and page dots, and it
	/// is the gate that recvBoughtEvent and OnApplicationFocus check.
	/// </summary>
	private bool  flgBoughtDisp = false;
	
	private ConfirmMenu confirmMenuBuying = null;
	private bool  flgShowConfirmForBuying = false;
	
	private ConfirmMenu confirmMenuRestore = null;
	private bool flgShowConfirmForRestore = false;

	private ResList_ShopForAndroid resList = new ResList_ShopForAndroid();
	
	/// <summary>
	/// enumCurrentTypeForBought selects the result dialog's text and layout.
	/// enumLastCurrentTypeForBought holds the last result accepted by recvBoughtEvent, and MAX
	/// serves as the "none yet" value, so the first result of a new purchase is never dropped as a
	/// duplicate.
	/// </summary>
	private GL_BOUGHT_TYPE enumCurrentTypeForBought = GL_BOUGHT_TYPE.CANCEL;
	private GL_BOUGHT_TYPE enumLastCurrentTypeForBought  = GL_BOUGHT_TYPE.MAX;
	private GL_ITEM_USE_TYPE enumCurrentItemUseTypeForBought;

	/// <summary>
	/// Tells the shared result path whether a purchase (BUY) or a restore (RESTORE) is in progress.
	/// It picks message wording and gates FinishedRestore and timeoutEvent, and
	/// DispConfirmMenuForBought returns it to IDLE once it has built a result dialog.
	/// </summary>
	private SHOP_PAYMENT_PROC enumProc = SHOP_PAYMENT_PROC.IDLE;
	
	private ConfirmMenu confirmMenuBack = null;
	private bool flgShowConfirmForBack = false;
	
	private float valBgCnt = 0f;

	/// <summary>
	/// Set on the first initialising OnGUI pass; DispItemList draws nothing until it is true.
	/// </summary>
	private bool flgRecvPaymentItemList = false;

	private CustomButton btnArrowRight = null;
	private CustomButton btnArrowLeft = null;
	
	private TenTenTen pageIndex = null;
	
	/// <summary>
	/// Set to 1 when focus returns during a pending purchase; no other shown code reads it.
	/// </summary>
	private int reqCurCount = 0;
	private string lastPayload;

	/// <summary>
	/// Checked and reset in recvBoughtEvent, FinishedRestore and timeoutEvent, and set to null
	/// after each Reset so a second result does not reset it twice.
	/// </summary>
	private Timer timebought = null;
	private bool _overLifeMark = false;

	private bool marketNotSupport = false;
	
	private GL_ITEM_TYPE currentItemType = GL_ITEM_TYPE.NONE;
	
	enum SHOW_BANNER_STATUS{
		IN_CHECK,
		NO_ERROR,
		ERROR
	};
	
	/// <summary>
	/// Read only in OnApplicationPause: when it is ERROR, pause and resume leave the banner alone.
	/// </summary>
	private SHOW_BANNER_STATUS showBannerStatus;
	private float passedTimeForBanner                = 0f;
	
	private float _bannerCheckInterval               = 5f;
	private float _bannerNextUpdateTime              = 0f;
	private float _bannerUpdateInterval              = 2000000000;
	
	//--------------android billing
	private int currentPageForShop = 0;
	/// <summary>
	/// The seven product ids are passed to IabService.Verify in this order. In Update,
	/// GetVerifyResult(0) to (5) map to ids 1 to 6, and GetVerifyResult(6) maps to id 7, which is
	/// treated as a bundle.
	/// </summary>
	private string verifyProductId1 = "jp.co.fentetra.lovepuzzle_.jigsaw_delete_ad";
	private string verifyProductId2 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0001";
	private string verifyProductId3 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0002";
	private string verifyProductId4 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0003";
	private string verifyProductId5 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0004";
	private string verifyProductId6 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0005";
	private string verifyProductId7 = "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0000";
	
	//--------------android billing
	
	//////////////////////////////////////////////////////////////////////////
	//                      Arrow animation
	/////////////////////////////////////////////////////////////////////////
	private float _currentArrowLeftAlpha = 1.0f;
	private float _currentArrowLeftDelta = 0.1f;
	
	//////////////////////////////////////////////////////////////////////////
	//                      Page number
	/////////////////////////////////////////////////////////////////////////
	private PageNumber pageNumber = null;
	
	/// <summary>
	/// Resets the billing service result before the first Update poll so that no stale IAP result
	/// is dispatched. It also shows the banner, takes the starting page from Global, and zeroes the
	/// count of hearts bought during this visit.
	/// </summary>
	void Start() 
	{
		//---------------billing-- 
		User.Iab.IabService.Init(); 
		User.Iab.IabService.ClearResult();
		//---------------billing-- 
		
		marketNotSupport = false;
		if(marketNotSupport ) {
			ShowConfirmMenuForNotSupport(0);
		} 
		
		AdBannerObserver.ShowBanner();
		
		currentPageForShop = Global.defaultPageForShop;
		Global.temporaryAdditionalLifeCount = 0;
	}

	/// <summary>
	/// When the app regains focus while a purchase is pending (flgBoughtDisp), the "buying" overlay
	/// is shown again so the user sees the screen waiting for a result.
	/// </summary>
	void OnApplicationFocus(bool focus) 
	{
		Debug.Log("######--------------OnApplicationFocus:"+focus);
		//android billing
		if(flgBoughtDisp && focus) {
			reqCurCount = 1;
			flgShowConfirmForBuying = true;
		}
	}
		
	/// <summary>
	/// The life timer's internal clock is stopped while paused and restarted on resume. The banner
	/// is paused and resumed the same way unless banner checking has recorded an error.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("#### Game Pause #### IN TITLE SCENE   !!!!!!!!!!!! ");
			
		// just for any case check
		if(pauseStatus == false) {
			LifeManager.StartInternalTime();
		} else {
			LifeManager.StopInternalTime();
		}
			
			
		if(showBannerStatus != SHOW_BANNER_STATUS.ERROR) {
			if(pauseStatus == false) {
				AdBannerObserver.ResumeBanner();
			} else {
				AdBannerObserver.PauseBanner();
			}
		}
	}
	
	/// <summary>
	/// Polls the billing service once per frame. Each branch clears the result before handling it,
	/// so a given result is dispatched only once even though the same value would otherwise be seen
	/// on the next frame.
	/// </summary>
	void Update() 
	{
		//---------------------        业务
		IabService.IabUpdate();
		// Purchase results go to recvBoughtEvent with an empty payload; that method ignores them
		// unless a purchase is pending.
		if (IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_OK)
		{
			IabService.ClearResult();
			recvBoughtEvent(GL_BOUGHT_TYPE.SUCCESS, System.String.Empty);
			
		}
		else if (IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_ERROR)
		{
			IabService.ClearResult();
			recvBoughtEvent(GL_BOUGHT_TYPE.FAILED, System.String.Empty);
		}
		else if(IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_CANCEL)
		{
			IabService.ClearResult();
			recvBoughtEvent(GL_BOUGHT_TYPE.CANCEL, System.String.Empty);
		}	
		else if(IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_VERIFY_EXIST)
		{	
			if (IabService.GetVerifyResult(0) == true)
			{
				recvRestoreEvent(verifyProductId1);
			}
			if (IabService.GetVerifyResult(1) == true)
			{
				recvRestoreEvent(verifyProductId2);
			}
			if (IabService.GetVerifyResult(2) == true)
			{
				recvRestoreEvent(verifyProductId3);
			}
			if (IabService.GetVerifyResult(3) == true)
			{
				recvRestoreEvent(verifyProductId4);
			}
			if (IabService.GetVerifyResult(4) == true)
			{
				recvRestoreEvent(verifyProductId5);
			}
			if (IabService.GetVerifyResult(5) == true)
			{
				recvRestoreEvent(verifyProductId6);
			}	
			// Index 6 is handled as a bundle: it grants ids 2 to 7, which covers every add-puzzle
			// product in the list.
			if (IabService.GetVerifyResult(6) == true)
			{
				recvRestoreEvent(verifyProductId2);
				recvRestoreEvent(verifyProductId3);
				recvRestoreEvent(verifyProductId4);
				recvRestoreEvent(verifyProductId5);
				recvRestoreEvent(verifyProductId6);
				recvRestoreEvent(verifyProductId7);
			}
			IabService.ClearResult();
			FinishedRestore(GL_BOUGHT_TYPE.SUCCESS);
	
			
		}	
		else if(IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_VERIFY_NONE)
		{		 			
			IabService.ClearResult();
			FinishedRestore(GL_BOUGHT_TYPE.SUCCESS);
		}
		else if(IabService.GetResult() == IabService.IAP_RESULT.IAP_RESULT_VERIFY_ERROR)
		{		 			 			
			IabService.ClearResult();
			FinishedRestore(GL_BOUGHT_TYPE.FAILED);
		}

	}
	
	void OnApplicationQuit() 
	{
		Debug.Log("######--------------OnApplicationQuit");
		
	}
	
		
	//--------------------------------------
	void OnGUI() 
	{
		// 共通オブジェクトの初期化
		if(Global.IsInit() == true)
			Global.SetupForInit();
			
		// On the screen's first initialising pass, shared memory, screen ratio and font are set
		// up, and the item list is then allowed to build.
		if(IsInit() == true)
		{
			GC_Memory();
			SetScreenRatioForShare();
			SetFontForShare();
			
			flgRecvPaymentItemList = true;
		}
		
		// Every element is rebuilt in the sprite queue each pass and drawn by Render at the end.
		// The dialogs and the ad line are queued after the list, title and arrows. DispArrow runs
		// before DispItemList, so on the first frames it returns early until itemShop exists.
		SpriteRender.Clear();
		
		DispBG();
		DispArrow();
		
		DispTenTenTen();
		
		DispFooterButtons();
		
		DispItemList();
		DispPageNo();
		
		DispTitle();
		
		DispConfirmMenuForBuy();
		DispConfirmMenuForBought();
		DispConfirmMenuForNotSupport();
		DispConfirmMenuForBack();
		DispConfirmMenuForBuying();
		DispConfirmMenuForRestore();
		DispAd();

		if(timebought != null) {
		}
		
		SpriteRender.Render();
	}
	
	//--------------------------------------------------------------------
	//  background
	//--------------------------------------------------------------------
	void DispBG() 
	{
		// The background size is the resource size times the reverse screen-ratio scale, centred
		// on screen. Example: a 640x960 image with both scales at 1.0 on a 720x1280 screen is
		// placed at (40, 160).
		if(sprBG == null) {
			float scaleWidth  = Global.GetWidthOfScreenRatioRev();
			float scaleHeight = Global.GetHeightOfScreenRatioRev();

			float dispWidth   = resList.Path_Bg_w * scaleWidth;
			float dispHeight  = resList.Path_Bg_h * scaleHeight;

			sprBG 	  = new Sprite(resList.Path_Bg);
			sprBG.rect= new Rect((Screen.width - dispWidth) / 2, (Screen.height - dispHeight) / 2, dispWidth, dispHeight);
			sprBG.scaleMode = ScaleMode.StretchToFill;
		}
	
		if(sprBG != null) {
			// The phase advances by the frame-rate step divided by BG_ANIME_SPEED and wraps at 2π.
			// The width scale 1 + (1 + 0.5 sin)/5 then swings between 1.1 (sin = -1) and 1.3 (sin
			// = 1), which gives the background a slow horizontal pulse.
			valBgCnt += Global.frameRateForAddCnt / (int)GL_DEF.BG_ANIME_SPEED;
			if(valBgCnt >= 2 * Mathf.PI) {
				valBgCnt = 0f;
			}
			sprBG.scaleWidth = 1f + (1f + Mathf.Sin(valBgCnt)*0.5f) / (5);

			sprBG.Disp();
		}
	}
	
	//--------------------------------------------------------------------
	// Footer
	//--------------------------------------------------------------------
	void DispFooterButtons() 
	{
		// Both footer buttons are built once. The right button is bound to the hardware back key
		// and the left button opens restore; both play the press sound on first push.
		if(btnFooter == null) {
			btnFooter = new FooterButtons();
			
			btnFooter.SetRightButton(texBtnRightNormal, 
									 texBtnRightHighlight, 
									 texBtnRightSelect, 
									 texBtnRightDisable, string.Empty);
			btnFooter.btnRight.hardKeyType = GL_HARD_KEY_TYPE.BACK;
			btnFooter.btnRight.delegateFirstPushedFunc = FirstPushedForExitButton;
			
			btnFooter.SetLeftButton(texBtnLeftNormal, 
								    texBtnLeftHighlight, 
									texBtnLeftSelect, 
									texBtnLeftDisable, string.Empty);
			btnFooter.btnLeft.delegateFirstPushedFunc = FirstPushedForExitButton;
			// Restoreをフェード表示する
			btnFooter.btnLeft.animeFinenessForAlpha = REQ_RESTORE_TIME;
			
			btnFooter.alphaColor = 0;
		}
		
		if(btnFooter != null) {
			// The footer is locked while a scene transition is loading or a purchase is pending,
			// so back and restore cannot interrupt a purchase.
			bool _sld = Global.showLoading || flgBoughtDisp ;
			btnFooter.selectLocked = _sld;
			
			btnFooter.btnLeft.alphaColor = 1;
			
			btnFooter.Disp();
			
			// Back closes every other dialog first. Because the buying flag has just been cleared,
			// the test depends only on the back flag: an open back dialog is closed, otherwise
			// ShowConfirmForBack opens it.
			if(btnFooter.btnRight.IsAction()) {
				flgShowConfirmForBuy        = false;
				flgShowConfirmForBought     = false;
				flgShowConfirmForNotSupport = false;
				
				flgShowConfirmForRestore    = false;
				flgShowConfirmForBuying     = false;
				
				if(flgShowConfirmForBuying || flgShowConfirmForBack) {
					flgShowConfirmForBack = false;
				} else {
					ShowConfirmForBack();
				}
			}	
			
			// Restore toggles the same way: it closes every other dialog and then either closes an
			// open restore dialog or opens it.
			if(btnFooter.btnLeft.IsAction()) {
				flgShowConfirmForBuy= false;
				flgShowConfirmForBought= false;
				flgShowConfirmForNotSupport= false;
				
				flgShowConfirmForBuying= false;
				flgShowConfirmForBack= false;
				
				if(flgShowConfirmForRestore) {
					flgShowConfirmForRestore= false;
				} else {
					ShowConfirmMenuForRestore();	
				}
			}

		}
	}
	
	//--------------------------------------------------------------------
	// ad
	//--------------------------------------------------------------------
	private void DispAd() 
	{
		// Once any remove-ads item is owned, the banner is hidden a single time; setting hideAds
		// stops the check from firing again on later frames.
		if(Global.hideAds == false && SaveManager.GetItemCount(GL_ITEM_TYPE.REMOVE_ADS) > 0) {
			Global.hideAds = true;
			AdBannerObserver.HideBanner();
		}

		// The ad line is created, and its Disp called, only on the first pass; later passes leave
		// it as is.
		if(adLine == null) {
			adLine = new AdLIne();
			adLine.Disp();


		}
	}
	
	//--------------------------------------------------------------------
	//  list
	//--------------------------------------------------------------------

	private void DispItemList() 
	{
		// Nothing is drawn until OnGUI's initialising pass has set the flag; DispPageNo and
		// DispTenTenTen depend on itemShop existing by then.
		if(flgRecvPaymentItemList == false) {
			return;
		}
	
		// The list is wired once: a tap opens the buy dialog, a purchase result goes to
		// ShowConfirmMenuForBought, and a first push plays the button sound. It opens on the page
		// named in Global.defaultPageForShop.
		if(itemShop == null) {
			itemShop = new ItemShop();
			
			itemShop.pushedCallBackFunc = ShowConfirmMenuForBuy;
			itemShop.boughtCallBackFunc = ShowConfirmMenuForBought;
			itemShop.delegateFirstPushedFunc = FirstPushedForExitButton;
			// 演出時間の指定
			itemShop.animeFineness = REQ_TIME;		
			itemShop.Setup(Global.shopItemKind);
			itemShop.selectPage = Global.defaultPageForShop;	
			registBoughtEventForAndroid();
		}
		
		if(itemShop != null) {
			// Any open dialog, a pending purchase or an unsupported market locks the list, so
			// items cannot be tapped behind a modal.
			bool itemShopLocked = flgShowConfirmForBought|| flgShowConfirmForBuy   || flgShowConfirmForNotSupport || flgShowConfirmForBack   || flgShowConfirmForRestore    || flgBoughtDisp || marketNotSupport || flgShowConfirmForBuying;
			itemShop.selectLocked = itemShopLocked;
			itemShop.Disp();
			
			
		}
	}
	
	
	//--------------------------------------------------------------------
	//  title
	//--------------------------------------------------------------------
	void DispTitle() 
	{
		if(sprTitle == null) {
			// The title is centred horizontally with its top 60 scaled pixels down from the top of
			// the screen.
			float dispWidth   = resList.Path_Title_w * ratioWidth;
			float dispHeight  = resList.Path_Title_h * ratioHeight;
			float dispY       = 60.0f * ratioHeight;
			
			sprTitle 	= new Sprite(resList.Path_Title);
			sprTitle.rect = new Rect((Screen.width - dispWidth) / 2, dispY, dispWidth, dispHeight);
			sprTitle.scaleMode = ScaleMode.StretchToFill;
		}
	
		if(sprTitle != null) {
			sprTitle.Disp();
		}
	}
	
	//--------------------------------------------------------------------
	// page number
	//--------------------------------------------------------------------
	void DispPageNo() 
	{
		// With a single page no page number is shown. This reads itemShop, which DispItemList must
		// already have created in this pass.
		if(itemShop.Count == 1) {
			return;
		}
	
		if(pageNumber == null) {
			float width = 80.0f  * ratioWidth;
			float height = 28.0f * ratioHeight;
			// The 80x28 scaled label sits above the list: its y is the list top minus its own
			// height minus 30 scaled pixels.
			float bottom = itemShop.rect.y - height - (30.0f * ratioHeight);
			pageNumber = new PageNumber(new Rect((Screen.width - width) / 2.0f, bottom, width, height));
		}
		
		if(pageNumber != null) {
			UpdatePageNo();
			
			pageNumber.Disp();
		}
	}
	
	void UpdatePageNo() 
	{
		if(pageNumber != null) {
			// selectPage is zero-based and the label is one-based. Example: selectPage 0 with
			// Count 3 passes (1, 3).
			pageNumber.SetPageNo(itemShop.selectPage + 1, itemShop.Count);
		}
	}
	
	
	//--------------------------------------------------------------------
	// buy
	//--------------------------------------------------------------------
	void ShowConfirmMenuForBuy(int index) 
	{
		Debug.LogError("ShowConfirmMenuForBuy:"+index);
		// If the menu is still cached it is unlocked, because SelectConfirmMenuForBuy locked it
		// when the previous choice was made.
		flgShowConfirmForBuy = true;
		
		if(confirmMenuBuy != null) {
			confirmMenuBuy.selectLocked = false;
		}
	}
	
	void DispConfirmMenuForBuy()
	{
		if(flgShowConfirmForBuy == false) {
			confirmMenuBuy = null;
			return;
		}
		
		if(confirmMenuBuy == null) {
			//----
			float    confirmMenuBuyWidth 	              = resList.Path_Confirm_Buy_w * ratioWidth;
			float    confirmMenuBuyHeight		              = resList.Path_Confirm_Buy_h * ratioHeight;
			
			float    confirmMenuBuyBtnWidth               = resList.Path_Confirm_Buy_SelBtn_Select_w * ratioWidth;
			float    confirmMenuBuyBtnHeight              = resList.Path_Confirm_Buy_SelBtn_Select_h * ratioHeight;
			
			float    confirmMenuBuyBtnXForOffset          = 0 * ratioWidth;
			// The button row begins 33 scaled pixels below the frame's bottom edge (frame height +
			// 33). ConfirmMenu receives this button rect as an offset and not as a screen
			// position.
			float    confirmMenuBuyBtnYForOffset          = (confirmMenuBuyHeight + (33.0f * ratioHeight));
			
			float    confirmMenuBuyFrameX                 = (Screen.width - confirmMenuBuyWidth) / 2;
			// The frame is raised by half a button height so the frame and its button row are
			// centred as one block. Example: screen height 1280, frame 400, button 100 gives y =
			// 440 - 50 = 390.
			float    confirmMenuBuyFrameY                 = (Screen.height - confirmMenuBuyHeight) / 2 - ((confirmMenuBuyBtnHeight * 1) / 2);
			
			Rect  confirmMenuBuyFrameRect			      = new Rect(confirmMenuBuyFrameX, confirmMenuBuyFrameY, confirmMenuBuyWidth, confirmMenuBuyHeight);
			
			
			Rect  confirmMenuBuyBtnRect                  = new Rect(confirmMenuBuyBtnXForOffset, confirmMenuBuyBtnYForOffset,confirmMenuBuyBtnWidth, confirmMenuBuyBtnHeight);
			
			GUIStyle confirmMenuBuyTextStyle             = new GUIStyle();
			GUIStyleState confirmMenuBuyTextStyleState   = new GUIStyleState();
			confirmMenuBuyTextStyleState.textColor       = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			confirmMenuBuyTextStyle.normal 		         = confirmMenuBuyTextStyleState;
			confirmMenuBuyTextStyle.alignment          	 = TextAnchor.MiddleCenter;
			
			if(Global.fontForMessage != null) {
				confirmMenuBuyTextStyle.font 	    =Global.fontForMessage;
			} else {
				// Without a shared message font, the default font is used at size 12.
				confirmMenuBuyTextStyle.fontSize    = 12;
			}

			confirmMenuBuy = new ConfirmMenu(resList.Path_Confirm_Buy, 
											  confirmMenuBuyFrameRect,
									          confirmMenuBuyBtnRect,
											  true,
											  resList.Message_Confirm_Buy,
											  confirmMenuBuyTextStyle);
			confirmMenuBuy.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuBuy.pushedCallBackFunc      = SelectConfirmMenuForBuy;
			
			confirmMenuBuy.scaleWidthForText  = ratioWidth;
			confirmMenuBuy.scaleHeightForText = ratioHeight;
			
			// For the two-button layout each button is centred in its half of the frame. Example:
			// frame width 400 and button width 120 give ((200 - 120) / 2) = 40, and the second
			// button is moved a further 80 to the right.
			confirmMenuBuy.offsetPosForWidth  = ((confirmMenuBuyWidth / 2) - confirmMenuBuyBtnWidth) / 2;
			confirmMenuBuy.offsetPosForHeight = -(confirmMenuBuyHeight / 2) + ((confirmMenuBuyHeight / 2) - confirmMenuBuyBtnHeight) / 2;
			confirmMenuBuy.textOffsetPosition = new Vector2(0.0f,-(confirmMenuBuyHeight / 4) + (5.0f * ratioHeight)); 			
			
			//----	
			string  btnBuySelBtnNormalPath    = resList.Path_Confirm_Buy_SelBtn_Normal;
			string  btnBuySelBtnSelectPath    = resList.Path_Confirm_Buy_SelBtn_Select;
			
			// Button 0 is OK (start the purchase) and button 1 is Cancel; SelectConfirmMenuForBuy
			// acts only on index 0.
			confirmMenuBuy.AddButton( 0, 
									  btnBuySelBtnNormalPath,
									  btnBuySelBtnSelectPath,
									  btnBuySelBtnSelectPath,
									  btnBuySelBtnNormalPath, 
									  new Vector2(0.0f, 0.0f),
									  resList.Message_Confirm_Buy_Ok,
									  null);	
			
			confirmMenuBuy.AddButton( 1, 
									  btnBuySelBtnNormalPath,
									  btnBuySelBtnSelectPath,
									  btnBuySelBtnSelectPath,
									  btnBuySelBtnNormalPath, 
									  new Vector2(confirmMenuBuy.offsetPosForWidth*2, 0.0f),
									  resList.Message_Confirm_Buy_Cancel,
									  null);	
		}
		
		if(confirmMenuBuy != null) {
			confirmMenuBuy.Disp();
		}
	}

	void SelectConfirmMenuForBuy(int index)
	{
		// The flag is cleared, so the next DispConfirmMenuForBuy discards this menu. The lock
		// stops further taps on it before then.
		flgShowConfirmForBuy = false;
		confirmMenuBuy.selectLocked = true;
		
		if(index == 0) {
			// 購入画面に遷移
			flgBoughtDisp = true;
			// Marks the purchase as pending and locks input. MAX is reset so recvBoughtEvent
			// accepts whatever result arrives first for this purchase.
			Global.pushLock = true;
			// 決済管理に渡す
			enumProc = SHOP_PAYMENT_PROC.BUY;
			enumLastCurrentTypeForBought = GL_BOUGHT_TYPE.MAX;
			System.DateTime dt = System.DateTime.Now;
			// The payload is the local time to the millisecond as 17 digits, so each purchase
			// request carries a distinct tag. lastPayload keeps it for this purchase.
			lastPayload = dt.ToString("yyyyMMddHHmmssfff");
			
			itemShop.BuyCurrentItem(lastPayload);

		}
	}

	void ShowConfirmMenuForBought(int index,
								  GL_ITEM_USE_TYPE useType = GL_ITEM_USE_TYPE.CONSUMABLE, 
								  GL_ITEM_TYPE itemType    = GL_ITEM_TYPE.NONE)
	{
		// index is cast straight to GL_BOUGHT_TYPE, so callers pass the result type's int value.
		// Restore results and offline results also come through here with a CONSUMABLE use type
		// and NONE item.
		enumCurrentTypeForBought        = (GL_BOUGHT_TYPE)index;
		enumCurrentItemUseTypeForBought = useType;
		
		// Any result ends the pending state: the buying overlay is dropped, pushLock is released
		// and the duplicate guard is reset.
		flgBoughtDisp                   = false;
		enumLastCurrentTypeForBought    = GL_BOUGHT_TYPE.MAX;
		
		
		flgShowConfirmForBuying         = false;
		Global.pushLock                 = false;

		currentItemType = itemType;
		
		// Heart purchases add to the count of hearts bought during this visit. Example:
		// ADD_HEART_3 then ADD_HEART_1 leaves 4. The list is then rebuilt with no entry animation
		// so it shows the new state.
		if(currentItemType == GL_ITEM_TYPE.ADD_HEART_1 || currentItemType ==  GL_ITEM_TYPE.ADD_HEART_3
			|| currentItemType ==  GL_ITEM_TYPE.ADD_HEART_6){
			if(currentItemType == GL_ITEM_TYPE.ADD_HEART_1){
				Global.temporaryAdditionalLifeCount = Global.temporaryAdditionalLifeCount + 1;
			} else if(currentItemType == GL_ITEM_TYPE.ADD_HEART_3){
				Global.temporaryAdditionalLifeCount = Global.temporaryAdditionalLifeCount + 3;
			} else if(currentItemType == GL_ITEM_TYPE.ADD_HEART_6){
				Global.temporaryAdditionalLifeCount = Global.temporaryAdditionalLifeCount + 6;
			}
				
			
			itemShop.animeFineness = 0;		
			itemShop.Setup(Global.shopItemKind);
		}
		
		// Setting this flag makes DispConfirmMenuForBought build the result dialog on the next
		// OnGUI pass.
		flgShowConfirmForBought = true;
		
		Debug.Log("-------------ShowConfirmMenuForBought: " + enumCurrentTypeForBought + " useItem:" + enumCurrentItemUseTypeForBought);
	
	}
	
	
	//-------------
	void DispConfirmMenuForBought()
	{
		if(flgShowConfirmForBought == false) {
			confirmMenuBought = null;
			return;
		}
		
		if(confirmMenuBought == null) {
			// The shared wording differs for buy and restore. It is read here, before enumProc is
			// reset to IDLE below.
			string  messageWord               = (enumProc != SHOP_PAYMENT_PROC.RESTORE) ? resList.Message_Result_Switch_Buy : resList.Message_Result_Switch_Restore;
			string  messageWordForNotice      = string.Empty;
			string  messageWordForAppendix    = string.Empty;
			
			switch (enumCurrentTypeForBought) {
			case GL_BOUGHT_TYPE.CANCEL:
				messageWordForNotice    = resList.Message_Result_Cancel;
				break;
			case GL_BOUGHT_TYPE.OFFLINE:
				// Offline and timeout texts are built as start + buy-or-restore word + end.
				messageWordForNotice    = resList.Message_Result_Offline_Start + messageWord + resList.Message_Result_Offline_End;
				break;
			case GL_BOUGHT_TYPE.SUCCESS:
				Debug.Log("BGL_BOUGHT_TYPE:"+currentItemType);
				// On success the message depends first on the item type (turns, hearts, full life)
				// and then on the use type, so consumable and non-consumable items get different
				// notes.
				if(currentItemType == GL_ITEM_TYPE.ADD_TURN_10){
					messageWordForNotice = resList.Message_Result_Success_Start_C + messageWord + resList.Message_Result_Success_End_C;
					
					messageWordForAppendix  = resList.Message_Result_Success_Note_TurnCount;
				} else if(currentItemType == GL_ITEM_TYPE.ADD_HEART_1 || currentItemType == GL_ITEM_TYPE.ADD_HEART_3 || currentItemType == GL_ITEM_TYPE.ADD_HEART_6){
					messageWordForNotice = resList.Message_Result_Success_Start_C + messageWord + resList.Message_Result_Success_End_C;
					
					messageWordForAppendix  = resList.Message_Result_Success_Note_AddLife;
				} else if(currentItemType == GL_ITEM_TYPE.ADD_FULL_LIFE){
					messageWordForNotice = resList.Message_Result_Success_Start_C + messageWord + resList.Message_Result_Success_End_C;
					
					messageWordForAppendix  = resList.Message_Result_Success_Note_FullRecover;
				}else if(enumCurrentItemUseTypeForBought == GL_ITEM_USE_TYPE.CONSUMABLE) {
					messageWordForNotice = resList.Message_Result_Success_Start_C + messageWord + resList.Message_Result_Success_End_C;
					
					messageWordForAppendix  = resList.Message_Result_Success_Note_C;
				} else {
					messageWordForNotice = resList.Message_Result_Success_Start_NC + messageWord + resList.Message_Result_Success_End_NC;
					
					messageWordForAppendix  = resList.Message_Result_Success_Note_NC;
				}
				break;
			case GL_BOUGHT_TYPE.RETRY:
				messageWordForNotice    = resList.Message_Result_ReTry_Title;
				messageWordForAppendix	= resList.Message_Result_ReTry_Note;
				
				break;
			// Every result other than CANCEL, OFFLINE, SUCCESS and RETRY, for example FAILED or
			// OTHER, gets the timeout wording.
			default:
				messageWordForNotice    = resList.Message_Result_Timeout_Start + messageWord + resList.Message_Result_Timeout_End;
				break;
			}
			
			// SUCCESS and RETRY use the larger success frame; every other result uses the
			// not-success frame. In both, a single OK button is centred and
			// SelectConfirmMenuForBought handles the press.
			switch (enumCurrentTypeForBought) {
			case GL_BOUGHT_TYPE.SUCCESS:
			case GL_BOUGHT_TYPE.RETRY:
				{
					//----
					float    confirmMenuBoughtWidth 		= resList.Path_Result_Success_w * ratioWidth;
					float    confirmMenuBoughtHeight		= resList.Path_Result_Success_h * ratioHeight;
					
					float    confirmMenuBtnBoughtWidth     = resList.Path_Result_Success_SelBtn_w * ratioWidth;
					float    confirmMenuBtnBoughtHeight    = resList.Path_Result_Success_SelBtn_h * ratioHeight;
					
					float    confirmMenuBtnBoughtXForOffset            = 0 * ratioWidth;
					// The success layout puts its button 33 scaled pixels below the frame; the
					// not-success layout below puts it right at the frame's bottom edge.
					float    confirmMenuBtnBoughtYForOffset            = (confirmMenuBoughtHeight + (33.0f * ratioHeight));
					
					float    confirmMenuBoughtFrameX                   = (Screen.width    - confirmMenuBoughtWidth)  / 2;
					float    confirmMenuBoughtFrameY                   = (Screen.height   - confirmMenuBoughtHeight) / 2 - ((confirmMenuBtnBoughtHeight * 1) / 2);
					
					Rect  confirmMenuBoughtFrameRect		           = new Rect(confirmMenuBoughtFrameX, confirmMenuBoughtFrameY, confirmMenuBoughtWidth, confirmMenuBoughtHeight);
					
					
					Rect  confirmMenuBoughtBtnRect                  = new Rect(confirmMenuBtnBoughtXForOffset, confirmMenuBtnBoughtYForOffset,confirmMenuBtnBoughtWidth, confirmMenuBtnBoughtHeight);
					
					string confirmMenuBoughtText                   = messageWordForNotice + messageWordForAppendix;
					
					GUIStyle confirmMenuBoughtTextStyle             = new GUIStyle();
					GUIStyleState confirmMenuBoughtTextStyleState   = new GUIStyleState();
					confirmMenuBoughtTextStyleState.textColor       = new Color(0.0f, 0.0f, 0.0f, 1.0f);
					confirmMenuBoughtTextStyle.normal 		        = confirmMenuBoughtTextStyleState;
					confirmMenuBoughtTextStyle.alignment          	= TextAnchor.MiddleCenter;
					
					if(Global.fontForMessage != null) {
						confirmMenuBoughtTextStyle.font 	=Global.fontForMessage;
					} else {
						confirmMenuBoughtTextStyle.fontSize 	= 12;
					}
					
					confirmMenuBought = new ConfirmMenu(resList.Path_Result_Success, 
														confirmMenuBoughtFrameRect,
														confirmMenuBoughtBtnRect,
														false,
														confirmMenuBoughtText,
														confirmMenuBoughtTextStyle);
					confirmMenuBought.delegateFirstPushedFunc = FirstPushedForExitButton;
					confirmMenuBought.pushedCallBackFunc      = SelectConfirmMenuForBought;
					
					confirmMenuBought.scaleWidthForText       = ratioWidth;
					confirmMenuBought.scaleHeightForText      = ratioHeight;
					
					// A single button is centred across the full frame. Example: frame 400 and
					// button 120 give an offset of 140.
					confirmMenuBought.offsetPosForWidth       = ((confirmMenuBoughtWidth) - confirmMenuBtnBoughtWidth) / 2;
					confirmMenuBought.offsetPosForHeight      = -(confirmMenuBoughtHeight / 2) + ((confirmMenuBoughtHeight / 2) - confirmMenuBtnBoughtHeight) / 2;
					confirmMenuBought.textOffsetPosition      = new Vector2(0.0f,-(confirmMenuBoughtHeight / 4) + (5.0f * ratioHeight)); 			
					
					//----
					string confirmMenuBoughtBtnBoughtPath    = resList.Path_Result_Success_SelBtn_Normal;
					string confirmMenuBoughtBtnSelectPath    = resList.Path_Result_Success_SelBtn_Select;
				
					confirmMenuBought.AddButton(0, 
											    confirmMenuBoughtBtnBoughtPath,
											    confirmMenuBoughtBtnSelectPath,
											    confirmMenuBoughtBtnSelectPath,
											    confirmMenuBoughtBtnBoughtPath, 
											    new Vector2(0.0f, 0.0f),
											    resList.Message_Result_Success_Btn_Ok,
											    null);	
					break;
			}
			default:
			{
				//----
				float    confirmMenuBoughtWidth 		        = resList.Path_Result_NotSuccess_w * ratioWidth;
				float    confirmMenuBoughtHeight		        = resList.Path_Result_NotSuccess_h * ratioHeight;
				
				float    confirmMenuBtnBoughtWidth              = resList.Path_Result_NotSuccess_SelBtn_w * ratioWidth;
				float    confirmMenuBtnBoughtHeight             = resList.Path_Result_NotSuccess_SelBtn_h * ratioHeight;
					
				float    confirmMenuBtnBoughtXForOffset         = 0 * ratioWidth;
				float    confirmMenuBtnBoughtYForOffset         = (confirmMenuBoughtHeight);

				float    confirmMenuBoughtFrameX                = (Screen.width    - confirmMenuBoughtWidth)  / 2;
				float    confirmMenuBoughtFrameY                = (Screen.height   - confirmMenuBoughtHeight) / 2 - ((confirmMenuBtnBoughtHeight * 1) / 2);
				
				Rect  confirmMenuBoughtFrameRect		        = new Rect(confirmMenuBoughtFrameX, confirmMenuBoughtFrameY, confirmMenuBoughtWidth, confirmMenuBoughtHeight);
				
				
				Rect  confirmMenuBoughtBtnRect                  = new Rect(confirmMenuBtnBoughtXForOffset, confirmMenuBtnBoughtYForOffset,confirmMenuBtnBoughtWidth, confirmMenuBtnBoughtHeight);
					
					
				string confirmMenuBoughtText                   = messageWordForNotice + messageWordForAppendix;
				
				GUIStyle confirmMenuBoughtTextStyle             = new GUIStyle();
				GUIStyleState confirmMenuBoughtTextStyleState   = new GUIStyleState();
				confirmMenuBoughtTextStyleState.textColor       = new Color(0.0f, 0.0f, 0.0f, 1.0f);
				confirmMenuBoughtTextStyle.normal 		        = confirmMenuBoughtTextStyleState;
				confirmMenuBoughtTextStyle.alignment          	= TextAnchor.MiddleCenter;
				
				if(Global.fontForMessage != null) {
					confirmMenuBoughtTextStyle.font 	=Global.fontForMessage;
				} else {
					confirmMenuBoughtTextStyle.fontSize 	= 12;
				}

				confirmMenuBought = new ConfirmMenu(resList.Path_Result_NotSuccess, 
													confirmMenuBoughtFrameRect,
										    		confirmMenuBoughtBtnRect,
													false,
													confirmMenuBoughtText,
													confirmMenuBoughtTextStyle);
				confirmMenuBought.delegateFirstPushedFunc = FirstPushedForExitButton;
				confirmMenuBought.pushedCallBackFunc      = SelectConfirmMenuForBought;
				
				confirmMenuBought.scaleWidthForText       = ratioWidth;
				confirmMenuBought.scaleHeightForText      = ratioHeight;
				
				confirmMenuBought.offsetPosForWidth       = ((confirmMenuBoughtWidth) - confirmMenuBtnBoughtWidth) / 2;
				confirmMenuBought.offsetPosForHeight      = -(confirmMenuBoughtHeight / 2) + ((confirmMenuBoughtHeight / 2) - confirmMenuBtnBoughtHeight) / 2;
				confirmMenuBought.textOffsetPosition      = new Vector2(0.0f,-(confirmMenuBoughtHeight / 4) + (5.0f * ratioHeight)); 			
				
				//----	
				string confirmMenuBoughtBtnBoughtPath    = resList.Path_Result_NotSuccess_SelBtn_Normal;
				string confirmMenuBoughtBtnSelectPath    = resList.Path_Result_NotSuccess_SelBtn_Select;
				
				confirmMenuBought.AddButton(0, 
										    confirmMenuBoughtBtnBoughtPath,
										    confirmMenuBoughtBtnSelectPath,
										    confirmMenuBoughtBtnSelectPath,
										    confirmMenuBoughtBtnBoughtPath, 
										    new Vector2(0.0f, 0.0f),
										    resList.Message_Result_NotSuccess_Btn_Ok,
										    null);	
					break;
				}
				}
			// The mode is reset as soon as a result dialog is built. As a result, a later
			// FinishedRestore call, for example from a duplicate verify result, returns early
			// instead of showing a second dialog.
			enumProc = SHOP_PAYMENT_PROC.IDLE;
			}
		
		if(confirmMenuBought != null) {
			confirmMenuBought.Disp();
		}
	}

	void SelectConfirmMenuForBought(int index)
	{
		// Dismissing the result refreshes the list so new ownership is shown.
		flgShowConfirmForBought = false;
		if(itemShop != null){
			itemShop.Update();
		}
	
		confirmMenuBought = null;
		// After a turn-count purchase the screen leaves at once for the scene it came from; for
		// any other item the remembered item type is cleared.
		if(currentItemType == GL_ITEM_TYPE.ADD_TURN_10){
			Global.showLoading = true;
			unregistBoughtEventForAndroid();
			
			string sceneName   = Global.GetSceneName(Global.sceneTypeOfBack);
			NextScreen(sceneName, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		} else{
			currentItemType = GL_ITEM_TYPE.NONE;
		}
	
		Debug.Log("!!!! Bar:" +  SaveManager.GetItemCount(GL_ITEM_TYPE.SLOT_BARBARBAR) + " 777:" + SaveManager.GetItemCount(GL_ITEM_TYPE.SLOT_777)
				   + " Scramble:" + SaveManager.GetItemCount(GL_ITEM_TYPE.SCRAMBLE_MODE) + " Image:" + SaveManager.GetItemCount(GL_ITEM_TYPE.COMPLETE_IMAGE)+ " Ads:" + SaveManager.GetItemCount(GL_ITEM_TYPE.REMOVE_ADS));
	
		
	}

	/// <summary>
	/// Plays the button press sound. It is used as the first-push handler for the footer, the list
	/// and most dialogs.
	/// </summary>
	void FirstPushedForExitButton(int index) {
		Global.SePlayOneShot(audio, audioButtonPushed);
	}
	
	
	void ShowConfirmMenuForNotSupport(int index) 
	{
		flgShowConfirmForNotSupport = true;
	}

	void DispConfirmMenuForNotSupport() 
	{
		if(flgShowConfirmForNotSupport == false) {
			confirmMenuNotSupport = null;
			return;
		}

		if(confirmMenuNotSupport == null) {
			//----
			float    confirmMenuNotSupportWidth 	          = resList.Path_MarketUp_w * ratioWidth;
			float    confirmMenuNotSupportHeight	          = resList.Path_MarketUp_h * ratioHeight;
			
			float    confirmMenuNotSupportBtnWidth          = resList.Path_MarketUp_SelBtn_w * ratioWidth;
			float    confirmMenuNotSupportBtnHeight         = resList.Path_MarketUp_SelBtn_h * ratioHeight;
			
			float    confirmMenuNotSupportBtnXForOffset     = 0 * ratioWidth;
			float    confirmMenuNotSupportBtnYForOffset     = (confirmMenuNotSupportHeight);
			
			float    confirmMenuNotSupportFrameX            = (Screen.width    - confirmMenuNotSupportWidth)  / 2;
			float    confirmMenuNotSupportFrameY            = (Screen.height   - confirmMenuNotSupportHeight) / 2 - ((confirmMenuNotSupportBtnHeight * 1) / 2);
			
			Rect  confirmMenuNotSupportFrameRect	       = new Rect(confirmMenuNotSupportFrameX, confirmMenuNotSupportFrameY, confirmMenuNotSupportWidth, confirmMenuNotSupportHeight);
			
			
			Rect  confirmMenuNotSupportBtnRect             = new Rect(confirmMenuNotSupportBtnXForOffset, confirmMenuNotSupportBtnYForOffset,confirmMenuNotSupportBtnWidth, confirmMenuNotSupportBtnHeight);
			
			
			confirmMenuNotSupport = new ConfirmMenu(resList.Path_MarketUp, 
													confirmMenuNotSupportFrameRect,
											    	confirmMenuNotSupportBtnRect,
													false,
													resList.Message_MarketUp,
													null);
			confirmMenuNotSupport.pushedCallBackFunc = SelectConfirmMenuForNotSupport;
			
			confirmMenuNotSupport.scaleWidthForText  = ratioWidth;
			confirmMenuNotSupport.scaleHeightForText = ratioHeight;
			
			// Like the result dialogs, the single button is centred across the full frame width.
			confirmMenuNotSupport.offsetPosForWidth  = ((confirmMenuNotSupportWidth)  - confirmMenuNotSupportBtnWidth) / 2;
			confirmMenuNotSupport.offsetPosForHeight = -(confirmMenuNotSupportHeight / 2) + ((confirmMenuNotSupportHeight / 2) - confirmMenuNotSupportBtnHeight) / 2;
			confirmMenuNotSupport.textOffsetPosition = new Vector2(0.0f,-(confirmMenuNotSupportHeight / 4) + (5.0f * ratioHeight)); 			
			
			//----	
			string confirmMenuBuyMenuSelBtnNormalPath = resList.Path_MarketUp_SelBtn_Normal;
			string confirmMenuBuyMenuSelBtnSelectPath = resList.Path_MarketUp_SelBtn_Select;
			
			confirmMenuNotSupport.AddButton(0, 
											confirmMenuBuyMenuSelBtnNormalPath,
											confirmMenuBuyMenuSelBtnSelectPath,
											confirmMenuBuyMenuSelBtnSelectPath,
											confirmMenuBuyMenuSelBtnNormalPath, 
											new Vector2(0.0f, 0.0f),
											resList.Message_MarketUp_Ok,
											null);	
		}	
		
		if(confirmMenuNotSupport != null) {
			confirmMenuNotSupport.Disp();
		}
	}

	void SelectConfirmMenuForNotSupport(int index)
	{
		flgShowConfirmForNotSupport = false;
		// The flag is cleared, so the menu is dropped next frame; the lock blocks repeat taps
		// until then.
		confirmMenuNotSupport.selectLocked = true;
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	
	void registBoughtEventForAndroid()
	{
		if(itemShop == null) {
			return;
		}
	}


	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	void RemoveStore()
	{
		unregistBoughtEventForAndroid();
	}

	//--------
	void unregistBoughtEventForAndroid()
	{
		if(itemShop == null) {
			return;
		}
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------

	void SceneChangeNotification()
	{
		Debug.Log("## SceneChangeNotification. ##");
		
		TimerManager.Reset();

		if(adLine != null) {
			adLine.SaveCurrentIndex();
		}

		RemoveStore();
		AdBannerObserver.HideBanner();
		Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_NORMAL;
	}

	public void purchaseSignatureVerifiedEvent( Hashtable payload ) {
		// signedData is parsed with MiniJSON as an object whose "orders" entry is a list of
		// dictionaries, each read for "productId" and "packageName".
		string signedData = payload["signedData"].ToString();
		
		var data = (IDictionary)MiniJSON.Json.Deserialize(signedData);
		var orders = (IList)data["orders"];
		//ワンタイムであるならば一つのみであるから問題ない
		Debug.Log( "----------purchaseSignatureVerifiedEvent. signedData: " + signedData );
		// Verified orders are acted on only during a restore; in BUY or IDLE mode the event is
		// logged and otherwise ignored.
		if(enumProc == SHOP_PAYMENT_PROC.RESTORE) {
			foreach (IDictionary order in orders) {
				Debug.Log( string.Format("---------------------order: {0} : {1}", order["productId"], order["packageName"] ));
				string productId = order["productId"].ToString().Trim();
				
				GL_ITEM_TYPE itemType = GL_ITEM_TYPE.MAX;
				int 		 itemCnt  = 0;
				// The product id is mapped back to an item type. An id that cannot be mapped
				// leaves the type at MAX and matches no branch.
				Global.GetItemType(productId, out itemType, out itemCnt);
				
				if(itemType == GL_ITEM_TYPE.ADD_PUZZLE_1 || itemType == GL_ITEM_TYPE.ADD_PUZZLE_2 ||
				   itemType == GL_ITEM_TYPE.ADD_PUZZLE_3 || itemType == GL_ITEM_TYPE.ADD_PUZZLE_4 ||
				   itemType == GL_ITEM_TYPE.ADD_PUZZLE_5 || 
				   itemType == GL_ITEM_TYPE.REMOVE_ADS) {
					
					recvRestoreEvent(productId);
				} else if(itemType == GL_ITEM_TYPE.ADD_PUZZLE_ALL) {
					recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_1, 1));
					recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_2, 1));
					recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_3, 1));
					recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_4, 1));
					recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_5, 1));
					recvRestoreEvent(productId);
				} else if(itemType == GL_ITEM_TYPE.REMOVE_ADS) {
					recvRestoreEvent(productId);				
				}
			}
			// The restore is completed as a success after all orders have been processed, however
			// many there were, including none.
			FinishedRestore(GL_BOUGHT_TYPE.SUCCESS);
		}
	}
	
	/// <summary>
	/// A coroutine that waits the given seconds (scaled game time) and then ends a restore with the
	/// given result.
	/// </summary>
	private IEnumerator recvFinRestoreForWait(float time, GL_BOUGHT_TYPE type)
	{
		yield return new WaitForSeconds(time);
		
		FinishedRestore(type);
	}
	
	/// <summary>
	/// Logs the signed data and signature only; it does not end the purchase or the restore.
	/// </summary>
	void purchaseSignatureVerificationFailedEvent(Hashtable payload) {		
		string signedData = payload["signedData"].ToString();
		string signature = payload["signature"].ToString();
		Debug.Log( "----------purchaseSignatureVerificationFailedEvent. signedData: " + signedData + ", signature: " + signature );
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	public void purchaseSucceededEvent(string productId, string developerPayload) 
	{
		Debug.Log ("----------purchaseSucceededEvent: " + productId + ", payload: " + developerPayload);
		// 購入とリストア
		switch (enumProc) {
		case SHOP_PAYMENT_PROC.BUY:
				recvBoughtEvent(GL_BOUGHT_TYPE.SUCCESS, developerPayload);
			break;
		case SHOP_PAYMENT_PROC.RESTORE:
			// リストア
			break;
		}
	}

	// 決済がキャンセルされました
	public void purchaseCancelledEvent(string productId, string developerPayload) 
	{
		Debug.Log("-----------purchaseCancelledEvent: " + productId + ", payload: " + developerPayload);
			// Cancel, confirmation failure, refund and failure all go to recvBoughtEvent, which
			// ignores them unless a purchase is pending. A refund is reported as OTHER.
			recvBoughtEvent(GL_BOUGHT_TYPE.CANCEL, developerPayload);
	}

	public void confirmationFailedEvent(string productId, string developerPayload) 
	{
		Debug.Log("----------confirmationFailedEvent: " + productId + ", payload: " + developerPayload);
			recvBoughtEvent(GL_BOUGHT_TYPE.FAILED, developerPayload);
	}
	
	// 決済に対する返金
	public void purchaseRefundedEvent(string productId, string developerPayload) 
	{
		Debug.Log("----------purchaseRefundedEvent: " + productId + ", payload: " + developerPayload);
			recvBoughtEvent(GL_BOUGHT_TYPE.OTHER, developerPayload);
	}
	
	// 決済に失敗しました
	public void purchaseFailedEvent(string productId, string developerPayload) 
	{		
		Debug.Log("------------purchaseFailedEvent: " + productId + ", payload: " + developerPayload);
			recvBoughtEvent(GL_BOUGHT_TYPE.FAILED, developerPayload);
	}

	// リストア完了
	public void transactionsRestoredEvent() 
	{
		Debug.Log("--------transactionsRestoredEvent");
		// 処理終了を待つため、イベントでは処理を行わない
	}

	// リストア失敗
	public void transactionRestoreFailedEvent(string error) 
	{
		Debug.Log("-----------transactionRestoreFailedEvent: " + error);
		// A restore failure ends the restore at once with FAILED; FinishedRestore ignores it
		// outside RESTORE mode.
		FinishedRestore(GL_BOUGHT_TYPE.FAILED);
	}
	
	public void timerComplete(float param)
	{
		
	}

	// タイムアウト
	public void timeoutEvent(float param)
	{
		// Clears the wait timer. In BUY mode nothing else happens and the purchase stays pending;
		// in RESTORE mode the restore ends as failed.
		Debug.Log("#######----------timeoutEvent");
		timebought.Reset();
		timebought = null;
		switch (enumProc) {
			case SHOP_PAYMENT_PROC.BUY:
				break;
			case SHOP_PAYMENT_PROC.RESTORE:
				FinishedRestore(GL_BOUGHT_TYPE.FAILED);
				break;
		}
	}

	// 購入結果待ちを強制終了
	void recvBoughtEvent(GL_BOUGHT_TYPE type, string payload)
	{
		Debug.Log("#######----------recvBoughtEvent");
		// A result is dropped when no purchase is pending or when it equals the last accepted
		// type. Example: CANCEL twice in a row passes once; CANCEL followed by FAILED passes both
		// times.
		if(flgBoughtDisp == false || enumLastCurrentTypeForBought == type) {
			return;
		}

		// Passes the result to the list. ShowConfirmMenuForBought, which clears flgBoughtDisp and
		// shows the result dialog, is the list's registered bought callback.
		itemShop.EndBoughtItem(type);
		
		enumLastCurrentTypeForBought = type;
		
		if(timebought != null) {
			timebought.Reset();
			timebought = null;
		}

		// Input and the overlay are released here even if the list has not yet reported back.
		Global.pushLock     = false;
		flgShowConfirmForBuying = false;
	}

	//--------------------------------------------------------------------
	// to detail
	//--------------------------------------------------------------------

	
	void ShowConfirmForBack() 
	{
		// CloseConfirmMenuForAll has just cleared the back flag, so this expression always sets it
		// to true. Closing by a second press is handled in DispFooterButtons before this is
		// reached.
		CloseConfirmMenuForAll();
		flgShowConfirmForBack = (flgShowConfirmForBack) ? false : true;

		if(confirmMenuBack != null) {
			confirmMenuBack.selectLocked = false;
		}
	}

	void DispConfirmMenuForBack()
	{
		if(flgShowConfirmForBack == false) {
			confirmMenuBack = null;
			return;
		}
		
		if(confirmMenuBack == null) {
			//----
			float    confirmMenuBackWidth 		    = resList.Path_Back_w * ratioWidth;
			float    confirmMenuBackHeight		    = resList.Path_Back_h * ratioHeight;
			
			float    confirmMenuBtnBackWidth        = resList.Path_SelBtn_Select_w * ratioWidth;
			float    confirmMenuBtnBackHeight       = resList.Path_SelBtn_Select_h * ratioHeight;
			
			float    confirmMenuBackBtnXForOffset     = 0 * ratioWidth;
			float    confirmMenuBackBtnYForOffset     = (confirmMenuBackHeight + (33.0f * ratioHeight));
			
			float    confirmMenuBackFrameX            = (Screen.width    - confirmMenuBackWidth)  / 2;
			float    confirmMenuBackFrameY            = (Screen.height   - confirmMenuBackHeight) / 2 - ((confirmMenuBtnBackHeight * 1) / 2);
			
			Rect  confirmMenuBackFrameRect			  = new Rect(confirmMenuBackFrameX, confirmMenuBackFrameY, confirmMenuBackWidth, confirmMenuBackHeight);
			
			
			Rect  confirmMenuBackBtnRect                  = new Rect(confirmMenuBackBtnXForOffset, confirmMenuBackBtnYForOffset,confirmMenuBtnBackWidth, confirmMenuBtnBackHeight);
			
			string confirmMenuBackText = null;
			
			// The first part of the message names where back will go, and the common suffix is
			// then appended.
			switch (Global.sceneTypeOfBack) {
			case GL_SCENE_TYPE.SEL_PUZZLE:
				confirmMenuBackText = resList.Message_Back_Sel;
				break;
			case GL_SCENE_TYPE.MAIN_GAME:
				confirmMenuBackText = resList.Message_Back_Game;
				break;
			default:
				confirmMenuBackText = resList.Message_Back_Def;
				break;
			}
			
			confirmMenuBackText = System.String.Concat( 
				confirmMenuBackText , resList.Message_Back_Add);
			
			GUIStyle confirmMenuBackTextStyle         = new GUIStyle();
			GUIStyleState confirmMenuBackTextStyleState   = new GUIStyleState();
			confirmMenuBackTextStyleState.textColor     = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			confirmMenuBackTextStyle.normal 		      = confirmMenuBackTextStyleState;
			confirmMenuBackTextStyle.alignment          = TextAnchor.MiddleCenter;
			
			if(Global.fontForMessage != null) {
				confirmMenuBackTextStyle.font 	=Global.fontForMessage;
			} else {
				confirmMenuBackTextStyle.fontSize 	= 12;
			}
			
			confirmMenuBack = new ConfirmMenu(resList.Path_Back, 
											  confirmMenuBackFrameRect,
											  confirmMenuBackBtnRect,
											  true,
											  confirmMenuBackText,
											  confirmMenuBackTextStyle);
			confirmMenuBack.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuBack.pushedCallBackFunc      = SelectConfirmForBack;
			
			confirmMenuBack.scaleWidthForText  = ratioWidth;
			confirmMenuBack.scaleHeightForText = ratioHeight;
			
			// Two buttons, OK and Cancel, each centred in half the frame, just as in the buy
			// dialog.
			confirmMenuBack.offsetPosForWidth  = ((confirmMenuBackWidth  / 2) - confirmMenuBtnBackWidth) / 2;
			confirmMenuBack.offsetPosForHeight = -(confirmMenuBackHeight / 2) + ((confirmMenuBackHeight / 2) - confirmMenuBtnBackHeight) / 2;
			confirmMenuBack.textOffsetPosition = new Vector2(0.0f,-(confirmMenuBackHeight / 4) + (5.0f * ratioHeight)); 			
			
			//----	
			string confirmMenuBackSelBtnNormalPath    = resList.Path_SelBtn_Normal;
			string confirmMenuBackSelBtnSelectPath    = resList.Path_SelBtn_Select;
			
			confirmMenuBack.AddButton( 0, 
									  confirmMenuBackSelBtnNormalPath,
									  confirmMenuBackSelBtnSelectPath,
									  confirmMenuBackSelBtnSelectPath,
									  confirmMenuBackSelBtnNormalPath, 
									  new Vector2(0.0f, 0.0f),
									  resList.Message_Back_Ok,
									  null);	
			
			confirmMenuBack.AddButton( 1, 
									  confirmMenuBackSelBtnNormalPath,
									  confirmMenuBackSelBtnSelectPath,
									  confirmMenuBackSelBtnSelectPath,
									  confirmMenuBackSelBtnNormalPath, 
									  new Vector2(confirmMenuBack.offsetPosForWidth*2, 0.0f),
									  resList.Message_Back_Cancel,
									  null);	
		}
		
		if(confirmMenuBack != null) {
			confirmMenuBack.Disp();
		}
	}
	
	void SelectConfirmForBack(int index)
	{
		// Locked for both choices. On OK the dialog stays on screen, locked, while the fade to the
		// previous scene runs; Cancel closes it.
		confirmMenuBack.selectLocked = true;
		
		if(index == 0) {
			Global.showLoading = true;

			unregistBoughtEventForAndroid();
			
			// シーン遷移
			string sceneName   = Global.GetSceneName(Global.sceneTypeOfBack);
			// The target scene is the one recorded in Global.sceneTypeOfBack, the same value that
			// chose the message text.
			NextScreen(sceneName, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		} else {
			flgShowConfirmForBack = false;
		}
	}
	
	
		//--------
	// 復元
	//--------
	void ShowRestoreDialogForButton(int index)
	{
		ShowConfirmMenuForRestore();
	}
	
	void ShowConfirmMenuForRestore()
	{
		CloseConfirmMenuForAll();
		// As with back, CloseConfirmMenuForAll clears the restore flag first, so this always opens
		// the dialog.
		flgShowConfirmForRestore = (flgShowConfirmForRestore) ? false : true;
		
		if(confirmMenuRestore != null) {
			confirmMenuRestore.selectLocked = false;
		}
	}
	
	void DispConfirmMenuForRestore()
	{
		if(flgShowConfirmForRestore == false) {
			confirmMenuRestore = null;
			return;
		}
		
		if(confirmMenuRestore == null) {
			//----
			float    confirmMenuRestoreWidth 		  = resList.Path_Restore_w * ratioWidth;
			float    confirmMenuRestoreHeight		  = resList.Path_Restore_h * ratioHeight;
			
			float    confirmMenuRestoreBtnWidth       = resList.Path_Restore_SelBtn_w * ratioWidth;
			float    confirmMenuRestoreBtnHeight      = resList.Path_Restore_SelBtn_h * ratioHeight;
			
			float    confirmMenuRestoreBtnXForOffset  = 0 * ratioWidth;
			// This dialog's buttons sit 75 scaled pixels below the frame instead of 33, and its
			// text is left-aligned, which suits a longer message.
			float    confirmMenuRestoreBtnYForOffset  = (confirmMenuRestoreHeight + (75.0f * ratioHeight));
			
			float    confirmMenuRestoreFrameX         = (Screen.width    - confirmMenuRestoreWidth)  / 2;
			float    confirmMenuRestoreFrameY         = (Screen.height   - confirmMenuRestoreHeight) / 2 - ((confirmMenuRestoreBtnHeight * 1) / 2);
			
			Rect  confirmMenuRestoreFrameRect		  = new Rect(confirmMenuRestoreFrameX, confirmMenuRestoreFrameY, confirmMenuRestoreWidth, confirmMenuRestoreHeight);
			
			
			Rect  confirmMenuRestoreBtnRect                  = new Rect(confirmMenuRestoreBtnXForOffset, confirmMenuRestoreBtnYForOffset,confirmMenuRestoreBtnWidth, confirmMenuRestoreBtnHeight);
			
			
			
			GUIStyle confirmMenuRestoreTextStyle         = new GUIStyle();
			GUIStyleState confirmMenuRestoreTextStyleState   = new GUIStyleState();
			confirmMenuRestoreTextStyleState.textColor     = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			confirmMenuRestoreTextStyle.normal 		      = confirmMenuRestoreTextStyleState;
			confirmMenuRestoreTextStyle.alignment          = TextAnchor.MiddleLeft;
			
			if(Global.fontForMessage != null) {
				confirmMenuRestoreTextStyle.font 	=Global.fontForMessage;
			} else {
				confirmMenuRestoreTextStyle.fontSize 	= 12;
			}
			
			
			confirmMenuRestore = new ConfirmMenu(resList.Path_Restore, 
											  confirmMenuRestoreFrameRect,
											  confirmMenuRestoreBtnRect,
											  true,
											  resList.Message_Restore,
											  confirmMenuRestoreTextStyle);
			confirmMenuRestore.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuRestore.pushedCallBackFunc      = SelectConfirmMenuForRestore;
			
			confirmMenuRestore.scaleWidthForText  = ratioWidth;
			confirmMenuRestore.scaleHeightForText = ratioHeight;
			
			confirmMenuRestore.offsetPosForWidth  = ((confirmMenuRestoreWidth / 2) - confirmMenuRestoreBtnWidth) / 2;
			confirmMenuRestore.offsetPosForHeight = -(confirmMenuRestoreHeight / 2) + ((confirmMenuRestoreHeight / 2) - confirmMenuRestoreBtnHeight) / 2;
			confirmMenuRestore.textOffsetPosition = new Vector2(0.0f,-(confirmMenuRestoreHeight / 4) + (5.0f * ratioHeight)); 			
			
			//----	
			string confirmMenuRestoreSelBtnNormalPath    = resList.Path_Restore_SelBtn_Normal;
			string confirmMenuRestoreSelBtnSelectPath    = resList.Path_Restore_SelBtn_Select;
			
			confirmMenuRestore.AddButton( 0, 
									  confirmMenuRestoreSelBtnNormalPath,
									  confirmMenuRestoreSelBtnSelectPath,
									  confirmMenuRestoreSelBtnSelectPath,
									  confirmMenuRestoreSelBtnNormalPath, 
									  new Vector2(0.0f, 0.0f),
									  resList.Message_Restore_Ok,
									  null);	
			
			// Button 1 is Cancel; SelectConfirmMenuForRestore only closes the dialog for it.
			confirmMenuRestore.AddButton( 1, 
									  confirmMenuRestoreSelBtnNormalPath,
									  confirmMenuRestoreSelBtnSelectPath,
									  confirmMenuRestoreSelBtnSelectPath,
									  confirmMenuRestoreSelBtnNormalPath, 
									  new Vector2(confirmMenuRestore.offsetPosForWidth*2, 0.0f),
									  resList.Message_Restore_Cancel,
									  null);	
		}
		
		if(confirmMenuRestore != null) {
			confirmMenuRestore.Disp();
		}
	}

	void SelectConfirmMenuForRestore(int index)
	{
		flgShowConfirmForRestore = false;
		confirmMenuRestore.selectLocked = true;
		if(index == 0) {
			// 決済管理に渡す
			enumProc = SHOP_PAYMENT_PROC.RESTORE;
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				// With no network the request is not sent, and the result dialog reports OFFLINE
				// at once.
				ShowConfirmMenuForBought((int)GL_BOUGHT_TYPE.OFFLINE, 
									GL_ITEM_USE_TYPE.CONSUMABLE, 
									GL_ITEM_TYPE.NONE);
				return;
			}
			// The buying overlay is opened and input locked first. Verify runs after a 0.05 second
			// wait, so the overlay is already on screen when the request starts.
			ShowConfirmMenuForBuying(0);
			
			StartCoroutine(ShowRestoreForWait(0.05f));
			Global.pushLock = true;
		}
	}

	private IEnumerator ShowRestoreForWait(float time)
	{
		yield return new WaitForSeconds(time);
		
		execRestore();
	}

	void execRestore()
	{
		Debug.Log("######execRestore");

		// The results come back in Update as IAP_RESULT_VERIFY_EXIST, VERIFY_NONE or VERIFY_ERROR,
		// and GetVerifyResult(i) there matches the i-th argument here.
		IabService.Verify(verifyProductId1,verifyProductId2,verifyProductId3,verifyProductId4,verifyProductId5,verifyProductId6,verifyProductId7);
	}

	void recvRestoreEvent(string productID)
	{
		// 復元の結果からアイテムと個数の取得
        GL_ITEM_TYPE itemType=GL_ITEM_TYPE.ADD_HEART_1;
		int          itemCnt = 0; 
		// A product id that does not map to an item is logged and skipped, so unknown ids grant
		// nothing.
		bool         ret     = Global.GetItemType(productID, out itemType, out itemCnt);
		
		if(ret == false) {
			Debug.Log("######RestoreFromPaymentPlugin>>>>>>" + productID + " >> void");
			return;
		}
		
		// 個数を上書き
		itemCnt = 1;
		
		// The count is forced to 1 just above, so each restored product grants exactly one unit
		// whatever count the id mapping returned.
		SaveManager.BuyItem(itemType, itemCnt);

#region  PUZZLE_ALL
		// 5看板揃ったものは全てのパズルを購入済みにする
		if(itemType == GL_ITEM_TYPE.ADD_PUZZLE_ALL) {
			recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_1, 1));
			recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_2, 1));
			recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_3, 1));
			recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_4, 1));
			recvRestoreEvent(Global.GetItemID(GL_ITEM_TYPE.ADD_PUZZLE_5, 1));
		}
#endregion
		
		Debug.Log("######RestoreFromPaymentPlugin>>>>>>" + productID + " item:" + itemType + " cnt:" + itemCnt  + " >> ok.");
	}

	void FinishedRestore(GL_BOUGHT_TYPE typeBought)
	{
		Debug.Log("######FinishedRestore>>>>>>");
		
		// Restore results are ignored unless a restore is in progress, which keeps late or
		// duplicate results from showing extra dialogs.
		if(enumProc != SHOP_PAYMENT_PROC.RESTORE) {
			Debug.Log("######FinishedRestore enumProc = " + enumProc);
			return;
		}
		
		
		if(timebought != null) {
			timebought.Reset();
			timebought = null;
		}
		
		// 復元しましたなど文言表示
		ShowConfirmMenuForBought((int)typeBought, 
									GL_ITEM_USE_TYPE.CONSUMABLE, 
									GL_ITEM_TYPE.NONE);
		Global.pushLock     = false;
		
		switch (typeBought) {
			case GL_BOUGHT_TYPE.SUCCESS:
				// On success the list is refreshed so the restored items are shown as owned.
				itemShop.Update();
				break;
			case GL_BOUGHT_TYPE.FAILED:
				break;
		}
	}
	
	//--------------------------------------------------------------------
	// buying
	//--------------------------------------------------------------------
	void ShowConfirmMenuForBuying(int index) 
	{
		// Closes every other dialog before showing the overlay, so only the "buying" notice is
		// visible while waiting.
		CloseConfirmMenuForAll();
		flgShowConfirmForBuying = true;
	}
	
	void DispConfirmMenuForBuying()
	{
		if(flgShowConfirmForBuying == false) {
			confirmMenuBuying = null;
			return;
		}
		
		if(confirmMenuBuying == null) {
			//----
			float    confirmMenuBuyingWidth 		        = resList.Path_Buying_w * ratioWidth;
			float    confirmMenuBuyingHeight		        = resList.Path_Buying_h * ratioHeight;
			
			// The overlay has zero-sized buttons and no callback, so the user cannot dismiss it.
			// It goes away only when recvBoughtEvent, ShowConfirmMenuForBought or
			// CloseConfirmMenuForAll clears its flag.
			float    confirmMenuBtnBuyingWidth              = 0.0f* ratioWidth;
			float    confirmMenuBtnBuyingHeight             = 0.0f * ratioHeight;
			
			float    confirmMenuBuyingBtnXForOffset         = 0 * ratioWidth;
			float    confirmMenuBuyingBtnYForOffset         = (confirmMenuBuyingHeight);
			
			float    confirmMenuBuyingFrameX                = (Screen.width    - confirmMenuBuyingWidth)  / 2;
			float    confirmMenuBuyingFrameY                = (Screen.height   - confirmMenuBuyingHeight) / 2 - ((confirmMenuBtnBuyingHeight * 1) / 2);
			
			Rect  confirmMenuBuyingFrameRect		        = new Rect(confirmMenuBuyingFrameX, confirmMenuBuyingFrameY, confirmMenuBuyingWidth, confirmMenuBuyingHeight);
			
			
			Rect  confirmMenuBuyingBtnRect                  = new Rect(confirmMenuBuyingBtnXForOffset, confirmMenuBuyingBtnYForOffset,confirmMenuBtnBuyingWidth, confirmMenuBtnBuyingHeight);
			
			
			// The text is built as start + restore-or-buy word + end, chosen by enumProc at the
			// time the menu is built.
			string buyingText = resList.Message_Buying_Switch_Start;
			buyingText       += (enumProc == SHOP_PAYMENT_PROC.RESTORE) ? resList.Message_Buying_Switch_Restore : resList.Message_Buying_Switch_Buy;
			buyingText       += resList.Message_Buying_Switch_End;
			
			confirmMenuBuying = new ConfirmMenu(resList.Path_Buying, 
											    confirmMenuBuyingFrameRect,
											    confirmMenuBuyingBtnRect,
											    false,
											    buyingText,
											    null);

			confirmMenuBuying.scaleWidthForText  = ratioWidth;
			confirmMenuBuying.scaleHeightForText = ratioHeight;
			
			confirmMenuBuying.offsetPosForWidth  = ((confirmMenuBuyingWidth) - confirmMenuBtnBuyingWidth) / 2;
			confirmMenuBuying.offsetPosForHeight = -(confirmMenuBuyingHeight / 2) + ((confirmMenuBuyingHeight / 2) - confirmMenuBtnBuyingHeight) / 2;
			confirmMenuBuying.textOffsetPosition = new Vector2(0.0f,-(confirmMenuBuyingHeight / 11) + (12.0f * ratioHeight)); 	
		
		
		}
		
		if(confirmMenuBuying != null) {
			confirmMenuBuying.Disp();
		}
	}

	void SelectConfirmMenuForBuying(int index)
	{
		flgShowConfirmForBuying = false;
	}
	///
	void CloseConfirmMenuForAll() 
	{
		// Clears every dialog flag but not flgBoughtDisp, so a pending purchase stays locked even
		// when the dialogs are closed.
		flgShowConfirmForBuy        = false;
		flgShowConfirmForBuying     = false;
		flgShowConfirmForBought     = false;
		flgShowConfirmForNotSupport = false;
		flgShowConfirmForBack       = false;
		flgShowConfirmForRestore    = false;
	}
	
	void DispArrow() 
	{
		// Waits until the list and footer exist and, while ads are shown, the ad line too, because
		// the arrow position depends on them.
		if(itemShop == null || (Global.hideAds == false && adLine == null)
		   || itemShop == null || btnFooter == null) {
			return;
		}

		// 矢印サイズ
		float arrowWidth  = resList.Path_Arrow_BtnSel_w * ratioWidth;
		float arrowHeight = resList.Path_Arrow_BtnSel_h * ratioHeight;

		// 上下の座標
		float upY   = itemShop.rect.y + itemShop.rect.height;
		// The arrows sit below the list. Their lower bound is the ad line when ads are shown and
		// the footer's right button otherwise.
		float downY = (Global.hideAds == false && adLine != null) ? adLine.rect.y : btnFooter.btnRight.rect.y;


		// The arrow is centred vertically in that gap. Example: upY 500, downY 700 and arrow
		// height 60 give 100 + 500 - 30 = 570.
		float arrowY = ((downY - upY) / 2) + upY - arrowHeight / 2;

		// RIGHT
		if(btnArrowRight == null) {
			Texture arrowNormalTex = Resources.Load(resList.Path_Arrow_BtnSel_Next_Normal) as Texture;
			Texture arrowSelectTex = Resources.Load(resList.Path_Arrow_BtnSel_Next_Select) as Texture;

			// The right arrow's right edge is REQ_RESTORE_TIME scaled pixels in from the right
			// side of the screen; the left arrow below uses the same margin from the left.
			btnArrowRight = new CustomButton(new Rect(Screen.width - (REQ_RESTORE_TIME * ratioWidth) - arrowWidth, arrowY, arrowWidth, arrowHeight));

			btnArrowRight.SetRes(arrowNormalTex, arrowSelectTex, arrowSelectTex, arrowNormalTex);
			btnArrowRight.pushedCallBackFunc = RightArrowPushed;

			btnArrowRight.animeFinenessForAlpha = REQ_RESTORE_TIME;

			btnArrowRight.depth = 1100;
			btnArrowRight.alphaColor = (itemShop.selectPage < itemShop.Count - 1) ? 1.0f: 0.0f;
			btnArrowRight.animeFineness = 3f;
			btnArrowRight.alphaColor = 1f;
			btnArrowRight.alphaBlink = 0.008f;
		}

		if(btnArrowRight != null) {
			// While a later page exists the arrow blinks at full alpha. On the last page it fades
			// by 0.05 per frame, reaching 0 after 20 frames, and stops blinking.
			if(itemShop.selectPage < itemShop.Count - 1) {
				if(btnArrowRight.alphaBlink == 0.0f) {
					btnArrowRight.alphaBlink = 0.008f;
					btnArrowRight.alphaColor = 1.0f;
				}
			} else if(btnArrowRight.alphaColor > 0.0f){
				btnArrowRight.alphaColor -= 0.05f;
				if(btnArrowRight.alphaColor < 0.0f) {
					btnArrowRight.alphaColor = 0.0f;
				}
				btnArrowRight.alphaBlink = 0.0f;
			}
			// The arrow is locked during a list flick, while any dialog is open, while a purchase
			// is pending, or when the market is unsupported.
			btnArrowRight.selectLocked = itemShop.IsFlick || 
										 flgShowConfirmForBought || flgShowConfirmForBuy 
										 || flgShowConfirmForNotSupport|| flgShowConfirmForBack 
										 || flgShowConfirmForRestore || flgBoughtDisp 
										 || marketNotSupport || flgShowConfirmForBuying ? true : false;

			btnArrowRight.Disp();
		}
		
		// LEFT
		if(btnArrowLeft == null) {
			Texture arrowNormalTex = Resources.Load(resList.Path_Arrow_BtnSel_Back_Normal) as Texture;
			Texture arrowSelectTex = Resources.Load(resList.Path_Arrow_BtnSel_Back_Select) as Texture;

			btnArrowLeft = new CustomButton(new Rect(REQ_RESTORE_TIME * ratioWidth, arrowY, arrowWidth, arrowHeight));

			btnArrowLeft.SetRes(arrowNormalTex, arrowSelectTex, arrowSelectTex, arrowNormalTex);
			btnArrowLeft.pushedCallBackFunc = LeftArrowPushed;
			
			btnArrowLeft.depth = 1100;
			// The left arrow starts hidden because the shop usually opens on a page with no
			// earlier page to go back to.
			btnArrowLeft.alphaColor = 0;
			btnArrowLeft.alphaBlink = 0;
		}
		
		if(btnArrowLeft != null) {
			// This mirrors the right arrow, except that it fades by 0.01 per frame and so takes
			// 100 frames to vanish on the first page.
			if(itemShop.selectPage > 0) {
				if(btnArrowLeft.alphaBlink == 0.0f) {
					btnArrowLeft.alphaBlink = 0.008f;
					btnArrowLeft.alphaColor = 1.0f;
				}
			} else if(btnArrowLeft.alphaColor > 0.0f){
				btnArrowLeft.alphaColor -= 0.01f;
				if(btnArrowLeft.alphaColor < 0.0f) {
					btnArrowLeft.alphaColor = 0.0f;
				}
				
				btnArrowLeft.alphaBlink = 0.0f;
			}
			
			btnArrowLeft.selectLocked = itemShop.IsFlick || 
										flgShowConfirmForBought || flgShowConfirmForBuy 
										|| flgShowConfirmForNotSupport|| flgShowConfirmForBack 
										|| flgShowConfirmForRestore || flgBoughtDisp 
										|| marketNotSupport || flgShowConfirmForBuying ? true : false;
			
			btnArrowLeft.Disp();
		}
	}
	
	public void RightArrowPushed(int index) 
	{
		// Moves the list one page and plays the slide sound; the arrow's lock and fade are what
		// keep it from being used past the last page.
		itemShop.selectPage ++;

		AudioPlaySeForSlide(1);
	}

	public void LeftArrowPushed(int index) 
	{
		itemShop.selectPage --;

		AudioPlaySeForSlide(-1);
	}

	public void AudioPlaySeForSlide(int index) 
	{
		// The direction argument is not used; both arrows play the same slide sound.
		Global.SePlayOneShot(audio, audioSlide);
	}

	private void DispTenTenTen() 
	{

		// The left arrow must already exist, since the dots are placed from its rect; DispArrow
		// runs earlier in the same OnGUI pass.
		if(btnArrowLeft == null) {
			return;
		}

		if(itemShop.Count == 1) {
			return;
		}

		if(pageIndex == null) {
			// The dot strip is REQ_RESTORE_TIME scaled pixels wide per page, centred horizontally.
			// Example: 4 pages at ratio 1 gives 80 pixels starting 40 to the left of centre.
			float width  = REQ_RESTORE_TIME * ratioWidth * itemShop.Count;
			float height = 30.0f * ratioHeight;
			// The strip's bottom is aligned with the left arrow's bottom edge.
			float top    = btnArrowLeft.rect.y + btnArrowLeft.rect.height - height;

			pageIndex = new TenTenTen(new Rect((Screen.width / 2) - width / 2, top, width, height), itemShop.Count, SetPageSkip, 40f);
		}
		
		if(pageIndex != null) {
			// Kept in step with the list every frame, so arrow presses and flicks show up in the
			// dots.
			pageIndex.selectIndex = itemShop.selectPage;

			pageIndex.selectLocked = Global.showLoading || flgShowConfirmForBack 
									 || flgShowConfirmForBought || flgShowConfirmForBuy 
									 || flgShowConfirmForNotSupport|| flgShowConfirmForRestore 
									 || flgBoughtDisp || marketNotSupport || flgShowConfirmForBuying
									 ? true : false;
			
			pageIndex.Disp();
		}
	}
	
	void SetPageSkip(int index) 
	{
		// Called by the page-dot strip when a dot is tapped; it jumps straight to that page.
		itemShop.selectPage = index;
	}
}
