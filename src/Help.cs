/*
 * Runs the help screen. Each OnGUI call builds any missing piece on first use, then draws the
 * background, title, arrow buttons, footer back button, the card list of help pages, a page
 * indicator and, when asked for, a back-confirmation dialog, all between SpriteRender.Clear and
 * Render. cardList.selectIndex is the shared current page: the arrows and the indicator read it,
 * while the arrow callbacks, SetPageSkip and the list's own flicks change it.
 * flgShowConfirmForBack is the other shared state; the footer back button toggles it, and it locks
 * the arrows, list and indicator while the dialog is up. Draw order matters: the arrows need the
 * list and the indicator needs both arrows, so the first call builds the list but no arrows or
 * indicator, which appear from the second call on.
 */
using UnityEngine;
using System.Collections;

// ヘルプ
public class Help : CommonObject
{
	/// <summary>
	/// Phase angle in radians for the background pulse in DispBG; it runs from 0 and is reset to 0
	/// once it reaches 2π.
	/// </summary>
	private float valBgCnt = 0;
    /// <summary>
    /// Textures for the footer's right button, which is the back button bound to the BACK hard key.
    /// </summary>
    public Texture		texBtnRightNormal;
	public Texture		texBtnRightHighlight;
	public Texture		texBtnRightSelect;
	public Texture		texBtnRightDisable;

	public Texture		texBtnLeftNormal;
	public Texture		texBtnLeftHighlight;
	public Texture		texBtnLeftSelect;
	public Texture		texBtnLeftDisable;

	/// <summary>
	/// audioButtonPushed sounds on the first touch of the footer back button and of the dialog
	/// buttons; audioSlide sounds on every page change.
	/// </summary>
	public AudioClip	audioButtonPushed;
	public AudioClip	audioSlide;

	private FooterButtons	btnFooter;
	private AdLIne	adLine;

	private Sprite 			sprBG;
	private Sprite 			sprTitle;

	private CustomButton	btnArrowRight;
	private CustomButton	btnArrowLeft;

	private	HelpList		cardList;
	/// <summary>
	/// Overwritten with HelpInfo.Count when the list is built, before any entry is read.
	/// </summary>
	private	int				valItemMax = 11;
	
	/// <summary>
	/// Page indicator. It is built only after both arrow buttons exist, because its rectangle comes
	/// from theirs.
	/// </summary>
	private TenTenTen		pageIndex;

	private	ConfirmMenu		confirmMenuBack;
	/// <summary>
	/// While true, the dialog is drawn and the arrows, list and indicator are select-locked. When
	/// false, DispConfirmMenuForBack drops the dialog object, so each opening builds it again.
	/// </summary>
	private	bool			flgShowConfirmForBack = false;
	
	// ゲーム起動時コールバック
	private void Start()
	{
	}
	
	// フレーム毎更新コールバック
	void Update(){}
	
	// GUI描画コールバック
	private void OnGUI()
	{
		// Global setup is checked before this screen's own one-time setup in the same call.
		if (Global.IsInit(true)) {
			Global.SetupForInit();
		}
		if (IsInit(true)) {
			GC_Memory();
	        SetScreenRatioForShare();
			SetFontForShare();
		}
        // Every Disp call below falls between this Clear and the Render at the end of the method.
        SpriteRender.Clear();
			
		// 背景・タイトル
		DispBG();
		// DispArrow returns early until DispCards, further down, has built the list.
		DispTitle();

		// ボタン
		DispArrow();

       	// footerボタン
		DispFooterButtons();
		
	    // リスト
	    DispCards();
	    // Runs after DispArrow so that, from the second call on, both arrows exist for it to
	    // measure.
	    DispTenTenTen();
		
		// 確定メニュー
		DispConfirmMenuForBack();
		
        SpriteRender.Render();
	}
	

