/*
 * Runs the puzzle-selection screen. Each OnGUI pass builds any missing widget and then redraws the
 * background, a swipeable card list for the current pack (Global.stageGroup), arrow and footer
 * buttons, status readouts and up to three confirmation dialogs. Card data comes from GameBalance,
 * and unlock and clear state comes from SaveManager; the selected card's values are copied into
 * the level, pieces, target-score and record-time readouts on every pass. Flags open the dialogs
 * and lock the list and buttons while set, and clearing a flag discards its dialog. Every exit
 * goes through NextScreen, and SceneChangeNotification applies any pending pack change before the
 * scene is left.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Most fields stay null until the first GUI pass builds them, so the Disp methods depend on being
/// called in the order OnGUI uses.
/// </summary>
public class SelectPuzzle : CommonObject {
    /// <summary>
    /// Footer button textures for the normal, highlight, select and disabled states, passed to
    /// FooterButtons in that order.
    /// </summary>
    public Texture texBtnRightNormal;
    public Texture texBtnRightHighlight;
    public Texture texBtnRightSelect;
    public Texture texBtnRightDisable;
    public Texture texBtnLeftNormal;
    public Texture texBtnLeftHighlight;
    public Texture texBtnLeftSelect;
    public Texture texBtnLeftDisable;
    /// <summary>
    /// audioButtonPushed plays on a first press, audioSlide on page changes and audioSeleted when a
    /// play choice is confirmed.
    /// </summary>
    public AudioClip audioButtonPushed;
    public AudioClip audioSlide;
    public AudioClip audioSeleted;

    private SHOW_BANNER_STATUS showBannerStatus;

    private LifeMark                lifeMark;
    private TimeForRevival          timeForRevival;
    private FooterButtons           btnFooter;
    private Score                   score;
    private RecordTime              recordTime;
    private RecordTimeMMSecWithUsingItem recordTimeMMSec;
    private TargetScore             targetScore;
    private AdLIne                  adLine;
    private CustomButton            btnArrowRight;
    private CustomButton            btnArrowLeft;
    private Sprite                  sprTitle;
    private LevelSmallNumber        levelNumber;
    private PiesesNumber            piesesNumber;
    private PageNumber              pageNumber;
    /// <summary>
    /// Phase in radians for the arrow sway; CalcArrow keeps it below 2π.
    /// </summary>
    private float                   valArrowAnimeCnt;
    private CardList                cardList;
    private CharacterCard           cardCurrent;
    /// <summary>
    /// Result of LifeManager.HasAvailableLife when the play dialog was last built.
    /// </summary>
    private bool                    confirmChallengeInAvailable;
    private ConfirmMenu             confirmChallenge;
    private bool                    alreadyCheckedLifeCount;
    private bool                    alreadyCheckedLifeRecover;
    private bool                    flgShowBuyLifeFlg;
    private bool                    flgShowBuyFullRecoverFlg;
    private bool                    flgShowConfirmForChallenge;
    private Sprite                  sprBG;
    private ConfirmMenu             confirmMenuBack;
    private bool                    flgShowConfirmForBack;
    /// <summary>
    /// Phase in radians for the background width pulse; DispBG wraps it to 0 at 2π.
    /// </summary>
    private float                   valBgCnt;
    /// <summary>
    /// Starts at 25 and is overwritten with the pack's stage count when the card list is built.
    /// </summary>
    private int                     currentPageMax = 25;
    private MessageRoll             messageRoll;
    private TenTenTen               pageIndex;
    private Sprite                  spriteBandMain;
    private CustomButton            btnArrowUpper;
    private CustomButton            btnArrowLower;
    /// <summary>
    /// Pack to switch to on the next scene change. -1 means keep the current pack, as tested in
    /// SceneChangeNotification.
    /// </summary>
    private int valSetStageGroup = -1;
    /// <summary>
    /// Value from LifeManager.CheckLifeCountUpdated in Start. A positive value opens the heart
    /// dialog and is written into its message.
    /// </summary>
    private int deltaHeartCount;
    private ConfirmMenu confirmBuyHeart;
    private int frameCount = 0;
    private float passedTimeForBanner = 0f;
    const float _bannerCheckInterval = 5f;
    private float _bannerNextUpdateTime = 0;
    const float _bannerUpdateInterval = 2e9f;
    
    private ScreenButton menuOutSideButton;
    /// <summary>
    /// Last full-life count seen, so DispLifeMark refreshes the marks only when LifeManager reports
    /// a different count.
    /// </summary>
    private int currentAvailableLifeCount;

	// Use this for initialization
	void Start () {
        // Runs once before the first GUI pass. The heart dialog flag is raised only here and
        // nowhere else in the class.
        showBannerStatus = SHOW_BANNER_STATUS.IN_CHECK;
        
        // バナーを表示
		AdBannerObserver.ShowBanner();
	
        passedTimeForBanner = 0f;
        
        currentAvailableLifeCount = LifeManager.GetFullLifeCount();
        
        // Zero or a negative result leaves the heart dialog closed.
        deltaHeartCount = LifeManager.CheckLifeCountUpdated();
        if(deltaHeartCount > 0){
         
            flgShowBuyLifeFlg = true;
            
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        // アニメーションの計算
        CalcArrow();
        // messageRoll is built inside OnGUI, so before the first GUI pass CalcMessageRoll has
        // nothing to advance.
        CalcMessageRoll();
	}

    void OnGUI() {
     	// Global one-time setup runs before this screen's own initialisation block.
     	if (Global.IsInit()) {
			
			Global.SetupForInit();
      
		}

		// 初期化処理
		if (IsInit()) {
            
            GC_Memory();
            
			SetScreenRatioForShare();
			SetFontForShare();
            
            // Resets the shop's starting page. BuyCard and SelectCardInNoLife set it again before
            // leaving for the shop.
            Global.defaultPageForShop = 0;
            Debug.Log("Global.stageForLocal >>>>>>" + Global.stageForLocal);
            Debug.Log("Global.stageGroup >>>>>>" + Global.stageGroup);
            
            
            // グローバル変数「Global.stageGroup」を使っているよ
            AdjustSetup();
                
		}

		
		// All drawing below happens between SpriteRender.Clear and SpriteRender.Render, and the
		// order matters. DispBand, DispTenTenTen and DispArrow return early until DispCards has
		// built cardList. DispPieses needs cardList, DispTargetScore needs levelNumber, and
		// DispRecordTime needs targetScore and piesesNumber. DispTenTenTen needs piesesNumber too,
		// so it only appears from the second pass on.
		SpriteRender.Clear();
     
        DispBG();
        DispArrow();
        DispFooterButtons();
        
        DispBand();
        DispTenTenTen();
        DispCards();

        DispTitle();
        DispLifeMark();
        DispLevel();
        DispTimeForRevival();
        DispPieses();
        DispTargetScore();
        DispScore();
        DispRecordTime();
        DispPageNo();
        
        DispMessageRoll();
        DispConfirmMenuForChange();
        DispConfirmMenuForBack();
        DispConfirmMenuBuyHeart();
        
        // 現在の時間情報の更新処理
        LifeManager.UpdateTime();
        

        // Runs after every Disp call, so each readout drawn in a pass carries the values set in
        // the previous pass. On the first pass the widgets show whatever they were created with.
        UpdateLevelAndPieces();
        SpriteRender.Render();
    
    }
    // バージョンアップ時に、任意のステージの完了回数を強制的に更新する
     // ※ ここではバージョンアップ時のみの処理(呼出し条件) ※
    private void AdjustSetup(){
        // A negative state does nothing. Zero runs the one-off migration below, and a positive
        // value only logs. Both non-negative cases end with ResetVersionUpState.
        float  versionUpStateCount =  SaveManager.GetVersionUpState(GL_VERSION_UP_STATE_TYPE.COMPLETE_CNT);
        if(versionUpStateCount >= 0f){
        
            if(versionUpStateCount == 0f){
        
                Debug.Log("### First Version Up. ###"); 
                
                int stageGroup = 0;
                int maxCnt = GameBalance.GetStageCount(stageGroup, Global.gameBalanceNewVersion);
                // Only pack 0 is touched, with stages numbered 1 to maxCnt inclusive. Each stage
                // registered for card select gets one more completion and is marked cleared; with
                // 3 of 25 registered, only those 3 change.
                for(int cnt=1; maxCnt >= cnt;  cnt++){
                    
                    if(SaveManager.IsRegistCardForCardSelect(cnt, stageGroup)){
        
                        SaveManager.AddCompleteCntForMainGame(cnt, stageGroup, 1);
                        SaveManager.SetGameClearForMainGame(cnt, stageGroup, true);  // クリアーしたので「NEW」を消す
            
                    }
                }
            }else{
            
                Debug.Log("### No Version Up. ###");    
            }        
            
            SaveManager.ResetVersionUpState(GL_VERSION_UP_STATE_TYPE.COMPLETE_CNT);
        }
    }
    
    
	
	/// <summary>
	/// 背景を表示します
	/// </summary>
	///
	void DispBG() {
        
        if (sprBG == null) {
			
            // The background size is the resource's base size times the reverse screen ratios,
            // centred so any overflow is split evenly. For example, a 1200-wide result on a
            // 1000-wide screen starts at x = -100.
            float width = Global.GetWidthOfScreenRatioRev();
            float height = Global.GetHeightOfScreenRatioRev();
            
            // BG の大きさを画面サイズに拡大して出力する
            float totalWidth = ResList_SelPuzzle.Path_Bg_w * width;
            float totalHeight = ResList_SelPuzzle.Path_Bg_h * height;
            sprBG = new Sprite(ResList_SelPuzzle.Path_Bg);
            sprBG.rect = new Rect(
                                  (Screen.width-totalWidth)/2, // 画面の中央にBGが来るように座標を調整
                                  (Screen.height-totalHeight)/2,
                                  totalWidth,
                                  totalHeight);
            sprBG.scaleMode = ScaleMode.StretchToFill;
            
            
		}
        if (sprBG != null) {

            // Advances by frameRateForAddCnt / BG_ANIME_SPEED on each call and wraps to 0 at 2π so
            // the sine below repeats.
            valBgCnt += Global.frameRateForAddCnt / (int)GL_DEF.BG_ANIME_SPEED;
            
            if (valBgCnt >= Mathf.PI * 2f) {
                
                valBgCnt = 0f;
                
            }
            
            // Only the width pulses, between 1.1 and 1.3. A sine of -1 gives 1 + 0.5/5 = 1.1, a
            // sine of 0 gives 1.2, and a sine of 1 gives 1 + 1.5/5 = 1.3.
            sprBG.scaleWidth = 1f + (1f + Mathf.Sin(valBgCnt) * 0.5f) / 5;

            
 			sprBG.Disp();
            
		}
    }
    
    
    
	
	/// <summary>
	/// カードを表示します
	/// </summary>
	/// <returns>成功しない可能性もあるのでboolを返す</returns>
	bool DispCards() {

		//　ここでカードを作っている＞＞
        //　ステージの情報を GameBalance から取ってきて、情報をセットする
		if (cardList == null) {
			
            // Layout uses 95% of the screen ratios. space is one card width plus a 140-unit gap:
            // at ratio 1 a card is 0.95 × 288.8 ≈ 274.4 wide, and the step is 133 + 274.4 ≈ 407.4.
            float width = Global.GetWidthOfScreenRatio() * 0.95f;
            float height = Global.GetHeightOfScreenRatio() * 0.95f;
            float w = 288.8f * width;
            float h = 410.4f * height;
            float space = 140f * width + w;
            
            float ofsY;
            // With ads shown the list sits higher, using an offset of -210 units instead of -110.
            // A further 56 units are added below, so before the 0.95 factor the centre line is 154
            // or 54 units above the screen middle.
            if(!Global.hideAds)
            {
                ofsY = -210f * height; 
            }
            else
            {
                ofsY = -110f * height; 
            }
            
            bool flgHasLockedItem = false;
            
            // The rect starts from the screen centre. The three callbacks send card execution,
            // purchase and page changes back into this class.
            cardList = new CardList(new Rect(Screen.width/2, Screen.height/2 + ofsY + (56f * height), w, h), space);
            cardList.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			cardList.executeCallBackFunc = new CallBackFunc(ExecuteCard);
            cardList.buyCallBackFunc = new CallBackFunc(BuyCard);
            cardList.delegatePageChangeFunc = new CallBackFunc(AudioPlaySeForSlide);
            
            cardList.animeFineness = 10f;
			cardList.animeFinenessForAlpha = 10f;
			cardList.animeFinenessForScale = 20f;
			cardList.animeEarlyFinishForAlpha = 10f;
			
			// Stage count for this pack under the game-balance version chosen in Global.
			int countCard = GameBalance.GetStageCount(Global.stageGroup, Global.gameBalanceNewVersion);
            currentPageMax = countCard;
            
            //ロックされているかのチェック
            if(Global.stageGroup > 0) {
                
                 // Packs above 0 are unlocked by an item: pack 1 maps to ADD_PUZZLE_1, pack 2 to
                 // the next item type, and so on. Pack 0 is never locked by this check.
                 GL_ITEM_TYPE selectItem = (GL_ITEM_TYPE)((int)GL_ITEM_TYPE.ADD_PUZZLE_1 + (Global.stageGroup-1));
                // A zero count for the pack's item locks every card in the pack. The challenge
                // callback is then not registered, so pushing a card cannot open the play dialog.
                if(SaveManager.GetItemCount(selectItem) == 0){
                    
                    flgHasLockedItem = true; //ロックされているアイテムがあるとき
                    
                }
            }
            
            //ロックされていないときだけ挑戦確認する
            if(!flgHasLockedItem)
            {
                cardList.pushedCallBackFunc = new CallBackFunc(ShowConfirmForChallenge);
            }
            
            // Tracks whether the previous stage is completed. It starts true, so the first stage
            // of an unlocked pack is always open. If stage 1 is completed and stage 2 is not,
            // stages 1 and 2 are open and stage 3 is locked; each later stage opens only when the
            // one before it is completed.
            bool flgExecuteByPath = true;
			for(int countDown = 1; countDown <= countCard; ++countDown) {
             
    			// Each stage uses the balance version SaveManager stored for it, not the version
    			// used for the count. An entry with no info adds no card, which shifts the list
    			// indexes of all later cards.
    			int version = SaveManager.GetGameBalanceVersion(countDown,Global.stageGroup);
				Hashtable info = GameBalance.GetInfo(countDown, Global.stageGroup, version); // 難易度も含んでいるので、途中で際が存在しても問題なし    
                Debug.Log("#GameBalance - cnt:"+countDown + " >> version:"+ version + " Empty:" + ((info == null)? "Yes" : "No" ));
    			if (info != null) {
    				//設定ファイルの値群
    				string valTargetScore = info["targetScore"] as string;
    				string valStageGroup  = info["stage"] as string; // within 10
    				string valFlgIndex = info["puzzleIndex"] as string; // pack id
    				string valLevel = info["level"] as string;
    				string valPieceWidth = info["piecesWidth"] as string;
    				string valPieceHeight = info["piecesHeight"] as string;
    				string valModeGroundByPuzzle = info["placePrecision"] as string;
    				string valModeShiningBtn = info["selfShining"] as string;
                                
    				// int.Parse throws on a missing or non-numeric value, so every listed key must
    				// be present in each entry. targetScore is parsed as an int before being
    				// widened to long.
    				int level = int.Parse(valLevel);
    				int indexPuzzle = int.Parse(valFlgIndex);
					// stage comes from the entry's own stage field, while the completion and clear
					// lookups below use the loop counter; the record time uses stage.
					int stage = Global.GetStageFromStageGroup(int.Parse(valStageGroup)); // stageGroup and stage are separated.
    				int piecesWidth = int.Parse(valPieceWidth);
    				int piecesHeight = int.Parse(valPieceHeight);
    				long targetScore = int.Parse(valTargetScore);
                    
                    int modeGroundByPuzzle = int.Parse(valModeGroundByPuzzle);
                    int modeShiningButton = int.Parse(valModeShiningBtn);

                    
    				bool flgNew = false;
    				bool flgClear = false;
    				bool flgLock = false;
    				float valAlphaForCardNew = 0f;
					// The extra image takes indexPuzzle - 1 and the main image takes indexPuzzle.
					// Both pass the pack as stageGroup + 1.
					string resNameEx = Global.GetCardImageEx(indexPuzzle - 1, Global.stageGroup + 1);
                    
                    float     recordTime = SaveManager.GetGameRecordTimeMMSecForMainGame(stage, Global.stageGroup);
    				string resName = null;
    				// Open card: it counts as cleared when its completion count is positive, and
    				// an uncleared card gets a record time of -1. A completed card not yet flagged
    				// as cleared is flagged now and gets a valAlphaForCardNew of 0.3. Because the
    				// flag is saved, that value appears only on the first list build after the
    				// clear.
    				if (flgExecuteByPath && !flgHasLockedItem) {
    					resName = Global.GetCardImage(indexPuzzle, Global.stageGroup + 1);
    				    flgNew = false;
                        flgClear = (SaveManager.GetCompleteCntForMainGame(countDown, Global.stageGroup) > 0)? true : false;
                        if(!flgClear){
                            recordTime = -1f;
                        }
    				    if(flgClear && !SaveManager.IsGameClearForMainGame(countDown, Global.stageGroup)){
                       
                            SaveManager.SetGameClearForMainGame(countDown, Global.stageGroup, true);
                            valAlphaForCardNew = 0.3f;
                            
                        }
    				    
    				} else {
                        // Locked card, either by order or by a missing pack item. It is marked new
                        // and locked, with no clear and no record time. Pack 0 locked cards get no
                        // image name, while other packs keep their image.
                        resName = (Global.stageGroup > 0)? Global.GetCardImage(indexPuzzle, Global.stageGroup + 1) : null;
    				    flgNew = true;
    				    flgClear = false;
    				    valAlphaForCardNew = 0f;
    				    flgLock = true;
    				    recordTime = -1f;
    				}
    				// Decides whether the next stage in the loop is open.
    				flgExecuteByPath = (SaveManager.GetCompleteCntForMainGame(countDown, Global.stageGroup) > 0)? true : false;

    				// CardListへの追加
    				cardList.AddCardMMSec(
												resName,
												resNameEx,
                                                flgNew,
                                                false,
                                                flgClear,
                                                flgHasLockedItem,
                                                flgLock,
                                                valAlphaForCardNew,
                                                stage,
                                                Global.stageGroup,
    											indexPuzzle,
                                                level,
                                                piecesWidth,
                                                piecesHeight,
                                                modeGroundByPuzzle,
                                                (int)targetScore,
											recordTimeMMSec: recordTime,
											selfShining: modeShiningButton
										);
                }
			}
			
			// Global.stageForLocal counts from 1 and the list index from 0, so stage 3 selects
			// index 2. The slide sound plays unless the first card is selected.
			cardList.selectIndex = Global.stageForLocal - 1; 
			cardList.Disp();
            
            if(cardList.selectIndex > 0) {
                Global.SePlayOneShot(audio, audioSlide);
            }
            // True only on the pass that builds the list; every later pass returns false.
            return true;
		}
        if (cardList != null) {
        // Swiping and buying are blocked while a footer or arrow button is held or while any
        // dialog flag is set. Both locks use the same condition.
        cardList.selectLocked = ((btnFooter.IsPush() || btnArrowLeft.IsPush() || btnArrowRight.IsPush() || (flgShowBuyLifeFlg) ||  (flgShowConfirmForChallenge) || flgShowConfirmForBack)? true : false);
            cardList.selectLockedForBuy =  ((btnFooter.IsPush() || btnArrowLeft.IsPush() || btnArrowRight.IsPush() || (flgShowBuyLifeFlg) ||  (flgShowConfirmForChallenge) || flgShowConfirmForBack)? true : false);
			cardList.Disp();

		}
        
		return false;
	}
	
    private void DispTitle() {
        
        if(cardList == null){ // すみません。生死判定の為に使ってます・・・
            
            sprTitle = null;
            return;
        }
	}
	
	/// <summary>
	/// ライフに関するマークを表示
	/// </summary>
	private void DispLifeMark() {
        
        if (lifeMark == null) {

            // The rect is ten 34-unit cells wide and one cell tall, at (298, 7) scaled. Update is
            // called once at creation.
            float width = 34f * ratioWidth * 10;
            float height = 34f * ratioHeight;
            lifeMark = new LifeMark(
                                      new Rect(
                                           298f * ratioWidth, 
                                           7f * ratioHeight, 
                                           width, height
                                           ));
            lifeMark.Update();
        }
        
        // Calls Update only when the full-life count differs from the cached value, then caches
        // the new count.
        if(currentAvailableLifeCount != LifeManager.GetFullLifeCount()){
            
            lifeMark.Update();
            currentAvailableLifeCount = LifeManager.GetFullLifeCount();
       }
       if (lifeMark != null) {
            
            lifeMark.Disp();
            
        }
    }

	
	/// <summary>
	/// ステージレベルを表示
	/// </summary>
	private void DispLevel() {
		
		if (levelNumber == null) {
			
            // Width is 88 + 22 + 20 = 130 units times ratioWidth.
            float width = 88f * ratioWidth + 22f * ratioWidth * 1f + 20f * ratioWidth;
            float height = 30f * ratioHeight;
            levelNumber = new LevelSmallNumber(new Rect(5f * ratioWidth, 5f * ratioHeight, width, height));
            
		}
		
		if (levelNumber != null) {
            
            levelNumber.Disp();
            
		}
	}
    
    
   /// <summary>
	/// 回復までの時間を表示
	/// </summary>
	private void DispTimeForRevival() {
        
        if (timeForRevival == null) {

            float width = 34f * ratioWidth * 10;
            float height = 34f * ratioHeight;
            timeForRevival = new TimeForRevival(
                                               new Rect(
                                                        134f * ratioWidth, 
                                                        5f * ratioHeight, 
                                                        width, height
                                                        ));
        }
        
        if (timeForRevival != null) {
            
            // The remaining revival time is read from LifeManager and handed over as a long on
            // every pass.
            timeForRevival.SetTime((long)LifeManager.GetCurrentRevivalTime());
            timeForRevival.Disp();
            
        }
    }


	/// <summary>
	/// ピースの数を表示
	/// </summary>
	private void DispPieses() {
		
		if (piesesNumber == null) {
			
            // Width is 88 + 24 + 70 = 182 units, centred horizontally. y is half the list's
            // bounding height below cardList.rect.y, plus 22 units, so cardList must already
            // exist.
            float width = 88f * ratioWidth + 24f * ratioWidth * 1f + 70f * ratioWidth;
            float height = 30f * ratioHeight;
            
            float ofsY = 22f * ratioHeight;
            float y = cardList.rect.y + cardList.boundingBoxHeight/2 + ofsY;
            piesesNumber = new PiesesNumber(new Rect((Screen.width - width) / 2, y, width, height));
            
		}
		
		if (piesesNumber != null) {
            
            piesesNumber.Disp();
            
		}

	}
	
    
	
	/// <summary>
	/// ページ数を表示
	/// </summary>
	private void DispPageNo() {
		
		if (pageNumber == null) {
			
            float width = 160f * ratioWidth;
            float height = 28f * ratioHeight;
            pageNumber = new PageNumber(new Rect(10f * ratioWidth, 55f * ratioHeight, width, height));
            
		}
		
		if (pageNumber != null) {
			
            UpdatePageNo();
            pageNumber.Disp();
            
		}
	}
	
	
	private void UpdatePageNo() {
		if (pageNumber != null) {
            
            
            // Shows the pack number counted from 1 against a fixed total of 6; stageGroup 2
            // displays page 3 of 6. The selected card does not change it.
            pageNumber.SetPageNo(Global.stageGroup + 1, 6);
			
		}
	}


	/// <summary>
	/// ターゲットスコアを表示
	/// </summary>
	private void DispTargetScore() {
		
		if (targetScore == null) {
			
            // Width is 234 + 24×7 + 20 = 422 units, centred and then shifted 40 units right. y is
            // 25 units below the level number, so DispLevel must run first. The alpha is set to 0
            // at creation.
            float width = 234f * ratioWidth + 24f * ratioWidth*7f + 20f * ratioWidth;
            float height = 28f * ratioHeight;
            float ofsY = 25f * ratioHeight;
            float y = levelNumber.rect.y + levelNumber.rect.height + ofsY;
            targetScore = new TargetScore(new Rect((Screen.width - width)/2
                                                   + 40f * ratioWidth, y, width, height));
            targetScore.alphaColor = 0;
		}
		
		if (targetScore != null) {
			
		}
	}
    
 	/// <summary>
	/// フッターボタンを表示
	/// </summary>
	private void DispFooterButtons() {
        
        // ここでボタンのつくりを行う。(超重要)
		if (btnFooter == null) {
			
            btnFooter = new FooterButtons();
			// The right button gets the shop scene name as its last argument. The left button has
			// none and is bound to GL_HARD_KEY_TYPE.BACK. Both play the push sound through
			// FirstPushedForCommonButton.
			btnFooter.SetRightButton(texBtnRightNormal, texBtnRightHighlight, texBtnRightSelect, texBtnRightDisable, Global.GetShopNameOfScene());
			btnFooter.btnRight.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
            btnFooter.SetLeftButton(texBtnLeftNormal, texBtnLeftHighlight, texBtnLeftSelect, texBtnLeftDisable, string.Empty);
			btnFooter.btnLeft.hardKeyType = GL_HARD_KEY_TYPE.BACK;
			btnFooter.btnLeft.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
            
		}
		
		if (btnFooter != null) {
			
			// Footer input stays locked while Global.showLoading is set; every NextScreen call in
			// this class sets that flag first.
			btnFooter.selectLocked = Global.showLoading; // ここに bool 代入してたけど、Global にしました
            btnFooter.Disp();
			if (btnFooter.btnRight.IsAction()) {

				// The right button only raises Global.showLoading here. That also locks the
				// footer, the band arrows and the page index.
				Global.showLoading = true;

			}

			if (btnFooter.btnLeft.IsAction()) {
                // Back closes any play dialog first and then toggles the back dialog, so a second
                // press while it is open closes it.
                flgShowConfirmForChallenge = false;
                ShowConfirmForBack();
			}
		}
	}

	/// <summary>
	///スコア
	/// </summary>
	private void DispScore() {
		
		if (score == null) {
			
			
            // Width is 88 + 24×7 + 20 = 276 units, centred plus 10 units right and 10 units above
            // the bottom edge. The value is refreshed from Global.totalScore on every pass.
            float width = 88f * ratioWidth + 24f * ratioWidth*7f + 20f * ratioWidth;
			float offsetPosX = 10f * ratioWidth;
			float height = 30f * ratioHeight;
			score = new Score(new Rect((Screen.width - width) / 2 + offsetPosX, Screen.height - height - 10f * ratioHeight, width, height));
		}
		
		if (score != null) {
            
			score.scoreValue = Global.totalScore;
			score.Disp();
		}
	}
    
    /// <summary>
	/// 記録時間
	/// </summary>
	private void DispRecordTime() {
		
        // The record time is shown only when the remaining target score is 0.
        // targetScore.scoreValue is written by UpdateLevelAndPieces later in the pass, so this
        // test sees the previous pass's value.
        if (targetScore.scoreValue > 0) {
            return;
        }
        
        if (recordTimeMMSec == null) {
            
            float w = 320f * ratioWidth;
            float h = 30f * ratioHeight;
            // Placed 20 units below the pieces readout.
            float ofsY = piesesNumber.rect.y + piesesNumber.rect.height + 20f * ratioHeight;
            recordTimeMMSec = new RecordTimeMMSecWithUsingItem(new Rect((Screen.width - w) / 2, ofsY, w, h),new Vector2(0f,0f));
            
        }
        if (recordTimeMMSec != null) {
            
            CharacterCard card = cardList.GetCurrentCard();
            // Uses selectIndex + 1 as the stage number, with the current card's own pack.
            int cnt = SaveManager.GetCompleteCntForMainGame(cardList.selectIndex+1, card.stageGroup);
            // A completed stage whose stored time is negative is shown with -10. Otherwise
            // Global.recordTimeMMSec is passed through unchanged.
            if (Global.recordTimeMMSec < 0f && cnt > 0)
            {
                //default
                recordTimeMMSec.SetTime(-10f);
            }   
            else
            {
                recordTimeMMSec.SetTime(Global.recordTimeMMSec);
            }           
            recordTimeMMSec.Disp();
            
        }
	}
  
    private void CalcMessageRoll() {
        
        
        if (messageRoll != null) {
            
			messageRoll.Calc();
            
		}
        
    }
	
	/// <summary>
	/// メッセージロールを表示
	/// </summary>
	private void DispMessageRoll() {
        
        if (messageRoll == null) {
        
            float w = Screen.width;
            float h = 30f * ratioHeight;
            float ofsY;
			// The roll sits 240 units above the bottom with ads and 135 without. The two float
			// arguments are 50 and 100 units scaled by ratioWidth.
			if(!Global.hideAds)
			{
	            ofsY = -240f * ratioHeight;
			}
			else
			{
				ofsY = -135f * ratioHeight;
			}
			messageRoll = new MessageRoll(new Rect(0f, Screen.height + ofsY , w, h), 50f * ratioWidth, 100f * ratioWidth);
            Hashtable info = null;
            // Message entries are numbered from 1 and read until the first null, so a gap in the
            // numbering ends the list. Each size is scaled by the screen ratios, and float.Parse
            // throws on a non-numeric size.
            int gameBalanceCnt = 1;
            do {

                info = MessageInfo.GetMessageInfo(gameBalanceCnt ++);
                if (info != null) {
                    
                    string valWidth = info["sizeWidth"] as string;
                    string valHeight = info["sizeHeight"] as string;
                    string valMsg = info["message"] as string;
                    
                    
                    float partWidth = float.Parse(valWidth) * ratioWidth;
                    float partHeight = float.Parse(valHeight) * ratioHeight;
                    messageRoll.Add(partWidth, partHeight, valMsg);
                    
                }
                
            } while (info != null);
            
        }
        
        if (messageRoll != null) {
            
			messageRoll.Disp();
            
		}
	}
    
	/// <summary>
	/// リソースエリアを帯表示(gettable to use in advertise)
	/// </summary>
	private void DispBand() {

        // Waits for cardList because the band is placed 230 units above the list's rect.y.
        if (cardList == null) {
            
            return;
        }
        
        if (spriteBandMain == null) {
            
            float h = ResList_SelPuzzle.Path_Band_h * ratioHeight;
            float ofsY = cardList.rect.y - 230f * ratioHeight;
            spriteBandMain = new Sprite(ResList_SelPuzzle.Path_Band);
            spriteBandMain.rect = new Rect(0, ofsY, Screen.width, h);
            spriteBandMain.scaleMode = ScaleMode.StretchToFill;
        }
        
        if (spriteBandMain != null) {
        
            spriteBandMain.Disp();
            
        }
        
        
        // The upper arrow sits just above the band, centred. It is visible (alpha 1) only when
        // stageGroup is above 0.
        if (btnArrowUpper == null) {
            
            float w = ResList_SelPuzzle.Path_Arrow_BtnSel2_w * ratioWidth;
            float h = ResList_SelPuzzle.Path_Arrow_BtnSel2_h * ratioHeight;
            float x = (Screen.width / 2) - (w / 2);
            float y = spriteBandMain.rect.y - h;
            string fileNameNormal = ResList_SelPuzzle.Path_Arrow_BtnSel2_Next_Normal;
            string fileNameSelect = ResList_SelPuzzle.Path_Arrow_BtnSel2_Next_Select;
            btnArrowUpper = new CustomButton(new Rect(x, y, w, h));
            btnArrowUpper.LoadRes(fileNameNormal, fileNameSelect, fileNameSelect, fileNameNormal);
            btnArrowUpper.alphaColor =  (Global.stageGroup > 0)? 1 : 0;
            btnArrowUpper.pushedCallBackFunc = new CallBackFunc(PushedArrowUpper);
        }
        
        
        
        if (btnArrowUpper != null) {
            
			// Locked while loading or while any dialog is open; the lower arrow uses the same
			// rule.
			btnArrowUpper.selectLocked = Global.showLoading || flgShowConfirmForBack || flgShowBuyLifeFlg || flgShowConfirmForChallenge ? true : false;
            btnArrowUpper.Disp();
        }
        
        if (btnArrowLower == null) {
            float w = ResList_SelPuzzle.Path_Arrow_BtnSel2_w * ratioWidth;
            float h = ResList_SelPuzzle.Path_Arrow_BtnSel2_h * ratioHeight;
            float x = (Screen.width / 2) - (w / 2);
            // The lower arrow starts one unit inside the band's bottom edge and is turned 180°. It
            // is visible only while stageGroup is below GameBalanceInfo.Count - 1; with 6 packs
            // that means up to stageGroup 4.
            float y = spriteBandMain.rect.y + spriteBandMain.rect.height +(-1f * ratioHeight);
            string fileNameNormal = ResList_SelPuzzle.Path_Arrow_BtnSel2_Next_Normal;
            string fileNameSelect = ResList_SelPuzzle.Path_Arrow_BtnSel2_Next_Select;
            btnArrowLower = new CustomButton(new Rect(x, y, w, h));
            btnArrowLower.LoadRes(fileNameNormal, fileNameSelect, fileNameSelect, fileNameNormal);
			btnArrowLower.rotAngle = 180f;
            btnArrowLower.alphaColor = (Global.stageGroup < (GameBalanceInfo.Count - 1))? 1 : 0;
            btnArrowLower.pushedCallBackFunc = new CallBackFunc(PushedArrowLower);
        }

        
        if (btnArrowLower != null) {
         
 			btnArrowLower.selectLocked = Global.showLoading || flgShowConfirmForBack || flgShowBuyLifeFlg || flgShowConfirmForChallenge ? true : false;
            btnArrowLower.Disp();
           
        }
        
        
	}
    private void PushedArrowUpper(int index) {

        // Reloads this same scene. SceneChangeNotification applies the new pack and resets the
        // stage to 1. If stageGroup were 0, the result -1 would count as no change there.
        valSetStageGroup = Global.stageGroup - 1;

        Global.showLoading = true;
        Global.disabledFadeBlackOut = true;
        NextScreen("SelectPuzzle", GL_FADE_TYPE.NORMAL, Global.fadeDuration);

        
    }
    
    private void PushedArrowLower(int index) {
        
        // Same as the upper arrow, but one pack forward.
        valSetStageGroup = Global.stageGroup + 1;

        Global.showLoading = true;
        Global.disabledFadeBlackOut = true;
        NextScreen("SelectPuzzle", GL_FADE_TYPE.NORMAL, Global.fadeDuration);

    }
    
	/// <summary>
	/// 帯に書くテキスト類を表示
	/// </summary>
    void DispTenTenTen() {
        
        if (cardList == null){
            
            return;
        }
        // Built once piesesNumber exists, with one 20-unit cell per card. For example, 25 cards
        // give 500 units, centred 55 units below the pieces readout.
        if (pageIndex == null && piesesNumber != null){
            float w = 20f * ratioWidth * cardList.Count;
            float h = 30f * ratioHeight;
            float ofsY = piesesNumber.rect.y + piesesNumber.rect.height + 55f * ratioHeight;
            pageIndex = new TenTenTen (new Rect((Screen.width / 2) - (w / 2), ofsY, w, h), cardList.Count, new CallBackFunc(SetPageSkip), 30f);
        }
        if (pageIndex != null) {
            // Mirrors the list's selection on every pass. Picking an entry calls SetPageSkip,
            // which moves the list straight to that index.
            pageIndex.selectIndex = cardList.selectIndex;
            pageIndex.selectLocked = Global.showLoading || flgShowConfirmForBack || flgShowBuyLifeFlg || flgShowConfirmForChallenge ? true : false;
            pageIndex.Disp();
            
        } 
        
    }
    
    void SetPageSkip (int index){
     
        cardList.selectIndex = index; 
        
    }


    /// <summary>
	/// 矢印のアニメーション用の数値を計算する
	/// </summary>
    void CalcArrow() {
        
        
        // The counter grows by 10 per second of frame time and wraps at 2π, so one full sway takes
        // about 0.63 s. At 60 fps it grows about 0.167 per frame.
        valArrowAnimeCnt += Time.deltaTime / 0.1f;
        
        if (valArrowAnimeCnt >= Mathf.PI * 2f) {
            
            valArrowAnimeCnt = 0f;
            
        }
    }
    
    /// <summary>
	/// 矢印を表示する
	/// </summary>
    void DispArrow() {

        if (cardList == null){
            
            return;
        }
        
        
        // Both arrows share one size and sit 60 units above the list's rect.y, 180 units either
        // side of the screen centre.
        float w = ResList_SelPuzzle.Path_Arrow_BtnSel1_w * ratioWidth;
        float h = ResList_SelPuzzle.Path_Arrow_BtnSel1_h * ratioHeight;
        float y = cardList.rect.y - 60f * ratioHeight; // top
        
        if (btnArrowRight == null) {
                        
                        
            Texture tex1 = Resources.Load(ResList_SelPuzzle.Path_Arrow_BtnSel1_Next_Normal) as Texture;
            Texture tex2 = Resources.Load(ResList_SelPuzzle.Path_Arrow_BtnSel1_Next_Select) as Texture;

            btnArrowRight = new CustomButton(new Rect(
            Screen.width / 2 + 180f * ratioWidth
                                                      , y, w, h));
            btnArrowRight.SetRes(tex1, tex2, tex2, tex1);
            btnArrowRight.pushedCallBackFunc = new CallBackFunc(RightArrowPushed);
            btnArrowRight.animeFinenessForAlpha = 20f;
            btnArrowRight.depth = 1100;
            
            
            // Alpha is 1 only while selectIndex is below Count - 1; with 25 cards that is indexes
            // 0 to 23.
            btnArrowRight.alphaColor = (cardList.selectIndex < (cardList.Count - 1))? 1 : 0;
            btnArrowRight.Disp();
            btnArrowRight.ResetAnimeForAlpha();
        }
        if (btnArrowRight != null) {
            // The arrows sway ±9 units horizontally, the left one opposite to the right. Presses
            // are blocked while the list is flicked or any dialog is open, but Global.showLoading
            // does not block them.
            float x = Mathf.Sin(valArrowAnimeCnt) * 9f;
            btnArrowRight.alphaColor = (cardList.selectIndex < (cardList.Count - 1))? 1 : 0;
            btnArrowRight.posOfs = new Vector2(x, 0);
            btnArrowRight.selectLocked = ((cardList.IsFlick || flgShowConfirmForChallenge || flgShowConfirmForBack || flgShowBuyLifeFlg))? true : false;
            btnArrowRight.Disp();
            
            
        }
            
        if (btnArrowLeft == null) {
            
            
            Texture tex1 = Resources.Load(ResList_SelPuzzle.Path_Arrow_BtnSel1_Back_Normal) as Texture;
            Texture tex2 = Resources.Load(ResList_SelPuzzle.Path_Arrow_BtnSel1_Back_Select) as Texture;
            btnArrowLeft = new CustomButton(new Rect(Screen.width / 2 - 180f * ratioWidth - w, y, w, h));
            btnArrowLeft.SetRes(tex1, tex2, tex2, tex1);
            btnArrowLeft.pushedCallBackFunc = new CallBackFunc(LeftArrowPushed);
            btnArrowLeft.rotAngle = 180f;
            
            // animeFinenessForAlpha is 0 for the first display and the reset call. It is then set
            // to 20, so later alpha changes use the same value as the right arrow.
            btnArrowLeft.animeFinenessForAlpha = 0;
            btnArrowLeft.depth = 1100;
            btnArrowLeft.alphaColor = (cardList.selectIndex > 0)? 1 : 0;
            btnArrowLeft.Disp();
            btnArrowLeft.ResetAnimeForAlpha();
            btnArrowLeft.animeFinenessForAlpha = 20f;
            
        }
        if (btnArrowLeft != null) {
            float x = Mathf.Sin(valArrowAnimeCnt) * -9f;
            btnArrowLeft.alphaColor = (cardList.selectIndex > 0)? 1 : 0;
            btnArrowLeft.posOfs = new Vector2(x, 0);
            btnArrowLeft.selectLocked = ((cardList.IsFlick || flgShowConfirmForChallenge || flgShowConfirmForBack || flgShowBuyLifeFlg))? true : false;
            btnArrowLeft.Disp();
            
            
        }
    }
	
    public void RightArrowPushed(int index) {
        
         // Moves the selection by one and plays the slide sound. The index is not bounded here;
         // DispArrow's alpha rules hide the arrow at each end.
         cardList.selectIndex ++;
         AudioPlaySeForSlide(1);
    }
	
    public void LeftArrowPushed(int index) {
        
        
        
         cardList.selectIndex --;
         AudioPlaySeForSlide(-1);
    }
    
	// 矢印がおされたときの効果音のため
    public void AudioPlaySeForSlide(int index) {

        // The int parameter is ignored, so this method can also serve as the list's page-change
        // callback.
        Global.SePlayOneShot(audio, audioSlide);
    }
    
    
    /// <summary>
	/// ページ切り替わり時の処理
	/// </summary>
    public void UpdateLevelAndPieces () {
        
        
        // The level readout shows SaveManager.GetLevelForMainGame(0), not the card's level. Pieces
        // are width × height; 6 × 4 gives 24.
        CharacterCard card = cardList.GetCurrentCard();
        levelNumber.number = SaveManager.GetLevelForMainGame (0);
        
        piesesNumber.number = card.piecesW * card.piecesH;

        
       
        // Copies the card's record times into Global, where DispRecordTime reads them on the next
        // pass.
        Global.recordTime = card.recordTime;
        Global.recordTimeMMSec = card.recordTimeMMSec;
        
        // The remaining score is the card's target minus Global.totalScore, floored at 0. A target
        // of 5000 with 3200 scored gives 1800; with 6000 scored it gives 0.
        long val = card.targetScore - Global.totalScore;
    
        if (val < 0) {
            
            val = 0;
        }
        
        targetScore.scoreValue = val;
        
        
    }

    
    private void SelectCard (int index) {
        
        // Index 0 is the OK button added first in the play dialog; any other index closes the
        // dialog. On OK the card's values go to Global for the main game, and the stage is
        // remembered in stageForLocal. The card's execute flag is set and the dialog is locked
        // against a second press.
        if (index == 0) {
            
            Global.SetupForMainGame(
                                        cardCurrent.stage,
                                        cardCurrent.stageGroup,
                                        cardCurrent.puzzleIndex,
                                        cardCurrent.level,
                                        cardCurrent.piecesW,
                                        cardCurrent.piecesH,
                                        cardCurrent.resName,
                                        cardCurrent.resNameEx,
                                        cardCurrent.placePrecision,
                                        cardCurrent.selfShining
                                        );
            Global.stageForLocal = cardCurrent.stage;
            
            // ここでループの処理が移った
            cardCurrent.execute = true;

            Global.SePlayOneShot(audio, audioSeleted);
            
            confirmChallenge.selectLocked = true;
        } else {
            
            flgShowConfirmForChallenge = false;
            
        }
    }
    private void SelectCardInFull (int index) {

        // Same as SelectCard, except that it first refills lives and consumes one ADD_FULL_LIFE
        // item. This variant is offered only when no life is available and at least one such item
        // is held.
        if (index == 0) {

            LifeManager.RevivalLifeCountFull();
            SaveManager.UseItem(GL_ITEM_TYPE.ADD_FULL_LIFE, 1);
            Global.SetupForMainGame(cardCurrent.stage, 
                                    cardCurrent.stageGroup,
                                    cardCurrent.puzzleIndex, 
                                    cardCurrent.level, 
                                    cardCurrent.piecesW, 
                                    cardCurrent.piecesH, 
                                    cardCurrent.resName,
                                    cardCurrent.resNameEx,
                                    cardCurrent.placePrecision, 
                                    cardCurrent.selfShining
                                    );
            Global.stageForLocal = cardCurrent.stage;
            
            // ここでループの処理が移った
            cardCurrent.execute = true;
            
            Global.SePlayOneShot(audio, audioSeleted);
            
            confirmChallenge.selectLocked = true;
        } else {
            
            flgShowConfirmForChallenge = false;
            
        }
    }

    private void SelectCardInNoLife (int index) {
        // Every button of the no-life dialog leads to the shop, on page 3 with normal items. The
        // dialog flag is cleared first.
        flgShowConfirmForChallenge = false;
        Global.showLoading = true;
        if (index == 0) {
            Global.defaultPageForShop = 3;
        } else {
            Global.defaultPageForShop = 3;
        }

        Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_NORMAL;
        NextScreen(Global.GetShopNameOfScene(), GL_FADE_TYPE.NORMAL, Global.fadeDuration);
    }
    
    
    /// <summary>
	/// 挑戦確認を出す場所
	/// </summary>
    private void ShowConfirmForChallenge (int index) {
        // Waits 0.005 s before deciding, so a touch that turns into a flick does not open the
        // dialog.
        StartCoroutine(ShowConfirmForChallengeForWait(0.005f,index));
    }
 
    IEnumerator ShowConfirmForChallengeForWait (float time, int index) {
        yield return new WaitForSeconds(time);
        // Opens only if the list is not flicking and the pressed index is still the selected one.
        // cardCurrent is captured here, and it is the card the dialog callbacks start.
        if (!cardList.IsFlick && (cardList.selectIndex == index)) {
            cardCurrent = cardList.GetCurrentCard();
            flgShowConfirmForChallenge = true;
            if (confirmChallenge != null) {
                
                confirmChallenge.selectLocked = false;
                
            }
        }
    }
    
    /// <summary>
	/// 挑戦時の処理
	/// </summary>
    private void ExecuteCard (int index) {
        
        // Registered as the list's execute callback; leaves for the MainGame scene.
        Global.showLoading = true;
        NextScreen("MainGame", GL_FADE_TYPE.NORMAL, Global.fadeDuration);

    }
    
    /// <summary>
	/// 購入時の処理
	/// </summary>
    private void BuyCard (int index) {
        
        // Registered as the list's buy callback; opens the shop on page 2 with normal items.
        Global.showLoading = true;
        Global.defaultPageForShop = 2;
        Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_NORMAL;
        NextScreen(Global.GetShopNameOfScene(), GL_FADE_TYPE.NORMAL, Global.fadeDuration);
    }
    
    /// <summary>
	/// 広告を表示
	/// </summary>
	private void DispAds() {
		
		// Builds the ad line on the first call and draws it. SceneChangeNotification saves its
		// current index whenever it exists.
		if (adLine == null) {
			
            adLine = new AdLIne();
            
		}
		
		if (adLine != null) {
			
			adLine.Disp();
            
		}
	}
	
	void CloseConfirmMenuByHeart (int index) {
		
        // Clearing the flag makes DispConfirmMenuBuyHeart drop the menu on the next pass.
        flgShowBuyLifeFlg = false;
		
	}
	/// <summary>
	/// ライフを回復するライフの確認ダイアログ
	/// </summary>
	private void DispConfirmMenuBuyHeart() {
		
        if (flgShowBuyLifeFlg == false) {            

           // The dialog is discarded while closed, so it is rebuilt with fresh text and layout if
           // opened again.
           confirmBuyHeart = null;
           return;
        }
        
        if (confirmBuyHeart == null) {
			
			Vector2 boundingOfs = new Vector2(0f, 0f);
            Vector2 msgOfs = new Vector2(0f, 0f);
            Vector2 btnOfs = new Vector2(0f, 0f);
			
            float boundingWidth = ResList_SelPuzzle.Path_Confirm_BuyHeart_w * ratioWidth;
            float boundingHeight = ResList_SelPuzzle.Path_Confirm_BuyHeart_h * ratioHeight;
            
            // All three offset vectors are zero, so the real size equals the scaled resource size.
            // The box is centred and then raised by half a button height.
            float realWidth = boundingWidth + (boundingOfs.x * ratioWidth) ;
            float realHeight = boundingHeight + (boundingOfs.y * ratioHeight);
            
            float btnWidth = ResList_SelPuzzle.Path_Confirm_BuyHeart_BtnSel_w * ratioWidth;
            float btnHeight = ResList_SelPuzzle.Path_Confirm_BuyHeart_BtnSel_h * ratioHeight;
            float btnPosX = msgOfs.x * ratioWidth;
            float btnPosY = realHeight + 0f * ratioHeight;           
            
            float x = (Screen.width - realWidth) / 2;
			float y = (Screen.height - realHeight) / 2 - (btnHeight * 1 / 2);
            Rect posCustomButton = new Rect(x, y, realWidth, realHeight);
            Rect posGuiBtn = new Rect(btnPosX, btnPosY, btnWidth, btnHeight);
			GUIStyle styMessage = new GUIStyle();
            GUIStyleState textColorState = new GUIStyleState();
            textColorState.textColor = new Color(0, 0, 0, 1);
            styMessage.normal = textColorState;
            styMessage.alignment = TextAnchor.MiddleCenter;

            if (Global.fontForMessage != null) {

                 styMessage.font = Global.fontForMessage;

            } else {

                 styMessage.fontSize = 12;
            }
			
            
            // The message is the two resource strings with deltaHeartCount between them. The only
            // button is index 0, and any press closes the dialog.
            confirmBuyHeart = new ConfirmMenu(ResList_SelPuzzle.Path_Confirm_BuyHeart, posCustomButton, posGuiBtn, false, ResList_SelPuzzle.Message_Confirm_BuyHeart1 + deltaHeartCount + ResList_SelPuzzle.Message_Confirm_BuyHeart2, styMessage);
            confirmBuyHeart.pushedCallBackFunc = new CallBackFunc(CloseConfirmMenuByHeart);
            confirmBuyHeart.scaleWidthForText = ratioWidth;
            confirmBuyHeart.scaleHeightForText = ratioHeight;
            // Centres the one button, e.g. (400 - 120) / 2 = 140 units.
            confirmBuyHeart.offsetPosForWidth = (realWidth - btnWidth) / 2;
            // With realHeight 300 and btnHeight 60 this gives -150 + (150 - 60) / 2 = -105.
            confirmBuyHeart.offsetPosForHeight = - (realHeight / 2) + ((realHeight / 2 - btnHeight) / 2);
            confirmBuyHeart.textOffsetPosition = new Vector2(0f, - (realHeight / 4) + 5f * ratioHeight);
            
            string pathNor = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Normal;
            string pathSel = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Select;
            string pathDis = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Disabled;
            confirmBuyHeart.AddButton(0, pathNor, pathSel, pathSel, pathDis, new Vector2(0f, -5f * ratioHeight), ResList_Game.Message_Dialog_Hint_General_Ok);
        }
        if (confirmBuyHeart != null) {
            
			confirmBuyHeart.Disp();
            
		}
	}
    
	private void PushOutSideMenuButton(int index){

        // A tap outside the dialog closes the play dialog.
        flgShowConfirmForChallenge = false;

    }

    private void DispConfirmMenuForChange() {

        if (flgShowConfirmForChallenge == false) {
            
            // Closing drops both the dialog and the outside button, so the variant below is chosen
            // afresh each time the dialog opens.
            confirmChallenge = null;
            menuOutSideButton = null;
            return;
        }
        
        if (confirmChallenge == null) {
			
			GUIStyle styMessage = new GUIStyle();
            GUIStyleState textColorState = new GUIStyleState();
            textColorState.textColor = new Color(0, 0, 0, 1);
            styMessage.normal = textColorState;
            styMessage.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null) {

                 styMessage.font = Global.fontForMessage;

            } else {

                 styMessage.fontSize = 12;
            }
            
            
            // With an available life the dialog offers Play and Cancel through SelectCard.
            // Otherwise, if an ADD_FULL_LIFE item is held, it offers the full-life variant through
            // SelectCardInFull. Otherwise it offers the no-life shop variant through
            // SelectCardInNoLife.
            confirmChallengeInAvailable = LifeManager.HasAvailableLife();
			if(confirmChallengeInAvailable){

	            //ここ、playを表示させたり、buyを表示させたり
	            float w = ResList_SelPuzzle.Path_Confirm_Play_w * ratioWidth;
	            float h = ResList_SelPuzzle.Path_Confirm_Play_h * ratioHeight;
	            float w1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_w * ratioWidth;
	            float h1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_h * ratioHeight;
	            float ofsX = 0f * ratioWidth;
	            float ofsY = h;
	            
	            float x = 0f; 
	            float y = 0f; 
	            
	            Rect posCustomButton = new Rect(x, y, w, h);
	            Rect posGuiBtn = new Rect(ofsX, ofsY, w1, h1);
	            
	            confirmChallenge = new ConfirmMenu(ResList_SelPuzzle.Path_Confirm_Play, posCustomButton, posGuiBtn, true, ResList_SelPuzzle.Message_Confirm_Play, styMessage);
	            confirmChallenge.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
	            confirmChallenge.pushedCallBackFunc = new CallBackFunc(SelectCard);
	            confirmChallenge.scaleWidthForText = ratioWidth;
	            confirmChallenge.scaleHeightForText = ratioHeight;
	            // Centres a button in each half of the dialog. With w 400 and w1 120, (200 - 120)
	            // / 2 gives 40, and Cancel is offset 80 from OK.
	            confirmChallenge.offsetPosForWidth = (w / 2 - w1) / 2;
	            confirmChallenge.offsetPosForHeight = - (h / 2) + ((h / 2 - h1) / 2);
	            confirmChallenge.textOffsetPosition = new Vector2(0f, - (h / 4) + 5f * ratioHeight);
	            
	            string pathNor = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Normal;
	            string pathSel = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Select;
	            confirmChallenge.AddButton(0, pathNor, pathSel, pathSel, pathNor, new Vector2(0, -5f * ratioHeight), ResList_SelPuzzle.Message_Confirm_Play_Ok);
	            confirmChallenge.AddButton(1, pathNor, pathSel, pathSel, pathNor, new Vector2(confirmChallenge.offsetPosForWidth * 2f, -5f * ratioHeight), ResList_SelPuzzle.Message_Confirm_Play_Cancel);
	            // Centred using the bounding box, which is read after the buttons were added.
	            confirmChallenge.offsetPosX = ((Screen.width - confirmChallenge.boundingBoxWidth) / 2);
	            confirmChallenge.offsetPosY = ((Screen.height - confirmChallenge.boundingBoxHeight) / 2);
			}else{
				
				if(SaveManager.GetItemCount(GL_ITEM_TYPE.ADD_FULL_LIFE) > 0){
					
					//full以上のアイテムがある場合
					
		            float w = ResList_SelPuzzle.Path_Confirm_Full_Life_Background_w * ratioWidth;
		            float h = ResList_SelPuzzle.Path_Confirm_Full_Life_Background_h * ratioHeight;
		            float w1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_w * ratioWidth;
		            float h1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_h * ratioHeight;
		            float ofsX = 0f * ratioWidth;
		            float ofsY = h;
		            
		            float x = 0f; 
		            float y = 0f; 
		            
		            Rect posCustomButton = new Rect(x, y, w, h);
		            Rect posGuiBtn = new Rect(ofsX, ofsY, w1, h1);
		            
		            confirmChallenge = new ConfirmMenu(ResList_SelPuzzle.Path_Confirm_Full_Life_Background, posCustomButton, posGuiBtn, true, ResList_SelPuzzle.Message_Confirm_Play_Full_Life, styMessage);
		            confirmChallenge.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
		            confirmChallenge.pushedCallBackFunc = new CallBackFunc(SelectCardInFull);
		            confirmChallenge.scaleWidthForText = ratioWidth;
		            confirmChallenge.scaleHeightForText = ratioHeight;
		            confirmChallenge.offsetPosForWidth = (w / 2 - w1) / 2;
		            confirmChallenge.offsetPosForHeight = - (h / 2) + ((h / 2 - h1) / 2);
		            confirmChallenge.textOffsetPosition = new Vector2(0f, - (h / 4) + 5f * ratioHeight);
		            
		            string pathNor = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Normal;
		            string pathSel = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Select;
		            confirmChallenge.AddButton(0, pathNor, pathSel, pathSel, pathNor, new Vector2(0, -5f * ratioHeight), ResList_SelPuzzle.Message_Confirm_Play_Ok);
		            confirmChallenge.AddButton(1, pathNor, pathSel, pathSel, pathNor, new Vector2(confirmChallenge.offsetPosForWidth * 2f, -5f * ratioHeight), ResList_SelPuzzle.Message_Confirm_Play_Cancel);
		            confirmChallenge.offsetPosX = ((Screen.width - confirmChallenge.boundingBoxWidth) / 2);
		            confirmChallenge.offsetPosY = ((Screen.height - confirmChallenge.boundingBoxHeight) / 2);
				}else{
					
					//no life 
					
		            float w = ResList_SelPuzzle.Path_Confirm_NoLife_Background_w * ratioWidth;
		            float h = ResList_SelPuzzle.Path_Confirm_NoLife_Background_h * ratioHeight;
		            float w1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_w * ratioWidth;
		            float h1 = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_h * ratioHeight;
		            float ofsX = 0f * ratioWidth;
		            float ofsY = h;
		            
		            float x = 0f; 
		            float y = 0f; 
		            
		            Rect posCustomButton = new Rect(x, y, w, h);
		            Rect posGuiBtn = new Rect(ofsX, ofsY, w1, h1);
		            
		            confirmChallenge = new ConfirmMenu(ResList_SelPuzzle.Path_Confirm_NoLife_Background, posCustomButton, posGuiBtn, true, ResList_SelPuzzle.Message_Confirm_NoLife, styMessage);
		            confirmChallenge.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
		            confirmChallenge.pushedCallBackFunc = new CallBackFunc(SelectCardInNoLife);
		            confirmChallenge.scaleWidthForText = ratioWidth;
		            confirmChallenge.scaleHeightForText = ratioHeight;
		            confirmChallenge.offsetPosForWidth = (w / 2 - w1) / 2;
		            confirmChallenge.offsetPosForHeight = - (h / 2) + ((h / 2 - h1) / 2);
		            confirmChallenge.textOffsetPosition = new Vector2(0f, - (h / 4) + 5f * ratioHeight);
		            
		            string fullPathNor = ResList_SelPuzzle.Path_Confirm_Play_NoLife_Full_Normal;
		            string fullPathSel = ResList_SelPuzzle.Path_Confirm_Play_NoLife_Full_Select;
		            // Button 0 is the full-life image with no label, and buttons 1 to 3 are the
		            // labelled buy options. SetButtonRect below gives all four their final rects.
		            confirmChallenge.AddButton(0, fullPathNor, fullPathSel, fullPathSel, fullPathNor, new Vector2(74f * ratioWidth, 412f * ratioHeight), string.Empty);

		            
		            string pathNor = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Normal;
		            string pathSel = ResList_SelPuzzle.Path_Confirm_Play_BtnSel_Select;
		            confirmChallenge.AddButton(1, pathNor, pathSel, pathSel, pathNor, new Vector2(74f * ratioWidth, 412f * ratioHeight), ResList_SelPuzzle.Message_Buy_01);
		            confirmChallenge.AddButton(2, pathNor, pathSel, pathSel, pathNor, new Vector2(284f * ratioWidth, 412f * ratioHeight), ResList_SelPuzzle.Message_Buy_03);
		            confirmChallenge.AddButton(3, pathNor, pathSel, pathSel, pathNor, new Vector2(179f * ratioWidth , 480f * ratioHeight), ResList_SelPuzzle.Message_Buy_06);
		            confirmChallenge.offsetPosX = ((Screen.width - confirmChallenge.boundingBoxWidth) / 2);
		            // The vertical position uses the background height h, not the bounding box.
		            // The same value anchors the timer so it lines up with the fourth caption's
		            // row.
		            float offySub = (Screen.height - h) / 2;
		            confirmChallenge.offsetPosY = offySub;

					confirmChallenge.addImage(ResList_SelPuzzle.Path_Confirm_NoLife_Caption1,new Rect(ResList_SelPuzzle.Path_Confirm_NoLife_Caption1_x * ratioWidth,ResList_SelPuzzle.Path_Confirm_NoLife_Caption1_y  * ratioHeight, ResList_SelPuzzle.Path_Confirm_NoLife_Caption1_w * ratioWidth,ResList_SelPuzzle.Path_Confirm_NoLife_Caption1_h * ratioHeight));
					
					confirmChallenge.addImage(ResList_SelPuzzle.Path_Confirm_NoLife_Caption2,new Rect(ResList_SelPuzzle.Path_Confirm_NoLife_Caption2_x * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption2_y * ratioHeight, ResList_SelPuzzle.Path_Confirm_NoLife_Caption2_w * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption2_h * ratioHeight));
					
					confirmChallenge.addImage(ResList_SelPuzzle.Path_Confirm_NoLife_Caption3,new Rect(ResList_SelPuzzle.Path_Confirm_NoLife_Caption3_x * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption3_y * ratioHeight, ResList_SelPuzzle.Path_Confirm_NoLife_Caption3_w * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption3_h * ratioHeight));
					
					confirmChallenge.addImage(ResList_SelPuzzle.Path_Confirm_NoLife_Caption4,new Rect(ResList_SelPuzzle.Path_Confirm_NoLife_Caption4_x * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption4_y * ratioHeight, ResList_SelPuzzle.Path_Confirm_NoLife_Caption4_w * ratioWidth, ResList_SelPuzzle.Path_Confirm_NoLife_Caption4_h * ratioHeight));
					
					float W = ResList_SelPuzzle.Path_Confirm_Play_NoLife_Full_Normal_w * ratioWidth;
					float H = ResList_SelPuzzle.Path_Confirm_Play_NoLife_Full_Normal_h * ratioHeight;
					confirmChallenge.SetButtonRect(0, new Rect(150 * ratioWidth, 238  * ratioHeight, W , H));//full
					confirmChallenge.SetButtonRect(1, new Rect(74 * ratioWidth, 410 * ratioHeight, w1 , h1));
					confirmChallenge.SetButtonRect(2, new Rect(284 * ratioWidth, 410 * ratioHeight, w1 , h1));
					confirmChallenge.SetButtonRect(3, new Rect(179 * ratioWidth, 490 * ratioHeight, w1 , h1));
					
					//timerをセットしよう
					float wFR = 34f * ratioWidth * 10;
		            float hFR = 34f * ratioHeight;
					TimeForRevival tfr = new TimeForRevival(
	                                               new Rect(
	                                                        290f * ratioWidth, 
	                                                        offySub + ResList_SelPuzzle.Path_Confirm_NoLife_Caption4_y * ratioHeight,
	                                                        wFR, hFR
	                                                        ));
					tfr.setShowLabel(false);
					confirmChallenge.setTimeForRevival(tfr);
					
				}
				//全画面をクリックしてメニュー表示を消すためのコリジョン
				if(menuOutSideButton == null){
					
					menuOutSideButton = new ScreenButton();
					menuOutSideButton.pushedCallBackFunc = new CallBackFunc(PushOutSideMenuButton);

				}
			}
		}
        if (confirmChallenge != null) {
            
			confirmChallenge.Disp();
            
		}
        
        if(menuOutSideButton != null){

            // Drawn after the dialog on every pass while the dialog is open.
            menuOutSideButton.Disp();            
            
        }
	}
    
    private void ShowConfirmForBack() {
        
        // Toggles the back dialog. It also re-enables input on an existing menu, since
        // SelectConfirmForBack locks it on every press.
        flgShowConfirmForBack = (flgShowConfirmForBack == false)? true : false;
        
        if (confirmMenuBack != null) {
            
            confirmMenuBack.selectLocked = false;
        }
        
    }
    
    private void DispConfirmMenuForBack() {
        
        if (flgShowConfirmForBack == false) {
            
            // Dropped while closed, so it is rebuilt when opened again.
            confirmMenuBack = null;
            return;
        }
        
        if (confirmMenuBack == null) {
			
            float w = ResList_SelPuzzle.Path_Back_w * ratioWidth;
            float h = ResList_SelPuzzle.Path_Back_h * ratioHeight;
            float w1 = ResList_SelPuzzle.Message_SelBtn_Select_w * ratioWidth;
            float h1 = ResList_SelPuzzle.Message_SelBtn_Select_h * ratioHeight;
            float ofsX = 0f * ratioWidth;
            float ofsY = h;
            
            float x = 0f; 
            float y = 0f; 
            
            Rect posCustomButton = new Rect(x, y, w, h);
            Rect posGuiBtn = new Rect(ofsX, ofsY, w1, h1);
			GUIStyle styMessage = new GUIStyle();
            GUIStyleState textColorState = new GUIStyleState();
            textColorState.textColor = new Color(0, 0, 0, 1);
            styMessage.normal = textColorState;
            styMessage.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null) {

                 styMessage.font = Global.fontForMessage;

            } else {

                 styMessage.fontSize = 12;
            }
            
            confirmMenuBack = new ConfirmMenu(ResList_SelPuzzle.Path_Back, posCustomButton, posGuiBtn, true, ResList_SelPuzzle.Message_Back, styMessage);
            confirmMenuBack.delegateFirstPushedFunc = new CallBackFunc(FirstPushedForCommonButton);
            confirmMenuBack.pushedCallBackFunc = new CallBackFunc(SelectConfirmForBack);
            confirmMenuBack.scaleWidthForText = ratioWidth;
            confirmMenuBack.scaleHeightForText = ratioHeight;
            confirmMenuBack.offsetPosForWidth = (w / 2 - w1) / 2;
            confirmMenuBack.offsetPosForHeight = - (h / 2) + ((h / 2 - h1) / 2);
            confirmMenuBack.textOffsetPosition = new Vector2(0f, - (h / 4) + 5f * ratioHeight);
            
            string pathNor = ResList_SelPuzzle.Message_SelBtn_Normal;
            string pathSel = ResList_SelPuzzle.Message_SelBtn_Select;
            confirmMenuBack.AddButton(0, pathNor, pathSel, pathSel, pathNor, new Vector2(0, -5f * ratioHeight), ResList_SelPuzzle.Message_Back_Ok);
            confirmMenuBack.AddButton(1, pathNor, pathSel, pathSel, pathNor, new Vector2(confirmMenuBack.offsetPosForWidth * 2f, -5f * ratioHeight), ResList_SelPuzzle.Message_Back_Cancel);
            confirmMenuBack.offsetPosX = ((Screen.width - confirmMenuBack.boundingBoxWidth) / 2);
            confirmMenuBack.offsetPosY = ((Screen.height - confirmMenuBack.boundingBoxHeight) / 2);
		}
        if (confirmMenuBack != null) {
            
			confirmMenuBack.Disp();
            
		}
	}
	
	private void SelectConfirmForBack(int index) {
		// Locks the menu at once so a second press cannot fire. OK (index 0) goes to the Title
		// scene; Cancel clears the flag, which drops the menu on the next pass.
		confirmMenuBack.selectLocked = true;
		if (index == 0) {
            
			Global.showLoading = true;
			NextScreen("Title", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
			
		} else {
            
			flgShowConfirmForBack = false;
			
		}
	}
    
    private void FirstPushedForCommonButton(int index) {
		
        // Shared first-press callback that plays the button sound for the footer buttons and the
        // play and back dialogs.
        Global.SePlayOneShot(audio, audioButtonPushed);
		
	}
	
	
    void SceneChangeNotification () {
        
		Debug.Log("## SceneChangeNotification. ##");
        // Applies a pending pack change from the band arrows and starts that pack at stage 1; -1
        // leaves both unchanged. Timers are reset, the ad line index is saved and the banner is
        // hidden on every call.
        if (valSetStageGroup >= 0) {
            
            Global.stageForLocal = 1;
            Global.stageGroup = valSetStageGroup;
        }
        
        TimerManager.Reset();
        
		if (adLine != null) {
            
			adLine.SaveCurrentIndex();
            
		}
        
		// バナーを非表示
		AdBannerObserver.HideBanner();

		
    }
    
    void OnApplicationPause(bool pauseStatus) {

        Debug.Log("#### Game Pause #### IN TITLE SCENE   !!!!!!!!!!!! ");

        // Resuming the app restarts LifeManager's internal time, and pausing it stops that time.
        if (pauseStatus == false) {
            
            LifeManager.StartInternalTime();
            
        }else{
            
            LifeManager.StopInternalTime();

        }
   
     }

    /// <summary>
    /// Start sets the banner status field to IN_CHECK.
    /// </summary>
    private enum SHOW_BANNER_STATUS {
        IN_CHECK = 0,
        NO_ERROR = 1,
        ERROR = 2,
    }
}
