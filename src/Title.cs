/*
 * Runs the title screen: it checks the saved app version at start, then draws the menu, score,
 * logos and confirmation dialogs on every GUI pass. Start runs once and settles save data, setup
 * states and the stage selection before OnGUI first builds anything. Each Disp method builds its
 * sprite, button list or dialog on the first call and reuses it afterwards. The dialogs are driven
 * only by three bool flags: button callbacks change a flag, and the matching Disp method builds or
 * discards its dialog on the next pass. The lower part declares the enums shared across scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// タイトルクラス.
/// </summary>
public class Title : CommonObject
{  
    //テクスチャ
    public Texture texBtnStartNormal;
    /// <summary>
    /// Each normal/highlight pair is passed as normal, highlight, highlight, normal, so the
    /// highlight texture fills the second and third state slots of every button.
    /// </summary>
    public Texture texBtnStartHighlight;
    public Texture texBtnContinueNormal;
    public Texture texBtnContinueHighlight;
    public Texture texBtnWallPaperNormal;
    public Texture texBtnWallPaperHighlight;
    public Texture texBtnHelpNormal;
    public Texture texBtnHelpHighlight;
    /// <summary>
    /// This pair is used only while Global.hideAds is false, because the ad-wall button is left out
    /// of the list otherwise.
    /// </summary>
    public Texture texBtnAdWallNormal;
    public Texture texBtnAdWallHighlight;
    public Texture texBtnPrivilegeNormal;
    public Texture texBtnPrivilegeHighlight;
    /// <summary>
    /// The footer is drawn only when both of these are assigned; if either is missing it logs an
    /// error once and never appears.
    /// </summary>
    public Texture texBtnLeftNormal;
    public Texture texBtnLeftHighlight;

    //サウンド
    public AudioClip audioButtonPushed;


    //画像
    private Sprite sprBG;

    //フッターボタン
    private FooterButtons btnFooter;

    //Score表示用
    private Score score;

    //ボタンリスト
    private ListButtons listButtons;

    //終了確認ダイアログ
    private ConfirmMenu confirmMenuExit;
    /// <summary>
    /// Like confirmMenuExit, this exists only while its flag is set and is set back to null as soon
    /// as the flag clears, so each showing starts from a new dialog.
    /// </summary>
    private ConfirmMenu confirmMenuClearSuspendedData;
    /// <summary>
    /// Reached only through the suspended-data dialog, whose OK button sets flgShowDeleteLife.
    /// </summary>
    private ConfirmMenu confirmMenuDeleteLife;

    //フラグ類
    private bool flgShowConfirmForExit = false;

    //画像
    private Sprite sprLogo;
    private Sprite sprCorpLogo;

    //フラグ
    private bool flgShowClearSuspendedData = false;
    /// <summary>
    /// Only SelectConfirmMenuClearSuspendedData sets this to true, so the life dialog always
    /// follows the suspended-data dialog.
    /// </summary>
    private bool flgShowDeleteLife = false;

    //====================================================================================================
    /*!
	@brief 開始.
	*/
    //====================================================================================================
    private void Start()
    {
        //AppVersionが更新されている
        if (Global.IsAppVersionUpdate())
        {
            // When the app version has changed, all saved data is wiped first, before any read
            // below, and UpdateSaveVersion then records the version.
            SaveManager.AllClear();
            Global.UpdateSaveVersion();
        }

        // A save in its init state, which includes one that was just wiped above, gets its default
        // contents before the version record is read from it.
        if (SaveManager.IsInitState())
        {
            SaveManager.SetupForInit();
        }

        // For example, a saved 1.0 against appVersion 1.1 takes the branch: 1.1 is stored under
        // VERSION and 1.0 under COMPLETE_CNT, so the earlier version stays readable after the
        // update.
        float oldAppVersion = SaveManager.GetVersionUpState(GL_VERSION_UP_STATE_TYPE.VERSION);
        if (oldAppVersion < Global.appVersion)
        {
            Debug.Log("### Version Up ###");
            // Any negative value read back is clamped to 0, so 0 covers every case with no usable
            // earlier version, and only that case turns on the three setup states below.
            if (oldAppVersion < 0)
            {
                oldAppVersion = 0;
            }

            SaveManager.SetVersionUpState(Global.appVersion, GL_VERSION_UP_STATE_TYPE.VERSION);
            SaveManager.SetVersionUpState(oldAppVersion, GL_VERSION_UP_STATE_TYPE.COMPLETE_CNT);

            if (oldAppVersion == 0)
            {
                // The value 1 is written for sound, SELF_SHINING and auto save only on that first
                // run, so the player's later choices survive ordinary updates.
                Global.SetSetupState(1, GL_SETUP_STATE_TYPE.SOUND);
                Global.SetSetupState(1, GL_SETUP_STATE_TYPE.SELF_SHINING);
                Global.SetSetupState(1, GL_SETUP_STATE_TYPE.AUTO_SAVE);
            }
        }
        else
        {
            Debug.Log("### No Version Up ###");
        }

        // The stage selection is reset each time the title opens, and Start runs before the first
        // OnGUI. As a result, DispListButtons reads stage group 0 when it picks the wallpaper
        // button's shift.
        Global.stageForLocal = 1;
        Global.stageGroup = 0;

        // SceneChangeNotification hides the banner shown here.
        AdBannerObserver.ShowBanner();

        Debug.Log("### Start Start Start Start Start ###");
    }

    void Test()
    {
        StartCoroutine(connect("http://localhost/update.json"));
    }

    IEnumerator connect(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        IDictionary search = (IDictionary)Json.Deserialize(www.text); 
        IList list = (IList)search["updates"];

        foreach (IDictionary dic in list)
        {
            print("time is " + dic["time"]);
        }
    }

    //====================================================================================================
    /*!
	@brief 更新.
	
	@detail 毎フレーム呼ばれます.
	*/
    //====================================================================================================
    private void Update()
    {
        
    }

    //====================================================================================================
    /*!
	@brief 描画.
	
	@detail 指定サイズでGUI描画します.
	*/
    //====================================================================================================
    private void OnGUI()
    {
        //初期化が必要
        if (Global.IsInit(true))
        {
            // The global setup and this object's setup are each run once, under their IsInit
            // checks, before any Disp call. Each Disp method computes its layout only on its first
            // call, so whatever this prepares must already be in place.
            Global.SetupForInit();
        }

        //初期化が必要か
        if (IsInit(true))
        {
            GC_Memory();

            SetScreenRatioForShare();
            SetFontForShare();
        }

        // Sprites are queued between Clear and Render. OnGUI can run several times per frame, and
        // each run clears and queues the full set again so nothing is drawn twice.
        SpriteRender.Clear();

        // The call order sets the drawing sequence: background and logos come first, then the
        // controls, and the three dialogs last so they sit on top.
        DispBG();
        DispLogo();
        DispCorpLogo();
        DispFooterButtons();
        DispScore();
        DispListButtons();
        // The three dialog methods run on every pass even when hidden, because the hidden path is
        // what discards a dialog whose flag has cleared.
        DispConfirmMenuForExit();
        DispClearSuspendedData();
        DispDeleteLife();

        SpriteRender.Render();
    }

    //====================================================================================================
    /*!
	@brief フッターボタンを表示します.
    */
    //====================================================================================================
    private void DispFooterButtons()
    {
        // The footer is built on the first call only. Its back button is bound to the hardware
        // back key, so pressing that key works like tapping the button.
        if (btnFooter == null)
        {
            btnFooter = new FooterButtons();

            //戻るボタンを追加
            btnFooter.SetLeftButton(
                    texBtnLeftNormal,
                    texBtnLeftHighlight,
                    texBtnLeftHighlight,
                    texBtnLeftNormal,
                    string.Empty
                    );

            //テクスチャ生成失敗
            if (texBtnLeftNormal == null || texBtnLeftHighlight == null)
            {
                Debug.LogError("texBtnLeftNormal == null || texBtnLeftHighlight == null");
            }

            //ハードキーを指定
            btnFooter.btnLeft.hardKeyType = GL_HARD_KEY_TYPE.BACK;
            btnFooter.btnLeft.delegateFirstPushedFunc = FirstPushedForExitButton;
        }

        // The texture check is repeated every pass so that a footer built without textures is
        // never drawn.
        if (btnFooter != null && texBtnLeftNormal != null && texBtnLeftHighlight != null)
        {
            // The footer locks while a loading screen is showing, so the back key cannot open the
            // exit dialog during a scene change.
            btnFooter.selectLocked = Global.showLoading;
            btnFooter.Disp();

            // Each action flips the flag. A second back press while the exit dialog is open
            // therefore closes it, and DispConfirmMenuForExit discards the dialog on the next
            // pass.
            if (btnFooter.btnLeft.IsAction())
            {
                flgShowConfirmForExit = (flgShowConfirmForExit == false) ? true : false;
            }
        }
    }

    //====================================================================================================
    /*!
	@brief 背景を表示します.
	*/
    //====================================================================================================
    private void DispBG()
    {
        // The background is scaled by the screen ratios and centred. If it is larger than the
        // screen, x and y go negative and the overflow is split evenly between both sides.
        if (sprBG == null)
        {
            //背景
            float w = ResList_Title.Path_Bg_w * ratioWidth;
            float h = ResList_Title.Path_Bg_h * ratioHeight;

            sprBG = new Sprite(ResList_Title.Path_Bg);
            sprBG.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2, w, h);
            sprBG.scaleMode = ScaleMode.StretchToFill;
        }

        if (sprBG != null)
        {
            sprBG.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief ロゴを表示します.
	*/
    //====================================================================================================
    private void DispLogo()
    {
        if (sprLogo == null)
        {
            float w = ResList_Title.Path_Logo_w * ratioWidth;
            float h = ResList_Title.Path_Logo_h * ratioHeight;

            // The logo is centred and then raised by 274 scaled units. For example, with
            // Screen.height 960, h 200 and ratioHeight 1, y = (960 − 200) / 2 − 274 = 106.
            float ofsY = 274 * ratioHeight;

            sprLogo = new Sprite(ResList_Title.Path_Logo);
            sprLogo.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2 - ofsY, w, h);
            sprLogo.scaleMode = ScaleMode.StretchToFill;
        }

        if (sprLogo != null)
        {
            sprLogo.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief 会社ロゴを表示します.
	*/
    //====================================================================================================
    private void DispCorpLogo()
    {
        if (sprCorpLogo == null)
        {
            float w = ResList_Title.Path_Corp_Logo_w * ratioWidth;
            float h = ResList_Title.Path_Corp_Logo_h * ratioHeight;

            sprCorpLogo = new Sprite(ResList_Title.Path_Corp_Logo);
            // The corporate logo is anchored to the bottom edge (y = Screen.height − h), and its
            // left edge sits 180 scaled units in from the left.
            sprCorpLogo.rect = new Rect(180 * ratioWidth, Screen.height - h, w, h);
            sprCorpLogo.scaleMode = ScaleMode.StretchToFill;
        }

        if (sprCorpLogo != null)
        {
            sprCorpLogo.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief スコア動作確認.
	
	@detail Testでスコアを表示するために使用.
	*/
    //====================================================================================================
    private void DispScore()
    {
        if (score == null)
        {
            // The width leaves room for an 88-unit label, seven 22-unit digits and a 30-unit tail.
            // With ratioWidth 1 it is 88 + 154 + 30 = 272, which on a 640-wide screen centres the
            // score at x = 184.
            float w = 88 * ratioWidth + 22 * ratioWidth * 7 + 30 * ratioWidth;
            float h = 30 * ratioHeight;

            score = new Score(new Rect((Screen.width - w) / 2, 70 * ratioHeight, w, h));
        }

        if (score != null)
        {
            // The value is copied from Global.totalScore on every pass, so any change, such as the
            // one made by SetDebug, shows at once.
            score.scoreValue = Global.totalScore;
            score.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief 広告を表示します.
	*/
    //====================================================================================================
    private void DispAd()
    {
    }

    //====================================================================================================
    /*!
	@brief シーン変更用.
	
	@detail 名前でシーンを生成する場合.
	*/
    //====================================================================================================
    private void DelegateSceneChangeFunc(int index)
    {
    }

    //====================================================================================================
    /*!
	@brief ボタン描画.
	*/
    //====================================================================================================
    private void DispListButtons()
    {
        // The list is built once. With a suspended game the order is start, continue, wallpaper,
        // help, ad wall (indices 0–4). Without one it is start, wallpaper, help, ad wall (indices
        // 0–3). SelectButton relies on these indices.
        if (listButtons == null)
        {
            float w = 470 * ratioWidth;
            float h = 70 * ratioHeight;

            float ofsX = (Screen.width - w) / 2;
            // With ads shown, the list starts 130 scaled units above centre and the first offset
            // is 10. With ads hidden, it starts 100 units above centre and the first offset is 20,
            // because one button fewer needs less room.
            float ofsY = (Global.hideAds == false) ? (Screen.height / 2f - 130 * ratioHeight) : (Screen.height / 2f - 100 * ratioHeight);

            float moveY = (Global.hideAds == false) ? 10 : 20;
            float shiftModeButtonAxisY = 0;

            shiftModeButtonAxisY = 0.008f;
            // Random.value lies in [0, 1], so the product is 0 to 1000000 and the remainder is 0
            // to 3. Only a remainder of 0, about one time in four, sends the continue button
            // through "AdSplash". For example, 0.5 gives 500000 % 4 = 0.
            int rnd = (int)(Random.value * 1000000) % 4;

            ArrayList buttonList = new ArrayList();

            // The step shrinks from 98 to 86 when the continue button is added, so the extra row
            // fits. Example without a suspended game, with ads shown, Screen.height 960 and
            // ratioHeight 1: ofsY 350, and the buttons sit at y 360, 458, 556 and 654.
            float buttonHeight = 98;
            if (Global.IsSuspendedForMainGame())
            {
                buttonHeight = 86;
            }

            // The start and ad-wall entries pass null where the other entries pass a scene name,
            // and SelectButton handles both of them.
            ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnStartNormal, texBtnStartHighlight, texBtnStartHighlight, texBtnStartNormal, shiftModeButtonAxisY, null);

            //前回データが有るとき
            if (Global.IsSuspendedForMainGame())
            {
                moveY += buttonHeight * ratioHeight;

                shiftModeButtonAxisY = 0.008f;

                if (rnd != 0 || Global.hideAds)
                {
                    ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnContinueNormal, texBtnContinueHighlight, texBtnContinueHighlight, texBtnContinueNormal, shiftModeButtonAxisY, "MainGame");
                }
                else
                {
                    ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnContinueNormal, texBtnContinueHighlight, texBtnContinueHighlight, texBtnContinueNormal, shiftModeButtonAxisY, "AdSplash");
                }
            }

            moveY += buttonHeight * ratioHeight;

            // The wallpaper button gets the same 0.008 shift as start and continue only when stage
            // group 0 already has a card saved; otherwise it gets 0.
            shiftModeButtonAxisY = (SaveManager.IsCardForCardSelect(Global.stageGroup)) ? (0.008f) : (0f);

            ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnWallPaperNormal, texBtnWallPaperHighlight, texBtnWallPaperHighlight, texBtnWallPaperNormal, shiftModeButtonAxisY, "SelectWallpaper");

            moveY += buttonHeight * ratioHeight;

            shiftModeButtonAxisY = 0f;

            ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnHelpNormal, texBtnHelpHighlight, texBtnHelpHighlight, texBtnHelpNormal, shiftModeButtonAxisY, "Help");

            if (Global.hideAds == false)
            {
                moveY += buttonHeight * ratioHeight;

                shiftModeButtonAxisY = 0f;
                ListButtonTools.AddListButtonInfo(buttonList, new Rect(ofsX, ofsY + moveY, w, h), texBtnAdWallNormal, texBtnAdWallHighlight, texBtnAdWallHighlight, texBtnAdWallNormal, shiftModeButtonAxisY, null);
            }

            listButtons = new ListButtons();

            listButtons.SetButtonList(buttonList);
            listButtons.delegateFirstPushedFunc = FirstPushedForExitButton;
        }

        if (listButtons != null)
        {
            // The lock is recomputed every pass, so the list stops taking input while any dialog
            // is open or loading is showing, and frees itself once all of these clear.
            listButtons.selectLocked = (flgShowConfirmForExit || flgShowDeleteLife || flgShowClearSuspendedData || Global.showLoading) ? true : false;
            // The callback is set on every pass rather than once at creation, so the list always
            // reports to SelectButton.
            listButtons.pushedCallBackFunc = SelectButton;
            listButtons.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief ボタン選択.
	
	@param index インデックス.
	*/
    //====================================================================================================
    private void SelectButton(int index)
    {
        //最初から
        if (index == 0)
        {
            // With a suspended game, the start button does not leave the screen. It opens the
            // suspended-data dialog, which then leads to the life dialog before the game data is
            // discarded.
            if (Global.IsSuspendedForMainGame())
            {
                flgShowClearSuspendedData = true;
            }
            else
            {
                // Without a suspended game, this uses the same one-in-four split as the continue
                // button: usually straight to "SelectPuzzle", otherwise through "AdSplash" with
                // "SelectPuzzle" queued as the scene after it.
                int rnd = (int)(Random.value * 1000000) % 4;

                if (rnd != 0 || Global.hideAds)
                {
                    NextScreen("SelectPuzzle");
                }
                else
                {
                    Global.nextSceneAfterAdSplash = "SelectPuzzle";
                    NextScreen("AdSplash");
                }
            }
        }
        //前回の続きから
        else
        {
            if (index == 1)
            {
                Global.nextSceneAfterAdSplash = "MainGame";
                // The suspended game's setup is read back, as the app may have restarted since.
                if (Global.IsSuspendedForMainGame()) Global.ReloadSetupForMainGame();
            }
            else
            {
                Global.nextSceneAfterAdSplash = "SelectPuzzle";
            }

            // The last index in the list belongs to the ad-wall button: 4 when the continue row
            // exists and 3 otherwise, matching how DispListButtons builds the list.
            int currentIndex = 0;

            if (Global.IsSuspendedForMainGame())
            {
                currentIndex = 4;
            }
            else
            {
                currentIndex = 3;
            }

            if (index == currentIndex)
            {
                AdBannerObserver.ShowWallAd();
            }
            else
            {
                // Every other index turns on the loading display. This also locks the footer and
                // the list until loading ends.
                Global.showLoading = true;
            }
        }
    }

    //====================================================================================================
    /*!
	@brief ライフ消費確認を表示します.
	*/
    //====================================================================================================
    private void DispDeleteLife()
    {
        // When hidden, the reference is dropped, so a later showing builds a new dialog with no
        // leftover state.
        if (flgShowDeleteLife == false)
        {
            confirmMenuDeleteLife = null;
            return;
        }

        if (confirmMenuDeleteLife == null)
        {
            GUIStyle style = new GUIStyle();
            GUIStyleState styState = new GUIStyleState();
            styState.textColor = new Color(0, 0, 0, 1.0f);
            style.normal = styState;
            style.alignment = TextAnchor.MiddleCenter;

            // When no message font has been loaded, the dialog falls back to the default font at
            // size 12.
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }

            // The panel size comes from the life image, while the two buttons use the wallpaper
            // screen's select-button size, so all three dialogs share the same buttons.
            float fWidth = ResList_Title.Path_DeleteLife_w * ratioWidth;
            float fHeight = ResList_Title.Path_DeleteLife_h * ratioHeight;
            float cWidth = ResList_SelWall.Message_SelBtn_Select_w * ratioWidth;
            float cHeight = ResList_SelWall.Message_SelBtn_Select_h * ratioHeight;
            float cX = 0 * ratioWidth;
            float cY = fHeight;
            float bX = 0;
            float bY = 0;
            Rect bbox = new Rect(bX, bY, fWidth, fHeight);
            Rect cbbox = new Rect(cX, cY, cWidth, cHeight);

            confirmMenuDeleteLife = new ConfirmMenu(ResList_Title.Path_DeleteLife, bbox, cbbox, true, ResList_Title.Message_DeleteLife, style);
            confirmMenuDeleteLife.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuDeleteLife.pushedCallBackFunc = SelectConfirmMenuDeleteLife;
            confirmMenuDeleteLife.scaleWidthForText = ratioWidth;
            confirmMenuDeleteLife.scaleHeightForText = ratioHeight;
            // This places each button in the middle of its half of the panel. For example, fWidth
            // 400 and cWidth 120 give (200 − 120) / 2 = 40, and the second button is placed 80 to
            // the right.
            confirmMenuDeleteLife.offsetPosForWidth = (fWidth / 2 - cWidth) / 2;
            // For example, fHeight 300 and cHeight 60 give −150 + (150 − 60) / 2 = −105.
            confirmMenuDeleteLife.offsetPosForHeight = -(fHeight / 2) + (fHeight / 2 - cHeight) / 2;
            confirmMenuDeleteLife.textOffsetPosition = new Vector2(0, -(fHeight / 4) + 10 * ratioHeight);

            string path1 = ResList_SelWall.Message_SelBtn_Normal;
            string path2 = ResList_SelWall.Message_SelBtn_Select;
            // The life dialog reuses the OK and cancel captions of the suspended-data dialog. Its
            // buttons sit 23 scaled units lower than those of the exit dialog, and its text is 10
            // units lower instead of 5.
            confirmMenuDeleteLife.AddButton(0, path1, path2, path2, path1, new Vector2(0, 23 * ratioHeight), ResList_Title.Message_SuspendedData_Ok, null);
            confirmMenuDeleteLife.AddButton(1, path1, path2, path2, path1, new Vector2(confirmMenuDeleteLife.offsetPosForWidth * 2, 23 * ratioHeight), ResList_Title.Message_SuspendedData_Cancel, null);

            // The final position is centred using the menu's own bounding box, read after the
            // buttons are added, rather than fWidth and fHeight.
            confirmMenuDeleteLife.offsetPosX = (Screen.width - confirmMenuDeleteLife.boundingBoxWidth) / 2;
            confirmMenuDeleteLife.offsetPosY = (Screen.height - confirmMenuDeleteLife.boundingBoxHeight) / 2;
        }

        if (confirmMenuDeleteLife != null)
        {
            confirmMenuDeleteLife.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief ゲーム中断データ削除確認を表示します.
	*/
    //====================================================================================================
    private void DispClearSuspendedData()
    {
        if (flgShowClearSuspendedData == false)
        {
            confirmMenuClearSuspendedData = null;
            return;
        }

        if (confirmMenuClearSuspendedData == null)
        {
            GUIStyle style = new GUIStyle();
            GUIStyleState styState = new GUIStyleState();
            styState.textColor = new Color(0, 0, 0, 1.0f);
            style.normal = styState;
            style.alignment = TextAnchor.MiddleCenter;

            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }

            // This dialog uses the exit panel image and its size, but shows the suspended-data
            // message and captions.
            float fWidth = ResList_SelWall.Path_Exit_w * ratioWidth;
            float fHeight = ResList_SelWall.Path_Exit_h * ratioHeight;
            float cWidth = ResList_SelWall.Message_SelBtn_Select_w * ratioWidth;
            float cHeight = ResList_SelWall.Message_SelBtn_Select_h * ratioHeight;
            float cX = 0 * ratioWidth;
            float cY = fHeight;
            float bX = 0;
            float bY = 0;
            Rect bbox = new Rect(bX, bY, fWidth, fHeight);
            Rect cbbox = new Rect(cX, cY, cWidth, cHeight);

            confirmMenuClearSuspendedData = new ConfirmMenu(ResList_SelWall.Path_Exit, bbox, cbbox, true, ResList_Title.Message_SuspendedData, style);
            confirmMenuClearSuspendedData.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuClearSuspendedData.pushedCallBackFunc = SelectConfirmMenuClearSuspendedData;
            confirmMenuClearSuspendedData.scaleWidthForText = ratioWidth;
            confirmMenuClearSuspendedData.scaleHeightForText = ratioHeight;
            confirmMenuClearSuspendedData.offsetPosForWidth = (fWidth / 2 - cWidth) / 2;
            confirmMenuClearSuspendedData.offsetPosForHeight = -(fHeight / 2) + (fHeight / 2 - cHeight) / 2;
            confirmMenuClearSuspendedData.textOffsetPosition = new Vector2(0, -(fHeight / 4) + 5 * ratioHeight);

            string path1 = ResList_SelWall.Message_SelBtn_Normal;
            string path2 = ResList_SelWall.Message_SelBtn_Select;
            // The buttons here are raised by 5 scaled units, while the exit dialog leaves them at
            // 0.
            confirmMenuClearSuspendedData.AddButton(0, path1, path2, path2, path1, new Vector2(0, -5 * ratioHeight), ResList_Title.Message_SuspendedData_Ok, null);
            confirmMenuClearSuspendedData.AddButton(1, path1, path2, path2, path1, new Vector2(confirmMenuClearSuspendedData.offsetPosForWidth * 2, -5 * ratioHeight), ResList_Title.Message_SuspendedData_Cancel, null);

            confirmMenuClearSuspendedData.offsetPosX = (Screen.width - confirmMenuClearSuspendedData.boundingBoxWidth) / 2;
            confirmMenuClearSuspendedData.offsetPosY = (Screen.height - confirmMenuClearSuspendedData.boundingBoxHeight) / 2;
        }

        if (confirmMenuClearSuspendedData != null)
        {
            confirmMenuClearSuspendedData.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief ダイアログを表示します.
	*/
    //====================================================================================================
    private void DispConfirmMenuForExit()
    {
        // The exit dialog is discarded whenever the flag is off, so the selectLocked state set by
        // SelectConfirmForExit does not carry into its next showing.
        if (flgShowConfirmForExit == false)
        {
            confirmMenuExit = null;
            return;
        }

        if (confirmMenuExit == null)
        {
            GUIStyle style = new GUIStyle();
            GUIStyleState styState = new GUIStyleState();
            styState.textColor = new Color(0, 0, 0, 1.0f);
            style.normal = styState;
            style.alignment = TextAnchor.MiddleCenter;

            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }

            float fWidth = ResList_SelWall.Path_Exit_w * ratioWidth;
            float fHeight = ResList_SelWall.Path_Exit_h * ratioHeight;
            float cWidth = ResList_SelWall.Message_SelBtn_Select_w * ratioWidth;
            float cHeight = ResList_SelWall.Message_SelBtn_Select_h * ratioHeight;
            float cX = 0 * ratioWidth;
            float cY = fHeight;
            float bX = 0;
            float bY = 0;
            Rect bbox = new Rect(bX, bY, fWidth, fHeight);
            Rect cbbox = new Rect(cX, cY, cWidth, cHeight);

            confirmMenuExit = new ConfirmMenu(ResList_SelWall.Path_Exit, bbox, cbbox, true, ResList_SelWall.Message_Exit, style);
            confirmMenuExit.delegateFirstPushedFunc = FirstPushedForExitButton;
            confirmMenuExit.pushedCallBackFunc = SelectConfirmForExit;
            confirmMenuExit.scaleWidthForText = ratioWidth;
            confirmMenuExit.scaleHeightForText = ratioHeight;
            confirmMenuExit.offsetPosForWidth = (fWidth / 2 - cWidth) / 2;
            confirmMenuExit.offsetPosForHeight = -(fHeight / 2) + (fHeight / 2 - cHeight) / 2;
            confirmMenuExit.textOffsetPosition = new Vector2(0, -(fHeight / 4) + 5 * ratioHeight);

            string path1 = ResList_SelWall.Message_SelBtn_Normal;
            string path2 = ResList_SelWall.Message_SelBtn_Select;
            confirmMenuExit.AddButton(0, path1, path2, path2, path1, new Vector2(0, 0), ResList_SelWall.Message_Exit_Ok, null);
            confirmMenuExit.AddButton(1, path1, path2, path2, path1, new Vector2(confirmMenuExit.offsetPosForWidth * 2, 0), ResList_SelWall.Message_Exit_Cancel, null);

            confirmMenuExit.offsetPosX = (Screen.width - confirmMenuExit.boundingBoxWidth) / 2;
            confirmMenuExit.offsetPosY = (Screen.height - confirmMenuExit.boundingBoxHeight) / 2;
        }

        if (confirmMenuExit != null)
        {
            confirmMenuExit.Disp();
        }
    }

    //====================================================================================================
    /*!
	@brief ライフ消費確認ダイアログ選択.
	
	@param index ボタンインデックス.
	*/
    //====================================================================================================
    private void SelectConfirmMenuDeleteLife(int index)
    {
        if (index == 0)
        {
            // OK closes the dialog, discards the suspended game and costs one life. The full-life
            // count is logged before and after, and then the screen moves to puzzle selection,
            // with a one-in-four detour through "AdSplash".
            flgShowDeleteLife = false;

            SaveManager.ResetSuspendedGame();

            Debug.LogError("DecrementLife Before:" + LifeManager.GetFullLifeCount());

            LifeManager.LostLifeCount();

            Debug.LogError("DecrementLife After:" + LifeManager.GetFullLifeCount());

            int rnd = (int)(Random.value * 1000000) % 4;

            if (rnd != 0 || Global.hideAds)
            {
                NextScreen("SelectPuzzle");
            }
            else
            {
                Global.nextSceneAfterAdSplash = "SelectPuzzle";
                NextScreen("AdSplash");
            }
        }
        else
        {
            flgShowDeleteLife = false;
        }
    }

    //====================================================================================================
    /*!
    @brief ゲーム中断データの選択ダイアログを選択時処理.
    
    @param index ボタンインデックス.
     */
    //====================================================================================================
    private void SelectConfirmMenuClearSuspendedData(int index)
    {
        if (index == 0)
        {
            // OK only swaps one dialog for the other: it sets the life flag and clears this one,
            // so on the next pass DispClearSuspendedData discards its dialog and DispDeleteLife
            // builds the new one.
            flgShowDeleteLife = true;
            flgShowClearSuspendedData = false;
        }
        else
        {
            flgShowClearSuspendedData = false;
        }
    }


    //====================================================================================================
    /*!
	@brief ゲームを終了ダイアログ選択.
	
	@param index ボタンインデックス.
	*/
    //====================================================================================================
    private void SelectConfirmForExit(int index)
    {
        // The menu is locked before anything else, so a second press cannot register while the
        // exit transition starts.
        confirmMenuExit.selectLocked = true;

        if (index == 0)
        {
            // In debug builds, confirming exit first fills the save through SetDebug.
            if (Debug.isDebugBuild)
            {
                SetDebug();
            }

            NextScreen("Exit");
        }
        else
        {
            // Cancel hides the dialog and unlocks it, although the hidden flag also makes
            // DispConfirmMenuForExit drop this instance on the next pass.
            flgShowConfirmForExit = false;

            if (confirmMenuExit != null)
            {
                confirmMenuExit.selectLocked = false;
            }
        }
    }

    //====================================================================================================
    /*!
	@brief 終了ボタン初回ボタン押下時処理.
	
	@param index ボタンインデックス.
	*/
    //====================================================================================================
    private void FirstPushedForExitButton(int index)
    {
        // The footer, the list and all three dialogs share this as their first-press handler, so
        // every button plays the same sound and the index is ignored.
        Global.SePlayOneShot(audio, audioButtonPushed);
    }

    //====================================================================================================
    /*!
	@brief シーン遷移に入る前に実行されて欲しい処理
	
	@detail 基本的に遷移に入る前に事前に処理しなくてはいけない処理をかく.
	*/
    //====================================================================================================
    private void SceneChangeNotification()
    {
        Debug.Log("## SceneChangeNotification. ##");

        // Timers are reset and the banner shown in Start is hidden before the scene is left.
        TimerManager.Reset();

        AdBannerObserver.HideBanner();
    }

    //====================================================================================================
    /*!
	@brief デバック用。
	
	@detail 
		スコアとアイテムを増やし、全シーンのカードを取得済みにする。
	*/
    //====================================================================================================
    private void SetDebug()
    {
        // The score is written to both Global and SaveManager, so the title display and the save
        // agree.
        Global.totalScore = 99999999;
        SaveManager.totalScore = Global.totalScore;


        // Consumable-looking items get 99 each, while REMOVE_ADS and the three puzzle packs get 1
        // each.
        SaveManager.BuyItem(GL_ITEM_TYPE.SLOT_BARBARBAR, 99);
        SaveManager.BuyItem(GL_ITEM_TYPE.SLOT_777, 99);

        SaveManager.BuyItem(GL_ITEM_TYPE.SCRAMBLE_MODE, 99);
        SaveManager.BuyItem(GL_ITEM_TYPE.COMPLETE_IMAGE, 99);

        SaveManager.BuyItem(GL_ITEM_TYPE.REMOVE_ADS, 1);

        SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_1, 1);
        SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_2, 1);
        SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_3, 1);

        int group = 0;
        // Group 0 is filled for scenes 1 to 30, and pack groups 1 to 3 below are filled for scenes
        // 1 to 11 each. Scenes for which GameBalance returns null are skipped.
        for (int scene = 1; scene <= 30; scene++)
        {
            // A scene that has been saved keeps the balance version it was saved with; any other
            // scene uses the newest version.
            int version = (SaveManager.IsSaveSceneForMainGame(scene, group))
                    ? (SaveManager.GetGameBalanceVersion(scene, group)) : (Global.gameBalanceNewVersion);

            Hashtable infoData = GameBalance.GetInfo(scene, group, version);
            if (infoData != null)
            {
                string strPuzzleIndex = infoData["puzzleIndex"] as string;
                // puzzleIndex is stored as a string, so it is cast and parsed. GetCardImage takes
                // the index as it is, while GetCardImageEx takes it minus one.
                int puzzleIndexNum = int.Parse(strPuzzleIndex);

                // Both image calls take group + 1. For example, group 0 with puzzleIndex "5" calls
                // GetCardImage(5, 1) and GetCardImageEx(4, 1).
                string cardImage = Global.GetCardImage(puzzleIndexNum, group + 1);
                string cardImageEx = Global.GetCardImageEx(puzzleIndexNum - 1, group + 1);

                //シーンの成績を保存する
                SaveManager.SetCardForCardSelect(scene, group, cardImage, cardImageEx);
            }
        }

        for (int packGroup = 1; packGroup <= 3; packGroup++)
        {
            for (int scene = 1; scene <= 11; scene++)
            {
                int version = (SaveManager.IsSaveSceneForMainGame(scene, packGroup))
                        ? (SaveManager.GetGameBalanceVersion(scene, packGroup)) : (Global.gameBalanceNewVersion);

                Hashtable infoData = GameBalance.GetInfo(scene, packGroup, version);
                if (infoData != null)
                {
                    string strPuzzleIndex = infoData["puzzleIndex"] as string;
                    int puzzleIndexNum = int.Parse(strPuzzleIndex);

                    // Pack groups 1 to 3 map to 2 to 4. These are the numbers GL_PUZZLE_TYPE gives
                    // ADD_1 to ADD_3, after NORMAL at 1.
                    string cardImage = Global.GetCardImage(puzzleIndexNum, packGroup + 1);
                    string cardImageEx = Global.GetCardImageEx(puzzleIndexNum - 1, packGroup + 1);

                    //シーンの成績を保存する
                    SaveManager.SetCardForCardSelect(scene, packGroup, cardImage, cardImageEx);
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this with true when the app is paused and with false when it resumes. The life
    /// timer's internal clock is stopped and restarted to match.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("#### Game Pause #### IN TITLE SCENE   !!!!!!!!!!!! ");

        if (!pauseStatus)
        {
            LifeManager.StartInternalTime();
        }
        else
        {
            LifeManager.StopInternalTime();
        }
    }
}

/// <summary>
/// This enum, along with the ones below, is not used in the title class.
/// </summary>
public enum BGM_PLAY
{
    NORMAL = 0,
    SPECIAL = 1
}

/// <summary>
/// NONE is 0, so a zero-initialised field means no pinch area.
/// </summary>
public enum CAM_PINCH_MOVE_X_AREA_TYPE
{
    NONE = 0,
    RIGHT = 1,
    LEFT = 2
}

public enum CAM_PINCH_MOVE_Y_AREA_TYPE
{
    NONE = 0,
    TOP = 1,
    BOTTOM = 2
}

/// <summary>
/// The steps run from 0 to 7 in pairs: an even value starts a count and the following odd value
/// fades it out. For example, CNT_2_INIT is 2 and CNT_2_FADEOUT is 3.
/// </summary>
public enum COUNT_DOWN_PROC_TYPE
{
    CNT_1_INIT = 0,
    CNT_1_FADEOUT = 1,
    CNT_2_INIT = 2,
    CNT_2_FADEOUT = 3,
    CNT_3_INIT = 4,
    CNT_3_FADEOUT = 5,
    START_INIT = 6,
    START_FADEOUT = 7
}

public enum EFF_GLITTER_IMAGE_TYPE
{
    PATTERN1 = 0,
    PATTERN2 = 1,
    PATTERN3 = 2
}

/// <summary>
/// The steps come in four blocks of four, so type n starts at (n − 1) × 4. For example, TYPE3_INIT
/// is 8. FINISH is 16, just past the last block.
/// </summary>
public enum EFF_GLITTER_PROC_TYPE
{
    TYPE1_INIT = 0,
    TYPE1_ACTION1 = 1,
    TYPE1_ACTION2 = 2,
    TYPE1_ACTION3 = 3,
    TYPE2_INIT = 4,
    TYPE2_ACTION1 = 5,
    TYPE2_ACTION2 = 6,
    TYPE2_ACTION3 = 7,
    TYPE3_INIT = 8,
    TYPE3_ACTION1 = 9,
    TYPE3_ACTION2 = 10,
    TYPE3_ACTION3 = 11,
    TYPE4_INIT = 12,
    TYPE4_ACTION1 = 13,
    TYPE4_ACTION2 = 14,
    TYPE4_ACTION3 = 15,
    FINISH = 16
}

/// <summary>
/// MAX follows the eight results, so it equals their count.
/// </summary>
public enum GL_BOUGHT_TYPE
{
    SUCCESS,//!<＝＞問題なく成功して手続ききちんとアプリに反映。
    CANCEL,//!<＝＞決済を途中でかるい。事実上の失敗
    FAILED,//!<＝＞課金処理に失敗。
    OFFLINE,//!<＝＞オフラインで決済不可
    TIMEOUT,//!<＝＞タイムアウトで決済不可
    RETRY,//!<＝＞いずれ retryで対応か。
    OTHER,//!<＝＞非同期要求か展開かの問題との多重処理で発生する事があるので、いずれは必要かも。
    NO_ITEM_ID,//!<＝＞ itemIdが指定されていない時は 正しい launcher側にも、同じ処理を要求している時にエラーになる。
    MAX
}

public enum GL_DEF
{
    /// <summary>
    /// Per its own note, this is the stride added per stage group: group g adds g × 100.
    /// </summary>
    STAGE_GROUP_STEP = 100,	//! ステージのグループ最大数分を足していく時に使用
    BG_ANIME_SPEED = 300	//! 背景アニメの速度
}

/// <summary>
/// The layers are spaced far apart, from 0 for the background up to 100000 for the front, so many
/// depths fit inside each layer.
/// </summary>
public enum GL_DEPTH_LAYER_TYPE
{
    BACKGROUND = 0,		//! 背景
    MAIN = 0 + 100,	//! メイン
    TOP = 0 + 5000,	//! 上画面
    MENU_BACK = 0 + 10000,		//! メニューバック
    MENU = 0 + 15000,		//! メニュー
    MENU_TOP = 0 + 20000,		//! メニュートップ
    AD = 0 + 50000,	//! 広告
    FRONT = 0 + 100000,	//! 前面
}

public enum GL_FADE_TYPE
{
    NONE = 0,	//! フェードなしで遷移
    NORMAL = 1	//! 通常のフェードで遷移
}

/// <summary>
/// The title's footer binds its left button to BACK.
/// </summary>
public enum GL_HARD_KEY_TYPE
{
    NONE = 0,	//! ハードキー無し
    BACK = 1	//! バックキー押下
}

/**
 * [enum] GL_ITEM_TYPE
 * アイテム番号を格納するenum
**/
public enum GL_ITEM_TYPE
{
    /// <summary>
    /// Values 0 to 15 are the item numbers. MAX is 16, their count, and NONE is 17, outside that
    /// range.
    /// </summary>
    SLOT_BARBARBAR = 0,		//! ビッグチャンスのアイテム番号
    COMPLETE_IMAGE = 1,		//! 画像完成のアイテム番号
    REMOVE_ADS = 2,			//! 広告非表示のアイテム番号
    SLOT_777 = 3,		//! 777のアイテム番号
    SCRAMBLE_MODE = 4,		//! シャッフルのアイテム番号
    ADD_PUZZLE_1 = 5,		//! パズル1追加のアイテム番号
    ADD_PUZZLE_2 = 6,		//! パズル2追加のアイテム番号
    ADD_PUZZLE_3 = 7,		//! パズル3追加のアイテム番号
    ADD_PUZZLE_4 = 8,		//! パズル4追加のアイテム番号
    ADD_PUZZLE_5 = 9,		//! パズル5追加のアイテム番号
    ADD_PUZZLE_ALL = 10,		//! パズル全部追加のアイテム番号 npc延期なので、実質未使用
    ADD_TURN_10 = 11,		//! ターン追加番号
    ADD_FULL_LIFE = 12,     //! ライフ全復帰のアイテム
    ADD_HEART_1 = 13,       //! ハート１つ追加
    ADD_HEART_3 = 14,       //! ハート３つ追加
    ADD_HEART_6 = 15,       //! ハート６つ追加
    MAX = 16,
    NONE = 17
}

/**
 * [enum] GL_ITEM_USE_TYPE
 * アイテム消費タイプを格納するenum
 */
public enum GL_ITEM_USE_TYPE
{
    CONSUMABLE = 0,		//! 消費型
    NON_CONSUMABLE = 1	//! 非消費型
}

/// <summary>
/// NONE is 0; each FIRST_ value marks a different first-time state.
/// </summary>
public enum GL_PLAY_STATE_TYPE
{
    NONE = 0,
    FIRST_PLAY = 1,
    FIRST_SCRAMBLE_MODE = 2,
    FIRST_SELF_SHINING = 3,
    FIRST_AUTO_SAVE = 4,
    FIRST_NOTICE = 5
}

/// <summary>
/// Numbering starts at 1, so NORMAL is 1 and ADD_n is n + 1. SetDebug's group + 1 follows the same
/// numbering.
/// </summary>
public enum GL_PUZZLE_TYPE
{
    NORMAL = 1,	//! 通常パズルの種類
    ADD_1 = 2,	//! 追加パズル１の種類
    ADD_2 = 3,	//! 追加パズル２の種類
    ADD_3 = 4,	//! 追加パズル３の種類
    ADD_4 = 5,	//! 追加パズル４の種類
    ADD_5 = 6	//! 追加パズル5の種類
}

/// <summary>
/// Each value selects one saved record. VERSION_UP_STATE and SETUP_STATE are the records behind the
/// version and setup calls in Start.
/// </summary>
public enum GL_SAVEDATA_TYPE
{
    INIT = 0,
    ITEM = 1,
    PIECES = 2,
    SCORE = 3,
    CARD = 4,
    NEXT_SCENE = 5,
    GAME_SETUP = 6,
    GAME_SCENE = 7,
    GAME_COMPLETE_IMAGE = 8,
    GAME_LEVEL = 9,
    GAME_LOCAL_SCORE = 10,
    GAME_MOVE_PIECE = 11,
    ADS = 12,
    ADS_CURRENT_INDEX = 13,
    APP_VERSION = 14,
    GAME_PLAY_STATE = 15,
    GAME_CLEAR = 16,
    GAME_CLEAR_TIME = 17, //! ゲームクリアー時にかかった時間
    GAME_COMPLETE_CNT = 18,
    GAME_FIRST_PLAY_FOR_SCRAMBLE = 19,	//! シャッフルモードを始めてプレイしたかどうか確認用
    GAME_BALANCE_VERSION = 20,	//! ゲームバランスのバージョン
    VERSION_UP_STATE = 21,			//! バージョンアップ情報管理用
    SETUP_STATE = 22,			//! 設定情報管理用
    LIFE_STATE = 23,			//! ライフ管理情報
    TURN_COUNT = 24			//! ターン所管理情報
}

/// <summary>
/// The values run from 0 to 13 with no gaps.
/// </summary>
public enum GL_SCENE_TYPE
{

    LOGO_COLOR = 0,
    LOGO_TALBELIA = 1,
    LOGO_VALRAVIK = 2,
    TITLE = 3,
    SEL_PUZZLE = 4,
    SEL_WALL = 5,
    MAIN_GAME = 6,
    SHOP = 7,
    HELP = 8,				//CommonCondition内に最大値の記載がある
    PRIVILEGE = 9,
    COMPLETE = 10,
    EXIT = 11,
    EXIT_BODY = 12,
    AD_SPLASH = 13
}

/// <summary>
/// Start writes 1 to each of these three states only on a first run.
/// </summary>
public enum GL_SETUP_STATE_TYPE
{
    SOUND = 0,
    SELF_SHINING = 1,
    AUTO_SAVE = 2
}

/// <summary>
/// NONE is 0, and the slot symbols run from 1 to 6.
/// </summary>
public enum GL_SLOT_ITEM_TYPE
{
    NONE = 0,
    REPLAY = 1,
    CHERRY = 2,
    SAC = 3,
    SUIKA = 4,
    BAR = 5,
    SEVEN = 6
}


/// <summary>
/// Start stores the current app version under VERSION and the version found before the update under
/// COMPLETE_CNT.
/// </summary>
public enum GL_VERSION_UP_STATE_TYPE
{
    VERSION = 0,//! バージョンの記憶。
    COMPLETE_CNT = 1
}
