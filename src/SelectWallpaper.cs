/*
 * Runs a wallpaper-selection screen. It lays out a paged grid of cards built from the game balance
 * table and the saved card data. The player pages with the arrows, with flicks or with a page
 * indicator. On confirmation it saves the chosen card's image to the device through a static Java
 * helper class. All drawing happens in OnGUI, which builds each widget the first time it is needed
 * and then calls every Disp step in a fixed order between SpriteRender.Clear and
 * SpriteRender.Render. Widget callbacks flip the flgShowConfirm booleans, and the save runs as a
 * chain of them: card picked, change dialog, saving dialog, a short coroutine delay, the native
 * save, then a saved or not-saved dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectWallpaper : CommonObject
{
    /// <summary> タイトル遷移OKボタン用テクスチャ </summary>
    public Texture texBtnRightNormal;
    /// <summary> タイトル遷移OKボタン用テクスチャ </summary>
    public Texture texBtnRightHighlight;
    /// <summary> タイトル遷移OKボタン用テクスチャ </summary>
    public Texture texBtnRightSelect;
    /// <summary> タイトル遷移OKボタン用テクスチャ </summary>
    public Texture texBtnRightDisable;
    /// <summary> タイトル遷移NGボタン用テクスチャ </summary>
    public Texture texBtnLeftNormal;
    /// <summary> タイトル遷移NGボタン用テクスチャ </summary>
    public Texture texBtnLeftHighlight;
    /// <summary> タイトル遷移NGボタン用テクスチャ </summary>
    public Texture texBtnLeftSelect;
    /// <summary> タイトル遷移NGボタン用テクスチャ </summary>
    public Texture texBtnLeftDisable;

    /// <summary> ボタンが押された状態になった時の音効果。 </summary>
    public AudioClip audioButtonPushed;
    /// <summary> スライド音効果。 </summary>
    public AudioClip audioSlide;
    /// <summary> 選択音効果。 </summary>
    public AudioClip audioSeleted;

    /// <summary>
    /// Footer with a left button that toggles the exit dialog and a right button, bound to the BACK
    /// hard key type, that toggles the back-to-title dialog; built on the first pass of
    /// DispFooterButtons.
    /// </summary>
    private FooterButtons btnFooter;

    /// <summary>
    /// Created by DispAd on its first call; when ads are shown, its rect top is the lower bound
    /// used to place the page indicator.
    /// </summary>
    private AdLIne adLine;
    /// <summary>
    /// Page arrows, built one pass after the card list exists and reset to null whenever cardList
    /// is null.
    /// </summary>
    private CustomButton btnArrowRight;
    private CustomButton btnArrowLeft;

    /// <summary>
    /// Title sprite, centered in the band above the card list.
    /// </summary>
    private Sprite sprTitle;
    /// <summary>
    /// Arrow bobbing phase in radians, advanced in Update and wrapped back to 0 at 2π.
    /// </summary>
    private float valArrowAnimeCnt;

    /// <summary> カードリスト </summary>
    private CardList cardList;
    /// <summary> 確認メニュー </summary>
    private ConfirmMenu confirmMenuChange;
    /// <summary> 確認メニュー </summary>
    private ConfirmMenu confirmMenuExit;
    /// <summary> 保存中確認メニュー。 </summary>
    private ConfirmMenu confirmMenuSaving;
    /// <summary> 保存エラーメッセージメニュー。 </summary>
    private ConfirmMenu confirmMenuNotSaved;

    /// <summary> カードが変更される時の確認ダイアログを表示しているかどうかを表すフラグ </summary>
    private bool flgShowConfirmForSelectChange;
    /// <summary> 終了確認ダイアログを表示しているかどうかを表すフラグ </summary>
    private bool flgShowConfirmForExit;
    /// <summary> 現在選択したカード情報 </summary>
    private CharacterCard cardCurrent;

    /// <summary>
    /// Background sprite, built on the first DispBG call; its width scale pulses with valBgCnt.
    /// </summary>
    private Sprite sprBG;
    /// <summary> 確認メニュー </summary>
    private ConfirmMenu confirmMenuBack;
    /// <summary> 確認メニュー </summary>
    private ConfirmMenu confirmMenuSaved;

    /// <summary> 保存が完了時の確認ダイアログを表示しているかどうかを表すフラグ。 </summary>
    private bool flgShowConfirmForSaved;
    /// <summary> 戻る確認ダイアログを表示しているかどうかを表すフラグ </summary>
    private bool flgShowConfirmForBack;
    /// <summary> 保存時の確認ダイアログを表示しているかどうかを表すフラグ。 </summary>
    private bool flgShowConfirmForSaving;
    /// <summary> 保存不可ダイアログを表示しているかどうかを表すフラグ。 </summary>
    private bool flgShowConfirmForNotSaved;

    /// <summary> 壁紙を保存するかどうかのフラグ </summary>
    private bool flgSaveWallpaper;
    /// <summary>
    /// Background pulse phase in radians, advanced in DispBG and wrapped back to 0 at 2π.
    /// </summary>
    private float valBgCnt;

    /// <summary> ページインデックス </summary>
    private TenTenTen pageIndex;

    /// <summary> AndroidJavaクラス </summary>
    private AndroidJavaClass curClass;

    /// <summary> アクティビティ </summary>
    private AndroidJavaObject curActivity;

    /// <summary> ユーティリティクラス </summary>
    private AndroidJavaClass Util;

    /// <summary> バナー表示判定ステータス </summary>
	private enum SHOW_BANNER_STATUS
	{
		/// <summary> 判定中。 </summary>
		IN_CHECK,
		/// <summary> 問題なし。 </summary>
		NO_ERROR,
		/// <summary> エラー。 </summary>
		ERROR,
	}
	/// <summary> 現在のバナー表示判定ステータス </summary>
	private SHOW_BANNER_STATUS showBannerStatus = SHOW_BANNER_STATUS.IN_CHECK;
	
	/// <summary> バナー表示用の経過時間 </summary>
	private float passedTimeForBanner = 0.0f;
	
	/// <summary> バナーを次に表示する時刻(今の実装では表示可能状態を維持します、厳密には間隔と表示時間の課題が残っています) </summary>
	float _bannerNextUpdateTime = 0.0f;
	/// <summary> バナーが表示可能かどうかをチェックする間隔 </summary>
	float _bannerCheckInterval  = 5.0f;
	/// <summary> バナーを表示し続けさせる時間 </summary>
	float _bannerUpdateInterval = 2000000000.0f;
	
	/// <summary>
	/// Shows the ad banner when the screen starts; SceneChangeNotification hides it again.
	/// </summary>
	private void Start()
    {
		AdBannerObserver.ShowBanner();
    }

    /// <summary> 更新処理 </summary>
    void Update()
    {
        // The arrow phase advances here, once per frame, and not in OnGUI, which Unity can call
        // several times per frame for different GUI events.
        CalcArrow();
    }

    /// <summary>
    /// Each pass queues a fresh set of sprites: every Disp step runs between SpriteRender.Clear and
    /// SpriteRender.Render.
    /// </summary>
    private void OnGUI()
    {
        // Global setup runs only while Global reports that it still needs initialising.
        if (Global.IsInit())
        {
			Global.SetupForInit();
        }
 
        if (IsInit())
        {
			// Per-screen setup runs only while IsInit() reports the first pass: memory cleanup,
			// then the shared screen ratios and fonts.
			GC_Memory();
        
        	//描画に必要な情報に関する値を再計算する
			SetScreenRatioForShare();
			SetFontForShare();
        }
        
        SpriteRender.Clear();
		
        DispBG();

        // Order matters. DispArrow runs before DispCards, so on the very first pass the arrows see
        // a null card list and are built on the next pass. DispTenTenTen waits until the footer
        // exists (and the ad line too, with ads shown). DispTitle follows DispCards so it can take
        // its position from the list's rect in the same pass.
        DispArrow();
        DispAd();
        DispTenTenTen();
        DispFooterButtons();
        DispCards();
        DispTitle();

        // Dialogs are drawn after the widgets, so flags set by the footer checks in
        // DispFooterButtons take effect in the same pass.
        DispConfirmMenuForChange();
        DispConfirmMenuForExit();
        DispConfirmMenuForBack();
        DispConfirmMenuForDispSaving();
        DispConfirmMenuForDispNotSaved();
        DispConfirmMenuForDispSaved();

        SpriteRender.Render();
    }


    //背景表示
    private void DispBG()
    {
        // Built on the first call: the base background size is scaled by the reversed screen
        // ratios and centered on screen.
        if (sprBG == null)
        {
            float wRatio = Global.GetWidthOfScreenRatioRev(true);
            float hRatio = Global.GetHeightOfScreenRatioRev(true);

            float width = ResList_SelWall.Path_Bg_w * wRatio;
            float height = ResList_SelWall.Path_Bg_h * hRatio;

            sprBG = new Sprite(ResList_SelWall.Path_Bg);
            sprBG.rect = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);

            sprBG.scaleMode = ScaleMode.StretchToFill;
        }
        if (sprBG != null)
        {
            // The phase step is the global per-frame increment divided by the BG_ANIME_SPEED
            // constant cast to int.
            valBgCnt += Global.frameRateForAddCnt / (int)GL_DEF.BG_ANIME_SPEED;
            if (valBgCnt >= Mathf.PI * 2.0f)
            {
                // Wraps back to exactly 0 and not to valBgCnt minus 2π, so any overshoot past 2π
                // is dropped.
                valBgCnt = 0.0f;
            }

            // Width scale = 1 + (1 + sin × 0.5) / 5. It stays between 1.1 (sin = -1) and 1.3 (sin
            // = 1), and is 1.2 at phase 0.
            sprBG.scaleWidth = (1.0f + ((1.0f + (Mathf.Sin(valBgCnt) * 0.5f))) / 5.0f);
            sprBG.Disp();
        }
    }

    /// <summary>
    /// Draws the dialog that opens after a card is tapped. While its flag is false the menu is
    /// dropped, so the next opening rebuilds it from scratch with the current ratios.
    /// </summary>
    private void DispConfirmMenuForChange()
    {
        if (flgShowConfirmForSelectChange == false)
        {
            confirmMenuChange = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuChange == null)
        {
            // 背景
            float width = ResList_SelWall.Path_SaveSel_w * ratioWidth;
            float height = ResList_SelWall.Path_SaveSel_h * ratioHeight;

            float widthSelect = ResList_SelWall.Path_SaveSel_SelBtn_w * ratioWidth;
            float heightSelect = ResList_SelWall.Path_SaveSel_SelBtn_h * ratioHeight;

            float widthMes = 0.0f;
            float heightMes = height;

            float offsetMesX = 0.0f;
            float offsetMesY = 0.0f;

            // The area sits at the origin. The final screen position comes from offsetPosX and
            // offsetPosY, which are set after the buttons are added because they need the menu's
            // bounding box.
            Rect area = new Rect(offsetMesX, offsetMesY, width, height);

            // メッセージ
            Rect areaMes = new Rect(widthMes, heightMes, widthSelect, heightSelect);

            // メッセージ描画領域
            GUIStyle styleMes = new GUIStyle();
            GUIStyleState stateMes = new GUIStyleState();
            stateMes.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            styleMes.normal = stateMes;
            styleMes.alignment = TextAnchor.MiddleCenter;
            // Text is black and centered; with no message font loaded, it falls back to a font
            // size of 12.
            if (Global.fontForMessage != null)
            {
                styleMes.font = Global.fontForMessage;
            }
            else
            {
                styleMes.fontSize = 12;
            }

            confirmMenuChange = new ConfirmMenu(ResList_SelWall.Path_SaveSel, area, areaMes
                                              , true
                                              , ResList_SelWall.Message_SaveSel, styleMes);
            // A first press of either button plays the button sound; the choice itself is handled
            // by SelectButtonForChangeConfirm.
            confirmMenuChange.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuChange.pushedCallBackFunc = SelectButtonForChangeConfirm;
            confirmMenuChange.scaleWidthForText = ratioWidth;
            confirmMenuChange.scaleHeightForText = ratioHeight;
            // offsetPosForWidth is half the spare room in half the dialog. Width 400 and
            // widthSelect 150 give (200 - 150) / 2 = 25, and the Cancel button gets twice that,
            // 50, as its extra X offset.
            confirmMenuChange.offsetPosForWidth = (width / 2 - widthSelect) / 2;
            // With height 200 and heightSelect 60: -100 + (100 - 60) / 2 = -80.
            confirmMenuChange.offsetPosForHeight = -(height / 2) + (height / 2 - heightSelect) / 2;
            confirmMenuChange.textOffsetPosition = new Vector2(0.0f, -(height / 4) + 5 * ratioHeight);

            string normal = ResList_SelWall.Path_SaveSel_SelBtn_Normal;
            string select = ResList_SelWall.Path_SaveSel_SelBtn_Select;
            // Button 0 is OK and button 1 is Cancel; SelectButtonForChangeConfirm tells them apart
            // by these indices.
            confirmMenuChange.AddButton(0, normal, select, select, normal, new Vector2(0.0f, 0.0f), ResList_SelWall.Message_SaveSel_Ok);
            confirmMenuChange.AddButton(1, normal, select, select, normal, new Vector2(confirmMenuChange.offsetPosForWidth * 2, 0.0f), ResList_SelWall.Message_SaveSel_Cancel);
            confirmMenuChange.offsetPosX = (Screen.width - confirmMenuChange.boundingBoxWidth) / 2;
            // Centered horizontally; the vertical spare space is divided by 1.2, which puts the
            // dialog below center. A spare height of 600 gives y = 500.
            confirmMenuChange.offsetPosY = (Screen.height - confirmMenuChange.boundingBoxHeight) / 1.2f;
        }
        if (confirmMenuChange != null)
        {
            confirmMenuChange.Disp();
        }
    }

    /// <summary>
    /// Builds the card list on its first call and returns true only then. On later calls it updates
    /// the lock state, draws the list and returns false.
    /// </summary>
    private bool DispCards()
    {
        if (cardList == null)
        {
            // Cards are sized from the plain screen ratios, shrunk to 95% and then enlarged by
            // 1.25. The base size is 304 × 432, so at ratio 1 a card is about 361 wide and 513
            // tall.
            float wRatio = Global.GetWidthOfScreenRatio(true) * 0.95f;
            float hRatio = Global.GetHeightOfScreenRatio(true) * 0.95f;

            float wCardWidth = 304 * wRatio * 1.25f;
            float wCardHeight = 432 * hRatio * 1.25f;

            float wOfs = 170 * wRatio + wCardWidth;
            // Moves the list up by 20 scaled pixels when ads are hidden and by 70 when they are
            // shown; DispArrow applies the same -20 / -70 shift.
            float hOfs = Global.hideAds ? -20 * hRatio : - 70 * hRatio;

             cardList = new CardList(new Rect(Screen.width / 2, Screen.height / 2 + hOfs + 56 * hRatio, wCardWidth, wCardHeight), wOfs);
            // Nine cards per page (3 × 3). The page counts in DispArrow and DispTenTenTen divide
            // Count by these two values.
            cardList.clusterWidth = 3;
            cardList.clusterHeight = 3;
            cardList.pushedCallBackFunc = SelectCard;
            cardList.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
            cardList.delegatePageChangeFunc = AudioPlaySeForSlide;

            AddCard();
            // selectIndex is a page index here: the arrows change it by one and the page indicator
            // writes it directly.
            cardList.selectIndex = 0;

            cardList.animeFineness = 10.0f;
            cardList.animeFinenessForAlpha = 15.0f;
            cardList.animeFinenessForScale = 35.0f;

            cardList.fastAnimationInExecute = true;

            return true;
        }

        if (cardList != null)
        {
            // Card taps are blocked while any footer or arrow button is held or any dialog flag is
            // up, so no second card can be picked over an open dialog.
            cardList.selectLocked = (btnFooter.IsPush() || btnArrowLeft.IsPush() || btnArrowRight.IsPush()
                                   || flgShowConfirmForSelectChange || flgShowConfirmForExit
                                   || flgShowConfirmForBack || flgShowConfirmForSaved || flgShowConfirmForNotSaved || flgShowConfirmForSaving) ? true : false;
            cardList.Disp();
        }

        return false;
    }

    /// <summary>
    /// Adds one card per row of the game balance table, pairing each stage with its saved card
    /// record, or with a placeholder when none exists.
    /// </summary>
    private void AddCard()
    {
        ArrayList root = GameBalance.GetOriginalTable(Global.gameBalanceNewVersion);
        foreach (Hashtable table in root)
        {
            string stage = table["stage"] as string;
            // The stage text splits into its last two digits (stage) and the text before them
            // (group). "112" gives stage 12 and group 1. Text of two characters or fewer, such as
            // "07", gives stage 7 and group 0. int.Parse throws FormatException on non-numeric
            // text.
            string stageS = (stage.Length > 2) ? stage.Substring(stage.Length - 2, 2) : stage;
            string stageG = (stage.Length > 2) ? stage.Substring(stage.Length - 3, stage.Length - 2) : "0";

            int iStage = int.Parse(stageS);
            int iStageG = int.Parse(stageG);
            string saveNew = "0";
            string resName = null, resNameEx = null;

            // Group 0 stages above 25 are left out of the list.
            if (iStage > 25 && iStageG == 0)
            {
                continue;
            }

            Hashtable saveCard = SaveManager.GetCardForCardSelect(iStage, iStageG);
            if (saveCard != null)
            {
                // With no saved record, saveNew stays "0" and both resource names stay null.
                saveNew = saveCard["new"] as string;
                resName = saveCard["resName"] as string;
                resNameEx = saveCard["resNameEx"] as string;
            }

            if (resName != null)
            {
                // レア度などの表示の変更に際して古いリソース名があるかを確認し新しいリソース名に置き換える。
                resName = Global.ConvOldResNameToNowResName(resName);
            }
            
            string res = null, resEx = null;
            // show marks the card as new when the saved "new" value is nonzero; none marks a
            // placeholder drawn with Path_Card_None.
            bool show = int.Parse(saveNew) == 0 ? false : true;
            bool none = false;
            if (resName == null)
            {
                res = ResList_SelWall.Path_Card_None;
                none = true;
            }
            else
            {
                res = resName;
                none = false;
            }

            resEx = resNameEx;
            // resEx keeps the raw saved resNameEx, which is later the name SaveImage parses; the
            // remaining flags and zeros are the same for every card.
            cardList.AddCard(res, resEx, none, show, false, false, false, 0.0f, iStage, iStageG, 0, 0, 0, 0, 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Drops the title while there is no card list, since the title's position comes from the
    /// list's rect.
    /// </summary>
    private void DispTitle()
    {
        if (cardList == null)
        {
            sprTitle = null;
            return;
        }

        if (sprTitle == null)
        {
            float width = ResList_SelWall.Path_Title_w * ratioWidth;
            float height = ResList_SelWall.Path_Title_h * ratioHeight;

            sprTitle = new Sprite(ResList_SelWall.Path_Title);
            // Centered horizontally. Vertically it sits in the middle of the gap between the
            // screen top and the list's top edge (rect.y minus half the bounding height). A top
            // edge at 300 and a height of 100 give y = (300 - 100) / 2 = 100, leaving 100 above
            // and below.
            sprTitle.rect = new Rect((Screen.width - width) / 2, ((cardList.rect.y - cardList.boundingBoxHeight / 2) - height) / 2, width, height);
            sprTitle.scaleMode = ScaleMode.StretchToFill;
        }
        if (sprTitle != null)
        {
            sprTitle.Disp();
        }
    }

    private void DispFooterButtons()
    {
        if (btnFooter == null)
        {
            btnFooter = new FooterButtons();
            // Both buttons get empty labels, and every first press plays the button sound through
            // FirstPushedForExitButton.
            btnFooter.SetRightButton(texBtnRightNormal, texBtnRightHighlight, texBtnRightSelect, texBtnRightDisable, string.Empty);
            btnFooter.btnRight.hardKeyType = GL_HARD_KEY_TYPE.BACK;
            btnFooter.btnRight.delegateFirstPushedFunc = FirstPushedForExitButton;
            btnFooter.SetLeftButton(texBtnLeftNormal, texBtnLeftHighlight, texBtnLeftSelect, texBtnLeftDisable, string.Empty);
            btnFooter.btnLeft.delegateFirstPushedFunc = FirstPushedForExitButton;
        }
        if (btnFooter != null)
        {
            // The footer is locked while saving and once Global.showLoading is set by the back
            // dialog's OK.
            btnFooter.selectLocked = (flgShowConfirmForSaving || Global.showLoading) ? true : false;
            btnFooter.Disp();

            if (btnFooter.btnLeft.IsAction())
            {
                // The left button toggles the exit dialog, closes the back, change, saved and
                // not-saved dialogs, and deselects the current card. The saving dialog is left as
                // it is.
                flgShowConfirmForExit = flgShowConfirmForExit ? false : true;
                flgShowConfirmForBack = false;
                flgShowConfirmForSelectChange = false;

                flgShowConfirmForNotSaved = false;
                flgShowConfirmForSaved = false;

                ResetFromSelectCard();
            }
            // The right button closes the other dialogs and then toggles the back dialog through
            // ShowConfirmForBack, so a second press closes it again.
            if (btnFooter.btnRight.IsAction())
            {
                flgShowConfirmForExit = false;
                flgShowConfirmForSelectChange = false;

                flgShowConfirmForNotSaved = false;
                flgShowConfirmForSaved = false;

                ResetFromSelectCard();

                ShowConfirmForBack();
            }
        }
    }

    //矢印演出用
    private void CalcArrow()
    {
        // Adds 10 radians per second, so one full bob takes 2π / 10 ≈ 0.63 s.
        valArrowAnimeCnt += Time.deltaTime / 0.1f;
        if (valArrowAnimeCnt >= Mathf.PI * 2.0f)
        {
            valArrowAnimeCnt = 0.0f;
        }
    }
    private void DispArrow()
    {
        if (cardList == null)
        {
            btnArrowRight = null;
            btnArrowLeft = null;

            return;
        }

        // ofsY repeats the card list's ad-dependent vertical shift.
        float width = ResList_SelWall.Path_Arrow_BtnSel_w * ratioWidth;
        float height = ResList_SelWall.Path_Arrow_BtnSel_h * ratioHeight;
        float ofsY = Global.hideAds ? -20 * ratioHeight : - 70 * ratioHeight;

        if (btnArrowRight == null)
        {
            Texture normal = Resources.Load(ResList_SelWall.Path_Arrow_BtnSel_Normal) as Texture;
            Texture select = Resources.Load(ResList_SelWall.Path_Arrow_BtnSel_Select) as Texture;

            // The right arrow's left edge is 230 scaled pixels right of center. The left arrow
            // mirrors it, with its right edge 230 left of center, and is rotated 180°.
            btnArrowRight = new CustomButton(new Rect(Screen.width / 2 + 230 * ratioWidth, Screen.height / 2 + ofsY , width, height));
            btnArrowRight.SetRes(normal, select, select, normal);
            btnArrowRight.pushedCallBackFunc = RightArrowPushed;
            btnArrowRight.animeFinenessForAlpha = 20.0f;
            btnArrowRight.depth = 1100;

            // The first visibility check uses integer division (Count 20 gives 20 / 9 = 2). The
            // arrow is drawn once and its fade is reset so it starts in that state; the per-frame
            // rule below takes over in the next block.
            btnArrowRight.alphaColor = (cardList.selectIndex < cardList.Count / (cardList.clusterWidth * cardList.clusterHeight)) ? 1.0f : 0.0f;
            btnArrowRight.Disp();
            btnArrowRight.ResetAnimeForAlpha();
        }
        if (btnArrowRight != null)
        {
            // Bobs ±9 pixels horizontally; the left arrow uses -9, so the two arrows move in
            // opposite directions.
            float val = Mathf.Sin(valArrowAnimeCnt) * 9.0f;
            // Shown except on the last page. The page count is Count / 9 + 0.9 truncated, which
            // rounds up because any remainder adds at least 1/9 ≈ 0.11. Count 20 gives 3.12, so 3
            // pages and the arrow shows on pages 0 and 1. Count 18 gives 2.9, so 2 pages and it
            // shows only on page 0.
            btnArrowRight.alphaColor = (cardList.selectIndex < (int)(cardList.Count / ((float)cardList.clusterWidth * cardList.clusterHeight) + 0.9f) - 1) ? 1.0f : 0.0f;
            btnArrowRight.posOfs = new Vector2(val, 0.0f);
            // A hidden arrow (alpha not 1) is also locked, so it cannot be tapped at the end of
            // the range; flicks and open dialogs lock it as well.
            btnArrowRight.selectLocked = (cardList.IsFlick || flgShowConfirmForSelectChange || btnArrowRight.alphaColor != 1.0f || flgShowConfirmForExit
                                        || flgShowConfirmForBack || flgShowConfirmForSaved || flgShowConfirmForNotSaved) ? true : false;
            btnArrowRight.Disp();
        }

        if (btnArrowLeft == null)
        {
            Texture normal = Resources.Load(ResList_SelWall.Path_Arrow_BtnSel_Normal) as Texture;
            Texture select = Resources.Load(ResList_SelWall.Path_Arrow_BtnSel_Select) as Texture;

            btnArrowLeft = new CustomButton(new Rect(Screen.width / 2 - 230 * ratioWidth - width, Screen.height / 2 + ofsY , width, height));
            btnArrowLeft.SetRes(normal, select, select, normal);
            btnArrowLeft.pushedCallBackFunc = LeftArrowPushed;
            btnArrowLeft.rotAngle = 180.0f;
            btnArrowLeft.animeFinenessForAlpha = 20.0f;
            btnArrowLeft.depth = 1100;

            btnArrowLeft.alphaColor = (cardList.selectIndex > 0) ? 1.0f : 0.0f;
            btnArrowLeft.Disp();
            btnArrowLeft.ResetAnimeForAlpha();
        }
        if (btnArrowLeft != null)
        {
            float val = Mathf.Sin(valArrowAnimeCnt) * -9.0f;
            // The left arrow shows only past page 0.
            btnArrowLeft.alphaColor = (cardList.selectIndex > 0) ? 1.0f : 0.0f;
            btnArrowLeft.posOfs = new Vector2(val, 0.0f);
            btnArrowLeft.selectLocked = (cardList.IsFlick || flgShowConfirmForSelectChange || btnArrowLeft.alphaColor != 1.0f || flgShowConfirmForExit
                                       || flgShowConfirmForBack || flgShowConfirmForSaved || flgShowConfirmForNotSaved) ? true : false;
            btnArrowLeft.Disp();
        }
    }

    //新・次ページ表示
    private void DispTenTenTen()
    {
        // Waits for the card list and the footer, and for the ad line too when ads are shown,
        // because the indicator's vertical placement is taken from them.
        if (cardList == null
            || (Global.hideAds == false && adLine == null)
            || (btnFooter == null))
        {
            return;
        }

        if (pageIndex == null)
        {
            // Uses the same rounded-up page count as the right arrow: 20 cards give 3.12, so the
            // indicator gets 3 pages. Its width uses the unrounded value, 20 × 3.12 scaled pixels.
            float maxPage = (float)cardList.Count / (cardList.clusterWidth * cardList.clusterHeight) + 0.9f;
            float width = 20 * ratioWidth * maxPage;
            float height = 30 * ratioHeight;

            float topY = cardList.rect.y + cardList.boundingBoxHeight / 2;
            float bottomY = (!Global.hideAds && adLine != null) ? adLine.rect.y : btnFooter.btnRight.rect.y;

            // Centered in the gap between the card list's bottom edge and the ad line's top, or
            // the right footer button's top when ads are hidden. Top 700, bottom 900 and height 30
            // give 100 + 700 - 15 = 785.
            float offsetY = (bottomY - topY) / 2 + topY - (height / 2);

            pageIndex = new TenTenTen(new Rect(Screen.width / 2 - width / 2, offsetY, width, height)
                                    , (int)maxPage, SetPageSkip, 20.0f);
        }
        if (pageIndex != null)
        {
            // Mirrors the card list's page on every pass; taps on the indicator come back through
            // SetPageSkip.
            pageIndex.selectIndex = cardList.selectIndex;
            pageIndex.selectLocked = (Global.showLoading || flgShowConfirmForBack || flgShowConfirmForExit
                                    || flgShowConfirmForSaved || flgShowConfirmForNotSaved || flgShowConfirmForSaving) ? true : false;
            pageIndex.Disp();
        }
    }

    /// <summary> ページスキップ用関数 </summary>
    /// <param name="index">スキップ先のインデックス</param>
    private void SetPageSkip(int index)
    {
        cardList.selectIndex = index;
    }
    public void RightArrowPushed(int index)
    {
        // Advances one page. The arrow is locked on the last page, and that lock is what keeps
        // selectIndex in range.
        cardList.selectIndex++;
        AudioPlaySeForSlide(1);
    }
    public void LeftArrowPushed(int index)
    {
        // Goes back one page; the left arrow is locked on page 0.
        cardList.selectIndex--;
        AudioPlaySeForSlide(-1);
    }
    /// <summary> スライド音を再生する。 </summary>
    public void AudioPlaySeForSlide(int index)
    {
        // The index argument is ignored. This method is also the card list's page change delegate,
        // so flicks play the same sound as the arrows.
        Global.SePlayOneShot(audio, audioSlide);
    }

    /// <summary>
    /// Card tap callback: marks the card selected, clears its new badge both on screen and in the
    /// save data, and opens the change dialog.
    /// </summary>
    private void SelectCard(int index)
    {
        cardCurrent = cardList.GetCard(index);
        cardCurrent.selected = true;
        cardCurrent.showNew = false;
        flgShowConfirmForSelectChange = true;

        SaveManager.ResetNewCardForCardSelect(cardCurrent.stage, cardCurrent.stageGroup);
    }
    /// <summary>
    /// Closes the change dialog and deselects the current card, if there is one; cardCurrent itself
    /// is kept.
    /// </summary>
    private void ResetFromSelectCard()
    {
        flgShowConfirmForSelectChange = false;
        if (cardCurrent != null)
        {
            cardCurrent.selected = false;
        }
    }

    /// <summary> 変更選択肢:選択時のリアクション </summary>
    private void SelectButtonForChangeConfirm(int index)
    {
        flgShowConfirmForSelectChange = false;

        // OK (0) with a card moves on to saving, and the card stays selected until SaveImage
        // clears it. Cancel only deselects it.
        if (index == 0 && cardCurrent != null)
        {
            SelectButtonForSetConfirm(0);
        }
        else
        if (cardCurrent != null)
        {
            cardCurrent.selected = false;
        }
    }

    /// <summary>
    /// Starts the save flow. flgSaveWallpaper requests one save, and flgShowConfirmForSaving shows
    /// the saving dialog that triggers it. The index is ignored.
    /// </summary>
    private void SelectButtonForSetConfirm(int index)
    {
        flgShowConfirmForSelectChange = false;

        flgSaveWallpaper = true;
        flgShowConfirmForSaving = true;

        Global.SePlayOneShot(audio, audioSeleted);
    }

    /// <summary>
    /// Creates the ad line on the first call and draws it on every pass, whether or not
    /// Global.hideAds is set.
    /// </summary>
    private void DispAd()
    {
        if (adLine == null)
        {
            adLine = new AdLIne();
        }

        if (adLine != null)
        {
            adLine.Disp();
        }
    }

    /// <summary> 終了確認ダイアログを描画する。 </summary>
    private void DispConfirmMenuForExit()
    {
        if (flgShowConfirmForExit == false)
        {
            confirmMenuExit = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuExit == null)
        {
            // メッセージ描画領域
            GUIStyle styleMes = new GUIStyle();
            GUIStyleState stateMes = new GUIStyleState();
            stateMes.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            styleMes.normal = stateMes;
            styleMes.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                styleMes.font = Global.fontForMessage;
            }
            else
            {
                styleMes.fontSize = 12;
            }

            // 背景
            float width = ResList_SelWall.Path_Exit_w * ratioWidth;
            float height = ResList_SelWall.Path_Exit_h * ratioHeight;
            
            float widthSelect = ResList_SelWall.Message_SelBtn_Select_w * ratioWidth;
            float heightSelect = ResList_SelWall.Message_SelBtn_Select_h * ratioHeight;
            
            float widthMes = 0.0f;
            float heightMes = height;
            
            float offsetX = 0.0f, offsetY = 0.0f;
            
            Rect area = new Rect(offsetX, offsetY, width, height);

            // メッセージ
            Rect areaMes = new Rect(widthMes, heightMes, widthSelect, heightSelect);
            
            confirmMenuExit = new ConfirmMenu(ResList_SelWall.Path_Exit, area, areaMes
                                            , true
                                            , ResList_SelWall.Message_Exit, styleMes);
            confirmMenuExit.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuExit.pushedCallBackFunc = SelectConfirmForExit;
            confirmMenuExit.scaleWidthForText = ratioWidth;
            confirmMenuExit.scaleHeightForText = ratioHeight;
            confirmMenuExit.offsetPosForWidth = (width / 2 - widthSelect) / 2;
            confirmMenuExit.offsetPosForHeight = -(height / 2) + (height / 2 - heightSelect) / 2;
            confirmMenuExit.textOffsetPosition = new Vector2(0.0f, -(height / 4) + 5 * ratioHeight);
            string normal = ResList_SelWall.Message_SelBtn_Normal;
            string select = ResList_SelWall.Message_SelBtn_Select;
            confirmMenuExit.AddButton(0, normal, select, select, normal, new Vector2(0.0f, 0.0f), ResList_SelWall.Message_Exit_Ok);
            confirmMenuExit.AddButton(1, normal, select, select, normal, new Vector2(confirmMenuExit.offsetPosForWidth * 2, 0.0f), ResList_SelWall.Message_Exit_Cancel);
            confirmMenuExit.offsetPosX = (Screen.width - confirmMenuExit.boundingBoxWidth) / 2;
            // Centered both ways, whereas the change dialog sits lower.
            confirmMenuExit.offsetPosY = (Screen.height - confirmMenuExit.boundingBoxHeight) / 2;
        }
        if (confirmMenuExit != null)
        {
            confirmMenuExit.Disp();
        }
    }

    /// <summary> 終了確認ダイアログにて選択した選択肢のコールバック関数。 </summary>
    /// <param name="index"> 選択肢のインデックス。 </param>
    private void SelectConfirmForExit(int index)
    {
        // Locked first so that no second choice is taken while the exit transition runs; Cancel
        // closes the dialog and unlocks it.
        confirmMenuExit.selectLocked = true;
        if (index == 0)
        {
			NextScreen("Exit", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
        }
        else
        {
			flgShowConfirmForExit = false;
            if (confirmMenuExit != null)
            {
                confirmMenuExit.selectLocked = false;
            }
        }
    }

    /// <summary> 戻る確認ダイアログを表示する関数。 </summary>
    private void ShowConfirmForBack()
    {
        // Toggles the dialog and unlocks any menu still held, so it accepts a choice again after
        // SelectConfirmForBack locked it.
        flgShowConfirmForBack = flgShowConfirmForBack ? false : true;
        if (confirmMenuBack != null)
        {
            confirmMenuBack.selectLocked = false;
        }
    }
    /// <summary> 戻る確認ダイアログを描画する。 </summary>
    private void DispConfirmMenuForBack()
    {
        if (flgShowConfirmForBack == false)
        {
            confirmMenuBack = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuBack == null)
        {
            // メッセージ描画領域
            GUIStyle styleMes = new GUIStyle();
            GUIStyleState stateMes = new GUIStyleState();
            stateMes.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            styleMes.normal = stateMes;
            styleMes.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                styleMes.font = Global.fontForMessage;
            }
            else
            {
                styleMes.fontSize = 12;
            }

            // 背景
            float width = ResList_SelWall.Path_Dialog_bg01_w * ratioWidth;
            float height = ResList_SelWall.Path_Dialog_bg01_h * ratioHeight;
            
            float widthSelect = ResList_SelWall.Path_SelBtn_w * ratioWidth;
            float heightSelect = ResList_SelWall.Path_SelBtn_h * ratioHeight;
            
            float widthMes = 0.0f;
            float heightMes = height;
            
            float offsetX = 0.0f, offsetY = 0.0f;
            
            Rect area = new Rect(offsetX, offsetY, width, height);

            // メッセージ
            Rect areaMes = new Rect(widthMes, heightMes, widthSelect, heightSelect);
            
            confirmMenuBack = new ConfirmMenu(ResList_SelWall.Path_Dialog_bg01, area, areaMes
                                            , true
                                            , ResList_SelWall.Message_RetTitle, styleMes);
            confirmMenuBack.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuBack.pushedCallBackFunc = SelectConfirmForBack;
            confirmMenuBack.scaleWidthForText = ratioWidth;
            confirmMenuBack.scaleHeightForText = ratioHeight;
            confirmMenuBack.offsetPosForWidth = (width / 2 - widthSelect) / 2;
            confirmMenuBack.offsetPosForHeight = -(height / 2) + (height / 2 - heightSelect) / 2;
            confirmMenuBack.textOffsetPosition = new Vector2(0.0f, -(height / 4) + 5 * ratioHeight);
            string normal = ResList_SelWall.Path_SelBtn_Normal;
            string select = ResList_SelWall.Path_SelBtn_Select;
            confirmMenuBack.AddButton(0, normal, select, select, normal, new Vector2(0.0f, 0.0f), ResList_SelWall.Message_Ok);
            confirmMenuBack.AddButton(1, normal, select, select, normal, new Vector2(confirmMenuBack.offsetPosForWidth * 2, 0.0f), ResList_SelWall.Message_Cancel);
            confirmMenuBack.offsetPosX = (Screen.width - confirmMenuBack.boundingBoxWidth) / 2;
            confirmMenuBack.offsetPosY = (Screen.height - confirmMenuBack.boundingBoxHeight) / 2;
        }
        if (confirmMenuBack != null)
        {
            confirmMenuBack.Disp();
        }
    }
    
    /// <summary> 戻る確認ダイアログにて選択した選択肢のコールバック関数。 </summary>
    /// <param name="index"> 選択肢のインデックス。 </param>
    private void SelectConfirmForBack(int index)
    {
        confirmMenuBack.selectLocked = true;

        if (index == 0)
        {
            // showLoading locks the footer and the page indicator during the fade to the title
            // screen.
            Global.showLoading = true;
            NextScreen("Title", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
        }
        else
        {
            // The menu stays locked but is dropped on the next pass because its flag is false, so
            // the next opening builds an unlocked one.
            flgShowConfirmForBack = false;
        }
    }

    /// <summary> 終了ボタンが押された最初のときのリアクション </summary>
    /// <param name="index"> ボタンのインデックス。</param>
    private void FirstPushedForExitButton(int index)
    {
        Global.SePlayOneShot(audio, audioButtonPushed);
    }

    /// <summary> 画像の保存をする。 </summary>
    /// <param name="imageName"> 画像の名前。 </param>
    /// <returns> true：保存が成功 / false：保存が失敗 </returns>
    private bool SaveImage(string imageName)
    {
        bool ret = false;

        Debug.Log("----------SaveImage START:" + imageName);

        string str = "evajigsaw_wallpaper_";
        // Name parsing: the two characters after the first underscore give the group, and the
        // digits after the last underscore plus one give the file number. "x_01_004" gives group 1
        // and file 5.
        int keyGroup = int.Parse(imageName.Substring(imageName.IndexOf("_") + 1, 2));
        int keyFile = int.Parse(imageName.Substring(imageName.LastIndexOf("_") + 1)) + 1;
        Debug.Log("----------SaveImage groupNum:" + keyGroup + "  fileNum:" + keyFile);

        // The group picks the file name prefix; groups outside the listed puzzle types keep the
        // initial prefix.
        switch ((GL_PUZZLE_TYPE)keyGroup)
        {
            case GL_PUZZLE_TYPE.NORMAL:
                str = "lovepuzzle_wallpaper_";
                break;
            case GL_PUZZLE_TYPE.ADD_1:
                str = "lovepuzzle_wallpaper_1_";
                break;
            case GL_PUZZLE_TYPE.ADD_2:
                str = "lovepuzzle_wallpaper_2_";
                break;
            case GL_PUZZLE_TYPE.ADD_3:
                str = "lovepuzzle_wallpaper_3_";
                break;
            case GL_PUZZLE_TYPE.ADD_4:
                str = "lovepuzzle_wallpaper_4_";
                break;
            case GL_PUZZLE_TYPE.ADD_5:
                str = "lovepuzzle_wallpaper_5_";
                break;

            default:
                break;
        }
        // The file number is padded to three digits: 5 becomes "005".
        string resName = str + string.Format("{0:D3}", keyFile);

        // The Java handles are created on first use and reused by later saves.
        if(curClass == null){
            curClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        }
        if(curActivity == null){
            curActivity = curClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        if(Util == null){
            Util = new AndroidJavaClass("jp.co.talbelia.evajigsaw.wallpaper.PrivilegeImageUtil");
        }

        // Calls the static saveImage(activity, group, file, name) on the helper class and uses its
        // boolean result.
        ret = Util.CallStatic<bool>("saveImage", curActivity, keyGroup, keyFile, resName);

        // Whatever the result, the card is deselected and the saving dialog closes. A false result
        // opens the not-saved dialog; a true result opens the saved dialog and marks the card
        // executed.
        cardCurrent.selected = false;
        flgShowConfirmForSaving = false;

        if (ret == false)
        {
            flgShowConfirmForNotSaved = true;
        }
        else
        {
            flgShowConfirmForSaved = true;
            cardCurrent.execute = true;
        }

        return ret;
    }

    /// <summary>
    /// Waits the given number of seconds on the coroutine scheduler before saving, so the saving
    /// dialog keeps being drawn until the native call runs.
    /// </summary>
    private IEnumerator waitForSave(float time, string imageName)
    {
        yield return new WaitForSeconds(time);
        SaveImage(imageName);
    }

    /// <summary> 保存中ダイアログを描画する。 </summary>
    private void DispConfirmMenuForDispSaving()
    {
        if (flgShowConfirmForSaving == false)
        {
            confirmMenuSaving = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuSaving == null)
        {
            // 背景
            float width = ResList_SelWall.Path_Dialog_Saving_w * ratioWidth;
            float height = ResList_SelWall.Path_Dialog_Saving_h * ratioHeight;
            
            float widthMes = 1.0f * ratioWidth;
            float heightMes = 1.0f * ratioHeight;

            float offsetMesX = 0.0f * ratioWidth, offsetMesY = height;

            // Positioned directly by its area: centered horizontally, and vertically at the spare
            // height divided by 1.3 minus half the 1-pixel message height.
            float offsetX = (Screen.width - width) / 2, offsetY = (Screen.height - height) / 1.3f - heightMes * 1.0f / 2.0f;

            Rect area = new Rect(offsetX, offsetY, width, height);
            
            // メッセージ
            Rect areaMes = new Rect(offsetMesX, offsetMesY, widthMes, heightMes);

            // No buttons and no text style: it only shows a message and the player cannot dismiss
            // it; SaveImage clears its flag.
            confirmMenuSaving = new ConfirmMenu(ResList_SelWall.Path_Dialog_Saving, area, areaMes, false
                                              , ResList_SelWall.Message_Saving, null);
            confirmMenuSaving.scaleWidthForText = ratioWidth;
            confirmMenuSaving.scaleHeightForText = ratioHeight;
            confirmMenuSaving.offsetPosForWidth = (width - widthMes) / 2;
            confirmMenuSaving.offsetPosForHeight = -(height / 2) + (height / 2 - heightMes) / 2;
            confirmMenuSaving.textOffsetPosition = new Vector2(0.0f, -(height / 10) + 5 * ratioHeight + 5);
        }
        if (confirmMenuSaving != null)
        {
            confirmMenuSaving.Disp();

            // The save starts only after the dialog's animation ends. flgSaveWallpaper is cleared
            // first, so one request starts one coroutine. The card's resNameEx is the name
            // SaveImage parses.
            if (flgSaveWallpaper == true && confirmMenuSaving.IsAnime() == false)
            {
                flgSaveWallpaper = false;

                StartCoroutine(waitForSave(0.01f, cardCurrent.resNameEx));
            }
        }
    }
    
    /// <summary> 保存完了のダイアログを描画する。 </summary>
    private void DispConfirmMenuForDispSaved()
    {
        if (flgShowConfirmForSaved == false)
        {
            confirmMenuSaved = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuSaved == null)
        {
            // 背景
            float width = ResList_SelWall.Path_Saved_w * ratioWidth;
            float height = ResList_SelWall.Path_Saved_h * ratioHeight;
            
            float widthSelect = ResList_SelWall.Path_SaveErr_SelBtn_w * ratioWidth;
            float heightSelect = ResList_SelWall.Path_SaveErr_SelBtn_h * ratioHeight;
            
            float widthMes = 0.0f * ratioWidth;
            float heightMes = height + 10 * ratioHeight;
            
            // Placed by its area: centered horizontally, and vertically at the spare height
            // divided by 1.25 minus half a button height.
            float offsetX = (Screen.width - width) / 2, offsetY = (Screen.height - height) / 1.25f - heightSelect * 1.0f / 2.0f;
            
            Rect area = new Rect(offsetX, offsetY, width, height);
            
            // メッセージ
            Rect areaMes = new Rect(widthMes, heightMes, widthSelect, heightSelect);

            // メッセージ描画領域
            GUIStyle styleMes = new GUIStyle();
            GUIStyleState stateMes = new GUIStyleState();
            stateMes.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            styleMes.normal = stateMes;
            styleMes.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                styleMes.font = Global.fontForMessage;
            }
            else
            {
                styleMes.fontSize = 12;
            }
            
            confirmMenuSaved = new ConfirmMenu(ResList_SelWall.Path_Saved, area, areaMes, false
                                              , ResList_SelWall.Message_Saved, styleMes);
            // Its single button, index 0, closes the dialog through SelectConfirmMenuForSaved; it
            // uses the same button textures and OK label as the not-saved dialog.
            confirmMenuSaved.pushedCallBackFunc = SelectConfirmMenuForSaved;
            confirmMenuSaved.scaleWidthForText = ratioWidth;
            confirmMenuSaved.scaleHeightForText = ratioHeight;
            confirmMenuSaved.offsetPosForWidth = (width - widthSelect) / 2;
            confirmMenuSaved.offsetPosForHeight = -(height / 2) + (height / 2 - heightSelect) / 2;
            confirmMenuSaved.textOffsetPosition = new Vector2(0.0f, -(height / 4) + 25 * ratioHeight);
            string normal = ResList_SelWall.Path_SaveErr_SelBtn_Normal;
            string select = ResList_SelWall.Path_SaveErr_SelBtn_Select;
            confirmMenuSaved.AddButton(0, normal, select, select, normal, new Vector2(0.0f, 0.0f),
                ResList_SelWall.Message_SaveErr_Ok);
        }
        if (confirmMenuSaved != null)
        {
            confirmMenuSaved.Disp();
        }
    }
    
    /// <summary> 保存不可のダイアログを描画する。 </summary>
    private void DispConfirmMenuForDispNotSaved()
    {
        if (flgShowConfirmForNotSaved == false)
        {
            confirmMenuNotSaved = null;
            return;
        }
        
        // 確認メニュー
        if (confirmMenuNotSaved == null)
        {
            // 背景
            float width = ResList_SelWall.Path_SaveErr_w * ratioWidth;
            float height = ResList_SelWall.Path_SaveErr_h * ratioHeight;
            
            float widthSelect = ResList_SelWall.Path_SaveErr_SelBtn_w * ratioWidth;
            float heightSelect = ResList_SelWall.Path_SaveErr_SelBtn_h * ratioHeight;

            float widthMes = 0.0f * ratioWidth;
            float heightMes = height;

            // Same placement rule as the saved dialog: spare height divided by 1.25 minus half a
            // button height.
            float offsetX = (Screen.width - width) / 2, offsetY = (Screen.height - height) / 1.25f - heightSelect * 1.0f / 2.0f;
            
            Rect area = new Rect(offsetX, offsetY, width, height);
            
            // メッセージ
            Rect areaMes = new Rect(widthMes, heightMes, widthSelect, heightSelect);

            // メッセージ描画領域
            GUIStyle styleMes = new GUIStyle();
            GUIStyleState stateMes = new GUIStyleState();
            stateMes.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            styleMes.normal = stateMes;
            styleMes.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                styleMes.font = Global.fontForMessage;
            }
            else
            {
                styleMes.fontSize = 12;
            }
            
            confirmMenuNotSaved = new ConfirmMenu(ResList_SelWall.Path_SaveErr, area, areaMes, false
                                              , ResList_SelWall.Message_SaveErr, styleMes);
            // The single OK button, index 0, clears the flag, and the dialog is dropped on the
            // next pass.
            confirmMenuNotSaved.pushedCallBackFunc = SelectConfirmMenuForNotSaved;
            confirmMenuNotSaved.scaleWidthForText = ratioWidth;
            confirmMenuNotSaved.scaleHeightForText = ratioHeight;
            confirmMenuNotSaved.offsetPosForWidth = (width - widthSelect) / 2;
            confirmMenuNotSaved.offsetPosForHeight = -(height / 2) + (height / 2 - heightSelect) / 2;
            confirmMenuNotSaved.textOffsetPosition = new Vector2(0.0f, -(height / 4) + 5 * ratioHeight);
            string normal = ResList_SelWall.Path_SaveErr_SelBtn_Normal;
            string select = ResList_SelWall.Path_SaveErr_SelBtn_Select;
            confirmMenuNotSaved.AddButton(0, normal, select, select, normal, new Vector2(0.0f, 0.0f),
                                          ResList_SelWall.Message_SaveErr_Ok);
        }
        if (confirmMenuNotSaved != null)
        {
            confirmMenuNotSaved.Disp();
        }
    }

    /// <summary> 保存完了ダイアログにて選択した選択肢のコールバック関数。 </summary>
    /// <param name="index"> 選択肢のインデックス。 </param>
    private void SelectConfirmMenuForSaved(int index)
    {
        flgShowConfirmForSaved = false;
    }

    /// <summary> 保存不可ダイアログにて選択した選択肢のコールバック関数。 </summary>
    /// <param name="index"> 選択肢のインデックス。 </param>
    private void SelectConfirmMenuForNotSaved(int index)
    {
        flgShowConfirmForNotSaved = false;
    }
	
	/// <summary> 画面遷移前の事前通知用メソッド </summary>
	private void SceneChangeNotification()
	{
		// Meant to run before a screen change: timers are reset, and the banner shown in Start is
		// hidden.
		TimerManager.Reset();
		//ページ番号を保存しておく
		if (adLine != null) {
			adLine.SaveCurrentIndex();
		}
		AdBannerObserver.HideBanner();
	}
	
	/// <summary> 中断/再開メソッド </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        // Unity passes true when the app goes to the background; internal time stops then and
        // starts again when the app resumes.
        if(!pauseStatus)
        {
            LifeManager.StartInternalTime();
        }
        else
        {
            LifeManager.StopInternalTime();
        }
    }
}