	// 背景・タイトルを表示
	private void DispBG()
	{
		// BG Sprite
		if (sprBG == null) {
	    	// The background is sized with the Rev ratio getters, unlike the cards, which use
	    	// GetWidthOfScreenRatio. It is centred: x = (Screen.width - w) / 2.
	    	float ratioWidth  = Global.GetWidthOfScreenRatioRev(true);
	    	float ratioHeight = Global.GetHeightOfScreenRatioRev(true);
		    float w    		  = ResList_Help.Path_Bg_w * ratioWidth;
		    float h    		  = ResList_Help.Path_Bg_h * ratioHeight;
		    sprBG = new Sprite( ResList_Help.Path_Bg );
		    sprBG.rect = new Rect ( (Screen.width  - w) / 2, (Screen.height - h) / 2, w, h);
		    sprBG.scaleMode = ScaleMode.StretchToFill;
		}
		
		// BG Sprite
		if (sprBG != null) {

			// アニメーション
			valBgCnt += Global.frameRateForAddCnt / (int)GL_DEF.BG_ANIME_SPEED;
			if(valBgCnt >= Mathf.PI * 2){
				valBgCnt = 0;
			}
		    // Only the width pulses. sin ranges over -1..1, so the factor stays between 1 + 0.5/5
		    // = 1.1 and 1 + 1.5/5 = 1.3. At phase 0 it is 1.2.
		    sprBG.scaleWidth = 1 + (1 + Mathf.Sin(valBgCnt) * 0.5f) / 5;

		    sprBG.Disp();
		}
	}
	
	
	// footerボタンを表示
	private void DispFooterButtons()
	{
		// Built once. The right button also answers the BACK hard key and plays the push sound on
		// first touch.
		if (btnFooter == null) {
			btnFooter = new FooterButtons();  
			btnFooter.SetRightButton(texBtnRightNormal, texBtnRightHighlight, texBtnRightSelect, texBtnRightDisable, string.Empty);
			btnFooter.btnRight.hardKeyType = GL_HARD_KEY_TYPE.BACK;
			btnFooter.btnRight.delegateFirstPushedFunc = FirstPushedForExitButton;
		}
		
		if (btnFooter != null) {
			// The back button cannot be selected while loading, or while the list offset is off
			// its snapped page position (IsFlick).
			btnFooter.selectLocked = Global.showLoading || (cardList != null && cardList.IsFlick) ? true : false;
			btnFooter.Disp();
			
			// 終了アクション
			// ※処理の性質上、下記のように呼ばないと右ボタンにフォーカスが当たらないので注意
			if( btnFooter.btnRight.IsAction(true) == true ) {
				// The call toggles the flag, so pressing back while the dialog is open closes it.
				ShowConfirmForBack();
			}
		}
	}

	// 広告表示
	private void DispAd()
	{
		if (adLine == null) {
			adLine = new AdLIne();
		}
		if (adLine != null) {
			adLine.Disp();
		}
	}
	

	// 最初のタッチが押されたとき(終了ボタン)
	private void FirstPushedForExitButton(int index)
	{
		// SE再生
		Global.SePlayOneShot(audio, audioButtonPushed);
	}
	
	
	// シーンが切り替わるときに呼ばれる通達
	private void SceneChangeNotification()
	{
	    Debug.Log( "## SceneChangeNotification. ##" );
		
	    // 広告のひとつ前のインデックスを保存しておく
	    if( adLine != null ) {
	    	// The ad index is saved only if an ad line was created.
	    	adLine.SaveCurrentIndex();
	    }
	}


	// 矢印ボタン表示
	private void DispArrow()
	{
		// Both arrows read cardList, so nothing is drawn or built until DispCards has created it.
		if( cardList == null ) {
			return;
		}
		
		
		// 右/左
		float maxWidth  = ResList_Help.Path_Arrow_BtnSel_w * ratioWidth;
		float maxheight = ResList_Help.Path_Arrow_BtnSel_h * ratioHeight;
		
		if (btnArrowRight == null) {
			Texture texNormalRight 		= Resources.Load(ResList_Help.Path_Arrow_BtnSel_Next_Normal) as Texture;
			Texture texPushedRight 		= Resources.Load(ResList_Help.Path_Arrow_BtnSel_Next_Select) as Texture;

			// The right arrow sits 20 scaled pixels from the right edge. Screen.height is an int,
			// so Screen.height / 2 / 3 uses integer division: a height of 1001 gives 500 / 3 =
			// 166, so y = 835.
			btnArrowRight = new CustomButton(new Rect(Screen.width - 20f * ratioWidth - maxWidth, Screen.height - Screen.height / 2 / 3, maxWidth, maxheight));
			btnArrowRight.SetRes(texNormalRight, texPushedRight, texPushedRight, texNormalRight);
			btnArrowRight.pushedCallBackFunc = RightArrowPushed;
			btnArrowRight.animeFinenessForAlpha = 20;
			btnArrowRight.depth = 1100;
	    	btnArrowRight.alphaColor = (cardList.selectIndex < cardList.Count - 1 ) ? 1f : 0f;
			btnArrowRight.alphaColor = 1f;
	    	btnArrowRight.alphaBlink = 0.008f;
		}
		
		if (btnArrowRight != null) {
	    	// A zero alphaBlink marks an arrow that has faded out. When a next page exists again,
	    	// blink and full alpha are restored. On the last page the alpha drops by 0.05 per
	    	// call, so fading from 1 takes 20 calls, and blink is zeroed.
	    	if (cardList.selectIndex < cardList.Count - 1) {
				if (btnArrowRight.alphaBlink == 0) {
	    			btnArrowRight.alphaBlink = 0.008f;
					btnArrowRight.alphaColor = 1f;
				}
	    	}
	    	else {
	    		if (btnArrowRight.alphaColor > 0) {
	    			btnArrowRight.alphaColor -= 0.05f;
	    			if (btnArrowRight.alphaColor < 0) {
	    				btnArrowRight.alphaColor = 0f;
	    			}
	    			btnArrowRight.alphaBlink = 0;
	    		}
	    	}
	    	
			// Arrows cannot be selected while the dialog is open or the list is off its snapped
			// offset.
			btnArrowRight.selectLocked = flgShowConfirmForBack || cardList.IsFlick ? true : false;
			btnArrowRight.Disp();
		}
		
		
		// The left arrow starts invisible, because the list opens at index 0. It mirrors the right
		// arrow, 20 scaled pixels from the left edge.
		if (btnArrowLeft == null) {
			Texture texNormalLeft 		= Resources.Load(ResList_Help.Path_Arrow_BtnSel_Back_Normal) as Texture;
			Texture texPushedLeft 		= Resources.Load(ResList_Help.Path_Arrow_BtnSel_Back_Select) as Texture;

			btnArrowLeft = new CustomButton(new Rect(20f * ratioWidth, Screen.height - Screen.height / 2 / 3, maxWidth, maxheight));
			btnArrowLeft.SetRes(texNormalLeft, texPushedLeft, texPushedLeft, texNormalLeft);
			btnArrowLeft.pushedCallBackFunc = LeftArrowPushed;
			btnArrowLeft.animeFinenessForAlpha = 20;
			btnArrowLeft.depth = 1100;
	    	btnArrowLeft.alphaColor   = 0f;
	    	btnArrowLeft.alphaBlink   = 0f;
		}
		
		if (btnArrowLeft != null) {
	    	// Same fade scheme as the right arrow, but the fade step is 0.01, so fading from 1
	    	// takes 100 calls.
	    	if (cardList.selectIndex > 0) {
				if (btnArrowLeft.alphaBlink == 0) {
	    			btnArrowLeft.alphaBlink = 0.008f;
					btnArrowLeft.alphaColor = 1f;
				}
	    	}
	    	else {
	    		if (btnArrowLeft.alphaColor > 0) {
	    			btnArrowLeft.alphaColor -= 0.01f;
	    			if (btnArrowLeft.alphaColor < 0) {
	    				btnArrowLeft.alphaColor = 0f;
	    			}
	    			btnArrowLeft.alphaBlink = 0;
	    		}
	    	}
	    	
			btnArrowLeft.selectLocked = flgShowConfirmForBack || cardList.IsFlick ? true : false;
			btnArrowLeft.Disp();
		}
	}
	
	// 右ボタンが押されたとき
	public void RightArrowPushed(int index)
	{
		// The selectIndex setter clamps to the last card and snaps the list offset to the new
		// page.
		cardList.selectIndex++;
		AudioPlaySeForSlide(1);
	}
	
	// 左ボタンが押されたとき
	public void LeftArrowPushed(int index)
	{
		cardList.selectIndex--;
		AudioPlaySeForSlide(-1);
	}
	
	// リストをめくるときに呼ばれる
	public void AudioPlaySeForSlide(int index)
	{
		// The direction argument is ignored. Arrow pushes and the list's flick page changes play
		// the same slide sound.
		Global.SePlayOneShot(audio, audioSlide);
	}
	
	// カードを表示
	private bool DispCards()
	{
		if (cardList == null) {
	    	// Base card size is 480×530. space is the distance between neighbouring cards' x
	    	// positions: 620 at ratio 1.
	    	float ratioWidth  = Global.GetWidthOfScreenRatio(true);
	    	float ratioHeight = Global.GetHeightOfScreenRatio(true);
		    float width   	  = 480 * ratioWidth;
		    float height  	  = 530 * ratioHeight;
		    float space   	  = 140 * ratioWidth + width;
		    float posy		  = -130 * ratioHeight;			    
			
			// x is the screen centre, about which HelpList centres the row. y is the centre moved
			// by (-130 + 56) scaled: at ratio 1 with a height of 960 that is 480 - 74 = 406.
			cardList = new HelpList(new Rect(Screen.width / 2, Screen.height / 2 + posy + 56 * ratioHeight, width, height), space);
			cardList.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
	    	cardList.animeFineness = 10f;
	    	cardList.animeFinenessForAlpha = 20f;
	    	cardList.animeFinenessForScale = 40f;
	    	cardList.delegatePageChangeFunc = AudioPlaySeForSlide;
	    	cardList.animeEarlyFinishForAlpha = 10;
	    	
	    	// HelpInfo ids run from 1 to Count. A null entry is skipped, so the list can hold
	    	// fewer cards than HelpInfo.Count, and card indices stay contiguous.
	    	valItemMax = HelpInfo.Count;
			for (int i = 1; i <= valItemMax; i++) {
				Hashtable info = HelpInfo.GetHelpInfo(i);
				if (info != null) {
					string resNameMain  = info["resNameMain"] as string;
					string resNameTitle = info["resNameTitle"] as string;
					string message  	= info["message"] as string;
					string sizeMainW  	= info["sizeMainW"] as string;
					string sizeMainH  	= info["sizeMainH"] as string;
					string sizeTitleW  	= info["sizeTitleW"] as string;
					string sizeTitleH  	= info["sizeTitleH"] as string;
				    // Sizes are stored as strings, and float.Parse throws on null or non-numeric
				    // text. Every size is scaled to 88%: "400" at ratio 1 gives 352.
				    float mw   	  = float.Parse(sizeMainW) * ratioWidth * 0.88f;
				    float mh  	  = float.Parse(sizeMainH) * ratioHeight * 0.88f;
				    float tw   	  = float.Parse(sizeTitleW) * ratioWidth * 0.88f;
				    float th  	  = float.Parse(sizeTitleH) * ratioHeight * 0.88f;
				    
				    // 各カードを追加
					cardList.AddCard( resNameMain, new Rect(0, 0, mw, mh), resNameTitle, new Rect(0, 0, tw, th), message);
				}
			}
			
			// The building call draws once and returns true. Later calls take the branch below and
			// return false.
			cardList.Disp();
			
			return true;
		}
		if (cardList != null) {
	       	// ロール中
			cardList.selectLocked = btnFooter.IsPush() || btnArrowLeft.IsPush() || btnArrowRight.IsPush() || flgShowConfirmForBack ? true : false;
			cardList.Disp();
		}
		
		return false;
	}
    	

	// タイトル表示
	private void DispTitle()
	{
		if (sprTitle == null) {
		    // The title is centred horizontally, 35 scaled pixels from the top.
		    float w    = ResList_Help.Path_Title_w * ratioWidth;
		    float h    = ResList_Help.Path_Title_h * ratioHeight;
		    float posy = 35f * ratioHeight; 
		    sprTitle = new Sprite( ResList_Help.Path_Title );
		    sprTitle.rect   = new Rect ( (Screen.width  - w) / 2, posy, w, h);
		    sprTitle.scaleMode = ScaleMode.StretchToFill;
		}
		if (sprTitle != null) {
		    sprTitle.Disp();
		}
	}
    	
	
	// ページ移動表示
	private void DispTenTenTen()
	{
		// The indicator's rectangle is taken from both arrow rectangles, so it waits for them.
		if( btnArrowRight == null || btnArrowLeft == null ) {
			return;
		}
		
		if( pageIndex == null ) {
			// Width is 20 scaled pixels per card. Both arrows share y and height, so the strip
			// runs from 10 scaled pixels above their bottom edge down to that edge: 10 pixels tall
			// at ratio 1.
			float width   = 20f * ratioWidth * cardList.Count;
			float posy    = btnArrowLeft.rect.y + btnArrowLeft.rect.height - 10f * ratioHeight;
			float endposy = btnArrowRight.rect.y + btnArrowRight.rect.height;
			float height  = endposy - posy;
			pageIndex = new TenTenTen( new Rect(Screen.width / 2 - width / 2, posy ,width, height), cardList.Count, SetPageSkip, 40);
		}
		
		if( pageIndex != null ) {
			// The indicator mirrors the list index on every call. Its own choices come back only
			// through SetPageSkip.
			pageIndex.selectIndex = cardList.selectIndex;
			pageIndex.selectLocked = (Global.showLoading || flgShowConfirmForBack ? true : false);
			pageIndex.Disp();
		}
	}
	

	// ページを指定ページに飛ばす
	private void	SetPageSkip( int index )
	{
		// The list's setter clamps the index and snaps the offset.
		cardList.selectIndex = index;
	}



	// 終了確認表示を行う(フラグを反転させる)
	private void ShowConfirmForBack( )
	{
		// Unlocks an existing dialog so that it accepts input again.
		flgShowConfirmForBack = flgShowConfirmForBack ? false : true;
		if( confirmMenuBack != null ) {
			confirmMenuBack.selectLocked = false;
		}
	}
	
	// 終了確認を表示
	private void	DispConfirmMenuForBack( )
	{
		if( flgShowConfirmForBack == false ) {
			// Dropping the object means the next opening rebuilds it, with the message for the
			// current sceneTypeOfBack.
			confirmMenuBack = null;
			return;
		}
		if( confirmMenuBack == null ) {
			float width           = ResList_Help.Path_Back_w * ratioWidth;
			float height          = ResList_Help.Path_Back_h * ratioHeight;
			float widthOfButton   = ResList_Help.Message_SelBtn_Select_w * ratioWidth;
			float heightOfButton  = ResList_Help.Message_SelBtn_Select_h * ratioHeight;
			float offsetPosWidth  = 0f * ratioWidth;
			// The button rectangle starts at the dialog's full height. The offsets set below shift
			// it from there.
			float offsetPosHeight = height;
			
			
			float x = (Screen.width  - width ) / 2;
			float y = (Screen.height - height) / 2 - heightOfButton * (1f / 2); // 若干画像が不自然な位置にあるので、微調整
			Rect rect        = new Rect( x, y, width, height);
			Rect rectButton  = new Rect( offsetPosWidth, offsetPosHeight, widthOfButton, heightOfButton);
			
			// 終了メッセージ
			string textMessage = null;
			// The message depends on the scene that back returns to.
			switch( Global.sceneTypeOfBack ) {
			case GL_SCENE_TYPE.TITLE: // タイトル
				textMessage = ResList_Help.Message_Back_Title;
				break;
			case GL_SCENE_TYPE.MAIN_GAME:		// マイルーム
				textMessage = ResList_Help.Message_Back_Game;
				break;
			default:
				textMessage = ResList_Help.Message_Back_Def;
				break;
			}
			
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0, 0, 0, 1);
			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;
			if( Global.fontForMessage != null ) {
				style.font = Global.fontForMessage;
			} else {
				// Without a message font, the text falls back to a 12-point size.
				style.fontSize = 12;
			}

			
			confirmMenuBack = new ConfirmMenu( ResList_Help.Path_Back, rect, rectButton, true, textMessage, style);
			confirmMenuBack.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuBack.pushedCallBackFunc = SelectConfirmForBack;
			confirmMenuBack.scaleWidthForText  = ratioWidth;
			confirmMenuBack.scaleHeightForText = ratioHeight;
			// Button 0 is added at offset 0 and button 1 at twice this value. For a width of 400
			// and a button width of 120: (200 - 120) / 2 = 40, so 0 and 80.
			confirmMenuBack.offsetPosForWidth  = (width / 2 - widthOfButton) / 2;
			// For a height of 200 and a button height of 60: -100 + 70 / 2 = -65.
			confirmMenuBack.offsetPosForHeight  = -(height / 2) + (height / 2 - heightOfButton) / 2 ;
			confirmMenuBack.textOffsetPosition = new Vector2(0, - (height / 4) + 5 * ratioHeight);
			string btnNormal	= ResList_Help.Message_SelBtn_Normal;
			string btnSelect	= ResList_Help.Message_SelBtn_Select;
			// Button 0 is the OK (go back) choice and button 1 is Cancel, matching the index test
			// in SelectConfirmForBack.
			confirmMenuBack.AddButton(0, btnNormal, btnSelect, btnSelect, btnNormal, new Vector2(0, 0), ResList_Help.Message_Back_Ok, null);
			confirmMenuBack.AddButton(1, btnNormal, btnSelect, btnSelect, btnNormal, new Vector2(confirmMenuBack.offsetPosForWidth * 2, 0), ResList_Help.Message_Back_Cancel, null);
		}
		if( confirmMenuBack != null ) {
			confirmMenuBack.Disp();
		}
	}

	// 終了確認を押したとき
	private void SelectConfirmForBack( int index )
	{
		// The dialog is locked as soon as a choice is made, so no second choice can be taken.
		confirmMenuBack.selectLocked = true;
		
		if( index == 0 ) {// 戻る
			// showLoading also locks the footer button and the indicator while the fade to the
			// previous scene runs.
			Global.showLoading = true;
			string sceneName = Global.GetSceneName(Global.sceneTypeOfBack);
			NextScreen(sceneName, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		} else {// 戻らない
			// Closing only clears the flag. The next DispConfirmMenuForBack discards the dialog.
			flgShowConfirmForBack = false;
		}
	}
	
}
