/*
 * Runs one play session of a jigsaw stage as a Unity component: the heads-up display, a slot
 * machine that places pieces, a scramble "red alarm" sequence, the menus and dialogs, the play
 * timer, and the complete, fail and give-up endings. Start fixes the turn limit. Update watches
 * Global for the puzzle being complete or failed. OnGUI sets up the session when IsInit() allows,
 * then each pass draws every widget between SpriteRender.Clear and Render, updates the input locks
 * and the alarm, and carries out any pending scene change. Most screens pair a flgShow… flag with
 * a widget that its Disp… method builds when missing and discards when the flag is cleared. Timed
 * steps run through TimerManager, which passes a number to NextMessage or SetRedAlarm; that number
 * is cast to an enum, so it must match the enum's numbering. Score, time, turns and piece moves
 * live in Global and are shared with the "Puzzle" object, which is reached through SendMessage.
 */
using System.Collections;

using UnityEngine;

public class MainGame : CommonObject
{
	// Texture
	public Texture texBtnRightNormal;
	public Texture texBtnRightHighlight;
	public Texture texBtnRightSelect;
	public Texture texBtnRightDisable;
	public Texture texBtnLeftNormal;
	public Texture texBtnLeftHighlight;
	public Texture texBtnLeftSelect;
	public Texture texBtnLeftDisable;

	// Audio Clip
	public AudioClip audioComplete;
	public AudioClip audioButtonPushed;
	public AudioClip audioChargeForSlot;
	public AudioClip audioRotForSlot;
	public AudioClip audioStopSlot;
	public AudioClip audioHit1ForSlot;
	public AudioClip audioHit2ForSlot;
	public AudioClip audioHit3ForSlot;
	public AudioClip audioScreenFlash;
	public AudioClip audioScramble1;
	public AudioClip audioMissed;
	public AudioClip audioCountDownStart;
	public AudioClip audioCountDown;

	// Footer
	FooterButtons btnFooter;

	// Header	
	Score score;
	LocalScore localScore;
	RecordTime recordTime;
	RecordTimeMMSec recordTimeMMSec;
	LocalTimeMMSec localTime;
	AdLIne adLine;
	LevelSmallNumber levelNumber;
	StartNumber startNumber;
	LifeMark lifeMark;
	TimeForRevival timeForRevival;

	// Message
	Sprite sprMessage;

	// Hint For Pinch
	Sprite sprHintForPinch;
	/// <summary>
	/// Phase in radians for the pinch hint's pulsing scale. DispHintForPinch advances it by half a
	/// radian per second and wraps it at 2π.
	/// </summary>
	float valHintAnimeCnt;

	// Menu
	Sprite sprMenuMainBG;
	ConfirmMenu confirmMenuMain;
	ConfirmMenu confirmMenuSub;
	/// <summary>
	/// Each flgShow… flag says whether its dialog should be on screen. The matching Disp… method
	/// builds the ConfirmMenu when the flag is set and the menu is null, and nulls it when the flag
	/// is clear, so clearing the flag both closes the dialog and forces a fresh build next time.
	/// </summary>
	bool flgShowConfirmForMain;
	bool flgShowConfirmForSub;
	/// <summary>
	/// The menu choice the sub dialog is answering. PushConfirmBtnForSub switches on it before
	/// HideConfirmMenuForAll resets it to NONE, so it has to be read before the menus are hidden.
	/// </summary>
	MG_MENU_SEL_TYPE enumMenuSelType = MG_MENU_SEL_TYPE.NONE;
	bool flgShowItemSelect;
	bool flgShowSetup;
	/// <summary>
	/// A null message tells DispConfirmMenuForSub to build the "continue" layout with buy and
	/// cancel buttons; any other value gets a text dialog.
	/// </summary>
	string strConfirmMenuMessageForSub;
	ItemSelect itemSelect;
	SetupSelect setupSelect;
	ConfirmMenu confirmMenuUseItem;
	ConfirmMenu confirmMenuWasUsedItem;
	ConfirmMenu confirmBuyHeart;
	bool flgShowConfirmForUseItem;
	ConfirmMenu confirmMenuTimeRecord;
	bool flgShowConfirmForTimeRecord;
	ConfirmMenu confirmMenuHint;
	bool flgShowConfirmForHint;
	ConfirmMenu confirmMenuHint2;
	bool flgShowConfirmForHint2;
	/// <summary>
	/// The message, size offsets and play-state type are stored by ShowConfirmMenuHint2 and read
	/// only when DispConfirmMenuForHint2 next builds the dialog. The dialog must therefore be null
	/// at that point, or the new values are not used.
	/// </summary>
	string strShowConfirmForHint2 = string.Empty;
	GL_PLAY_STATE_TYPE enumPlayStateTypeForHint2;
	Vector2 vecSizeFrameOfsForHint2 = new Vector2(0.0f, 0.0f);
	Vector2 vecSizeButtonOfsForHint2 = new Vector2(0.0f, 0.0f);
	Vector2 vecPosTextOfsForHint2 = new Vector2(0.0f, 0.0f);
	bool flgShowConfirmForWasUsedItem;

	// Start Message
	bool flgShowStartMessage;

	// Slot
	bool flgCompleted;		// 完成済
	bool flgFailed;		// 失格
	SlotManager slotManager;

	// Complete and Screen Flash
	bool flgShowComplete;
	bool flgShowComplete2;
	Sprite sprComplete;
	Sprite sprComplete2;
	Sprite sprScreenFlash;
	bool flgShowScreenFlash;
	bool flgShowScreenFlashAfterFinish;

	// Effect
	EffectGlitterManager effectGlitterManager;
	/// <summary>
	/// The number of completion glitters still to spawn. DispEffect spawns one per pass while the
	/// complete card is showing, so 15 passes produce 15 particles, plus up to 15 more for a new
	/// time record.
	/// </summary>
	int valEffectCnt = 15;

	// Finish
	bool flgMovingForFinishGame;
	bool flgFinishingForFinishGame;
	bool flgEndStageForFinishGame;
	/// <summary>
	/// A non-empty value asks OnGUI to save the game and then load this scene once no event or
	/// effect is running. It also locks the footer buttons, and OnApplicationPause skips its save
	/// while a change is pending.
	/// </summary>
	string strNextSceneAndSave = string.Empty;
	/// <summary>
	/// A copy of the local score taken when completion is detected. DispEffect zeroes
	/// Global.localScore as soon as the glitters start moving, and AddTotalScore runs later, so it
	/// must add this copy rather than the live value.
	/// </summary>
	long valAddLocalScore;
	long valAddLocalTime;
	long valOfsLocalTime;
	long valSetLocalTime;
	/// <summary>
	/// The elapsed seconds saved for this stage, loaded by DispLocalTime and added by
	/// GetTimeTickMMSec so that a resumed game keeps counting from where it stopped.
	/// </summary>
	float valAddLocalTimeMMSec;
	/// <summary>
	/// Seconds spent while pushLock was set. GetTimeForNotTouchPiecesMode adds to it and
	/// GetTimeTickMMSec subtracts it, so time spent in dialogs and effects is left out of the play
	/// time.
	/// </summary>
	float valOfsLocalTimeMMSec;
	/// <summary>
	/// Set in Update to the finishing time when it beats the record, or when no record exists, and
	/// to -1 otherwise. UpdateRecordTime and the extra glitters in DispEffect act only on a value
	/// of zero or more.
	/// </summary>
	float valSetLocalTimeMMSec;
	bool flgStartPieceCountEffect;
	/// <summary>
	/// Marks this run's time as not counting. ResetLocalTimeMMSec then stores -1, and DispLocalTime
	/// stops advancing the clock because it only ticks while the value is zero or more.
	/// </summary>
	bool flgInvalidLocalTime;


	// Score
	long valTotalScore;

	// Force complete for image set
	bool flgShowCompleteImage;

	/// <summary>
	/// Records which step of the finish sequence is running. In this class it is written at each
	/// step and read only by the debug status line.
	/// </summary>
	MG_FINISH_PROC enumFinishProc;

	// time
	long valTimeStart;
	/// <summary>
	/// The Time.time at which the play clock started, or -1 before it starts. DispCountDown uses -1
	/// to start the clock only once.
	/// </summary>
	float valTimeStartMMSec;
	BlinkSign blinkNewRecord;
	BlinkSign blinkDefinitionForSlot;

	// CountDown
	StartMessage startMessage;

	// Piece Count
	bool flgShowPieceCount;
	Sprite showPieceCount1;
	Sprite showPieceCount2;
	NumberString showPieceCountNumber;

	// RedAlarm

	GameObject objectWallpaper = null;

	GameObject objectLightRoom = null;
	GameObject objectRedAlarm = null;
	GameObject objectRedAlarm2 = null;
	GameObject objectRedAlarmPoint1_1 = null;
	GameObject objectRedAlarmPoint1_2 = null;
	GameObject objectRedAlarmPoint2_1 = null;
	GameObject objectRedAlarmPoint2_2 = null;
	Sprite spriteRedAlarmMsg = null;
	Sprite spriteRedAlarmScramble = null;
	bool flgRedAlarmSE = false;
	float valAlarmRoomLightCnt = 0.0f;
	float valAlarmTmpCnt = 0.0f;
	float valAlarmScrambleHeight = 0.0f;
	float valAlarmScrambleHeightMax = 0.0f;
	/// <summary>
	/// The current step of the alarm and scramble sequence. IsRedAlarm, IsScrambleMode and
	/// UpdateRedAlarm compare steps with &lt; and &gt;=, so the order in which
	/// MG_REDALARM_PROC_TYPE declares its members is part of the logic.
	/// </summary>
	MG_REDALARM_PROC_TYPE enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.NONE;
	float valAlarmLightBright = 0.0f;
	float valAlarmLightIntensity = 0.0f;
	/// <summary>
	/// The room light's intensity range. DARKEN lowers the intensity to the minimum and BRIGHTEN
	/// raises it back to the maximum.
	/// </summary>
	float valAlarmLightIntensityMin = 0.3f;
	float valAlarmLightIntensityMax = 0.37f;
	float valAlarmRotAlpha = 0.0f;
	float valAlarmRotAlphaAdd = 0.0f;

	// その他
	bool flgTouchLockBack;
	long valStartTime;
	float valStartTimeMMSec;
	int valGameBalanceVersion;
	GL_SLOT_ITEM_TYPE enumSlotAligned;

	/// <summary>
	/// The turn limit for this stage, set in Start. ResetTurnCount restores Global.currentTurnCount
	/// from it, and the start screen shows it as the piece count.
	/// </summary>
	int maxTurnCount;
	TurnCount turnCount;

	private enum SHOW_BANNER_STATUS
	{
		IN_CHECK,
		NO_ERROR,
		ERROR,
	}

	private SHOW_BANNER_STATUS showBannerStatus = SHOW_BANNER_STATUS.IN_CHECK;

	private float passedTimeForBanner = 0;

	private float _bannerNextUpdateTime;
	private float _bannerCheckInterval = 5f;
	private float _bannerUpdateInterval = 2000000000f;

	/// <summary>
	/// The full-life count last drawn. DispLifeMark compares it with LifeManager and refreshes the
	/// hearts only when the count has changed.
	/// </summary>
	private int currentAvailableLifeCount;
	private bool flgBeginGiveUp;		// 中断開始
	private bool flgShowGiveUp2;
	private bool flgLevelUp;
	/// <summary>
	/// Makes closeWithGiveUp run once, even though both the give-up timer and a tap on the give-up
	/// screen can call it.
	/// </summary>
	private bool isAlreadyClose;
	private Sprite sprGiveUp2;
	private Sprite giveUpBackground;

	ScreenButton gameOverButton;
	ScreenButton menuOutSideButton;
	/// <summary>
	/// Set when the main menu handles a press, so that the full-screen outside button does not also
	/// close the menu for the same press.
	/// </summary>
	bool clickedOnMenu;
	/// <summary>
	/// Set by Update when a turn-refill item is available. The next Update consumes one item,
	/// clears the failure and sets the turns to 10; this does not wait for the dialog's button.
	/// </summary>
	bool addTurnFlg;
	/// <summary>
	/// Remembers that the turn counter is already blinking, so that StartBlinking and StopBlinking
	/// are called only when IsCompleteIsImpossible changes.
	/// </summary>
	bool showUnavailableClearMode = false;
	bool flgShowBuyLifeFlg;
	/// <summary>
	/// How many hearts LifeManager reported as restored at Start. The heart dialog shows this
	/// number and only appears when it is above zero.
	/// </summary>
	int deltaHeartCount;

	/// <summary>
	/// Saves the board when the app pauses, but only during ordinary play: not while a scene change
	/// or event is pending, and not during the countdown, the piece-count screen, the alarm, an
	/// effect, completion, give-up or loading.
	/// </summary>
	void OnApplicationPause()
	{
		if( (strNextSceneAndSave.Length == 0 && !Global.runningForEvent) && !IsCountDown() && !flgShowPieceCount && !IsRedAlarm() && !IsRunningForEffect() && !Global.IsGameComplete() && !flgCompleted && !flgBeginGiveUp && !Global.showLoading)
			SaveGameScene(0);
	}

	// Use this for initialization
	void Start()
	{
		// Shows the icon banner and hides the normal banner while a stage is being played.
		passedTimeForBanner = 0;
		AdBannerObserver.ShowIconBanner();
		AdBannerObserver.HideBanner();

		// The player level read here picks the turn allowance. With 48 pieces, level 25 gives
		// (int)(48×1.1+0.5)=53 turns, level 15 gives (int)(57.6+0.5)=58, and level 5 gives
		// (int)(62.4+0.5)=62. The +0.5 rounds to the nearest whole turn.
		int stage = SaveManager.GetLevelForMainGame(0);

		if(stage >= 21)
		{
			float maxCount = Global.piecesH * Global.piecesW;
			maxTurnCount = (int)(maxCount * 1.1f + 0.5f);
		}
		else if(stage >= 11)
		{
			float maxCount = Global.piecesH * Global.piecesW;
			maxTurnCount = (int)(maxCount * 1.2f + 0.5f);
		}
		else
		{
			float maxCount = Global.piecesH * Global.piecesW;
			maxTurnCount = (int)(maxCount * 1.3f + 0.5f);
		}

		
		// Stores the turn allowance in Global, where the turn counter display reads it.
		Global.currentTurnCount = maxTurnCount;

		currentAvailableLifeCount = LifeManager.GetFullLifeCount();
		// A positive delta means hearts were restored while away. The full-life count is re-read
		// so that DispLifeMark does not refresh again, and the flag shows the heart dialog.
		deltaHeartCount = LifeManager.CheckLifeCountUpdated();
		if (deltaHeartCount > 0)
		{
			currentAvailableLifeCount = LifeManager.GetFullLifeCount(); 
			flgShowBuyLifeFlg = true;
		}
	}

	/// <summary>
	/// The heart dialog's only button clears the flag. DispConfirmMenuBuyHeart then drops the menu
	/// on the next pass.
	/// </summary>
	private void CloseConfirmMenuByHeart(int index)
	{
		flgShowBuyLifeFlg = false;
	}

	/// <summary>
	/// Builds the one-button notice for restored hearts the first time the flag is seen, and draws
	/// it each pass until the button clears the flag.
	/// </summary>
	private void DispConfirmMenuBuyHeart()
	{
		if (!flgShowBuyLifeFlg)
		{
			confirmBuyHeart = null;
			return;
		}

		if (confirmBuyHeart == null)
		{
			Vector2 sizeFrameOfs = new Vector2(0.0f, 0.0f);
			Vector2 sizeButtonOfs = new Vector2(0.0f, 0.0f);
			Vector2 posTextOfs = new Vector2(0.0f, 0.0f);

			// サイズ
			float w = ResList_SelPuzzle.Path_Confirm_BuyHeart_w * ratioWidth;
			float h = ResList_SelPuzzle.Path_Confirm_BuyHeart_h * ratioHeight;
			float frameW = w + sizeFrameOfs.x * ratioWidth;
			float frameH = h + sizeFrameOfs.y * ratioHeight;
			float btnW = ResList_SelPuzzle.Path_Confirm_BuyHeart_BtnSel_w * ratioWidth;
			float btnH = ResList_SelPuzzle.Path_Confirm_BuyHeart_BtnSel_h * ratioHeight;

			// 座標
			float btnX = sizeButtonOfs.x * ratioWidth;
			// Places the button just below the frame; btnX and btnY come from zero offsets, so the
			// frame's own size decides where the button sits.
			float btnY = frameH + (posTextOfs.y) * ratioHeight;

			// オフセット座標
			float ofsX = (Screen.width - frameW) / 2;
			// Centres the frame, then raises it by half a button height so the frame and the
			// button below it sit centred together. For a 1080-pixel screen, a 400 frame and an 80
			// button, ofsY = 340 − 40 = 300.
			float ofsY = (Screen.height - frameH) / 2 - btnH * 1 / 2;

			Rect frameRect = new Rect(ofsX, ofsY, frameW, frameH);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);

			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;

			// Uses the shared message font when it is loaded; otherwise falls back to a 12-point
			// default.
			if( Global.fontForMessage != null )
				style.font = Global.fontForMessage;
			else
				style.fontSize = 12;

			// The message is two resource strings with the restored heart count placed between
			// them.
			confirmBuyHeart = new ConfirmMenu(ResList_SelPuzzle.Path_Confirm_BuyHeart, frameRect, btnRect, false, ResList_SelPuzzle.Message_Confirm_BuyHeart1 + deltaHeartCount + ResList_SelPuzzle.Message_Confirm_BuyHeart2, style);
			confirmBuyHeart.pushedCallBackFunc = CloseConfirmMenuByHeart;
			confirmBuyHeart.scaleWidthForText = ratioWidth;
			confirmBuyHeart.scaleHeightForText = ratioHeight;

			// Centres the single button across the frame. The height offset works it out from the
			// frame's half-height and the button height.
			confirmBuyHeart.offsetPosForWidth = (frameW - btnW) / 2;
			confirmBuyHeart.offsetPosForHeight = -(frameH / 2) + ((frameH / 2) - btnH) / 2;
			confirmBuyHeart.textOffsetPosition = new Vector2(0.0f, -(frameH / 4) + (5.0f) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Disabled;
			confirmBuyHeart.AddButton(0, path1, path2, path2, path3, new Vector2(0.0f, -5.0f * ratioHeight), ResList_Game.Message_Dialog_Hint_General_Ok, null);
		}

		// Confirmation dialogs are drawn every pass that their flag is set, because OnGUI redraws
		// from scratch after SpriteRender.Clear.
		if (confirmBuyHeart != null)
			confirmBuyHeart.Disp();
	}

	// Update is called once per frame
	void Update()
	{
		// Applies the turn refill requested by the failure branch in the previous Update: it
		// clears the failure state, gives 10 turns and consumes one ADD_TURN_10 item.
		if (addTurnFlg)
		{
			Global.ResetGameFailed();
			Global.currentTurnCount = 10;
			SaveManager.UseItem(GL_ITEM_TYPE.ADD_TURN_10, 1);
			
			addTurnFlg = false;
		}

		// Completion is handled only once (flgCompleted) and only after glitter effects and the
		// alarm intro have finished, so that score particles still flying are counted in
		// Global.localScore before it is copied.
		if (Global.IsGameComplete() && !flgCompleted && !IsRunningForEffect() && !IsRedAlarm())
		{
			flgCompleted = true;
			enumFinishProc = MG_FINISH_PROC.FLASH_WAIT;

			// Resets the shop's default page and closes any open menu before the finish sequence
			// starts.
			Global.defaultPageForShop = 0;
			HideConfirmMenuForAll();

			float valScreenFlashWait = 0.5f;
			valAddLocalScore = Global.localScore;
			valTotalScore = Global.totalScore + valAddLocalScore;

			// The run counts as a record when it beats the stored time, or when the stored time is
			// negative, meaning none exists. A local time of -10 (item used) or -1 (invalid) stays
			// negative either way, so such runs never reach UpdateRecordTime.
			valSetLocalTimeMMSec = ((Global.localTimeMMSec < Global.recordTimeMMSec) || (Global.recordTimeMMSec < 0.0f))? (Global.localTimeMMSec) : (-1.0f);
			// Ends a running scramble so the room lights are restored during the finish sequence.
			FinishRedAlarm();

			// A new record shows the blinking sign first, so the flash is held back 3 s instead of
			// 0.5 s.
			if (valSetLocalTimeMMSec >= 0)
			{
				ShowNewRecordTime();
				valScreenFlashWait = 3.0f;
			}

			// ShowScreenFlash starts the finish sequence only when its parameter is 0; the
			// complete-image item calls it with -1 to get the flash alone.
			TimerManager.Add(new Timer(valScreenFlashWait, ShowScreenFlash));
		}
		else if (Global.IsGameFailed() && !flgFailed)
		{
			// If the player owns a turn-refill item, failure is not recorded. The sub dialog is
			// closed and rebuilt in the ADD_TURN layout, and the refill itself happens on the next
			// Update.
			if (Global.IsGameFailed() && SaveManager.GetItemCount(GL_ITEM_TYPE.ADD_TURN_10) > 0)
			{
				flgFailed = false;
				flgShowConfirmForSub = false;
				// Called while flgShowConfirmForSub is false, this only discards the current sub
				// menu, so the next display builds it again with the ADD_TURN message.
				DispConfirmMenuForSub();
				confirmMenuSub = null;
				

				enumMenuSelType = MG_MENU_SEL_TYPE.ADD_TURN;
				addTurnFlg = true;

				SetShowConfirmMenuForSub(ResList_Game.Message_Recover_TurnCount);
			}
			else
			{
				// Without a refill item the run is marked failed. The null message selects the
				// continue dialog, which offers the shop or giving up.
				enumMenuSelType = MG_MENU_SEL_TYPE.CONTINUE;

				flgFailed = true;
				SetShowConfirmMenuForSub(null);
			}


		}
	}

	void OnGUI()
	{

		// Sets up Global when it still needs initialising, for example when this scene is the
		// first one loaded.
		if (Global.IsInit())
		{
			InitGlobal();
		}

		// Per-session setup: memory cleanup, screen ratios and fonts, the clock, then the
		// first-play, resume and restart paths, the game-balance check, the slot, the wallpaper
		// and the alarm.
		if (IsInit())
		{
			GC_Memory();

			SetScreenRatioForShare();
			SetFontForShare();

			InitTimeTick();

			// On a first play nothing is reset here; the guide shown later starts the countdown. A
			// fresh restart clears the saved scramble, score, time and moves and starts the START
			// message. A resumed save only restarts the clock, so the loaded time continues.
			if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_PLAY))
			{
				// 始めて遊ぶ
			}
			else
			{
				if (!SaveManager.IsSaveSceneForMainGame(Global.stage, Global.stageGroup))
				{
					// 2回目以降の開始時
					SetMessage(MG_MESSAGE_TYPE.START);

					ResetScramble();
					ResetLocalScore();
					ResetLocalTimeMMSec();
					ResetMovePiece();
				}
				else
				{
					// 中断からの再開時
					StartTimeTickMMSec();
				}
			}

			// A stage with no saved scene is stamped with the current game-balance version and
			// flagged for the one-time notice.
			if (!SaveManager.IsSaveSceneForMainGame(Global.stage, Global.stageGroup))
			{
				// 初めての場合
				SaveManager.SetGameBalanceVersion(Global.stage, Global.stageGroup, Global.gameBalanceNewVersion);
				SaveManager.SetPlayStateForMainGame(true, GL_PLAY_STATE_TYPE.FIRST_NOTICE);	// 初回注意+ガイド
			}

			// A version that differs from the current one means a saved game made under older
			// rules. The first time, the player is asked whether to replay. After that, the run's
			// time is marked invalid without asking.
			valGameBalanceVersion = SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup);
			if (valGameBalanceVersion != Global.gameBalanceNewVersion)
			{
				// 値が変わった場合
				if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_NOTICE))
				{
					// 初めての問い合わせ
					SaveManager.SetPlayStateForMainGame(false, GL_PLAY_STATE_TYPE.FIRST_NOTICE);
					ShowConfirmMenuForTimeRecord();
				}
				else
				{
					flgInvalidLocalTime = true;
					ResetLocalTimeMMSec();

					// ガイド起動
					if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_PLAY))
					{
						// 始めて遊ぶ
						ShowGuide();
					}
					else
					{
						// Repeats the time reset when no guide is needed; the value was already
						// reset a few lines above.
						ResetLocalTimeMMSec();
					}
				}
			}
			else
			{
				if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_PLAY))
				{
					// 始めて遊ぶ
					ShowGuide();
				}
			}

			InitSlot();

			ChangeWallpaper();
			InitRedAlarm();

			// Clears the completion flags left over from a previous stage, so that Update does not
			// start the finish sequence at once.
			Global.ResetGameComplete();
			Global.ResetCompleteIsImpossible();

			Global.finishForGame = false;

		}

		// Effects count as a running event for anything that checks Global.runningForAllEvent,
		// such as the main and sub menus, which disable themselves during it.
		Global.runningForAllEvent = Global.runningForEvent;
		if (IsRunningForEffect())
			Global.runningForAllEvent = true;

		// Every Disp… call below adds sprites to SpriteRender between Clear and Render. Later
		// calls are added later, which matters where two sprites share a depth.
		SpriteRender.Clear();

		DispMessage();

		DispFooterButtons();

		DispLifeMark();
		DispLevel();
		DispScore();
		DispLocalScore();
		DispLocalTime();

		DispRecordTime();
		DispTurnCount();
		DispNewRecordTime();

		DispSlotDefinition();

		DispComplete();
		DispComplete2();
		DispGiveUp2();

		DispTimeForRevival();

		DispSlot();

		DispHintForPinch();

		DispCountDown();

		DispConfirmMenuForMain();
		DispConfirmMenuForSub();
		DispConfirmMenuForUseItem();
		DispConfirmMenuForWasUsedItem();

		DispConfirmMenuForHint();
		DispConfirmMenuForHint2();
		DispConfirmMenuForTimeRecord();

		DispConfirmMenuBuyHeart();

		DispGiveUpBackground();

		DispShowPieceCount();

		DispItemSelect();

		DispSetupSelect();

		DispEffect();
		DispScreenFlash();

		

		// Recomputes pushLock after the widgets are drawn. DispLocalTime reads pushLock earlier in
		// the pass, so it sees the value from the previous pass.
		UpdatePushState();
		UpdateRedAlarm();

		SpriteRender.Render();


		if (Debug.isDebugBuild)
		{
			// Debug builds only: puts the completion flags, timer count, coin count and finish
			// step into a debug message for display.
			Global.addMessage1 = "IsGameComplete:" + Global.IsGameComplete() + " flgCompleted:" + flgCompleted + " IsRunningForEffect:" + IsRunningForEffect() +
				" Timer:" + TimerManager.Count + " Coin:" + slotManager.Coin + " FinishProc:" + enumFinishProc;
		}

		// Single-touch camera control is allowed only when no dialog, menu, countdown, piece-count
		// screen, alarm, event or ending is active.
		Global.singleTouchForCameraPinch = (flgShowConfirmForHint || flgShowConfirmForTimeRecord || flgShowConfirmForHint2 || flgShowCompleteImage || IsCountDown() || flgShowPieceCount ||
			IsRedAlarm() || flgFailed || flgCompleted || flgBeginGiveUp || Global.runningForEvent || flgShowConfirmForWasUsedItem || flgShowBuyLifeFlg ||
			(flgShowConfirmForMain || flgShowConfirmForSub || flgShowConfirmForUseItem || flgShowItemSelect || flgShowSetup)) ? false : true;
		Global.singleTouchMoveForCameraPinch = false;

		// スロット終了後に一覧を表示
		if (flgEndStageForFinishGame && !IsRunningForEffect())
		{
			flgEndStageForFinishGame = false;
			Global.showLoading = true;
			NextScreen("SelectPuzzle", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		}

		// Carries out a save-then-leave request only after events and effects end. "Exit" does not
		// raise the loading screen; every other destination does.
		if ((strNextSceneAndSave.Length > 0) && (!Global.runningForEvent) && (!IsRunningForEffect()))
		{
			if (strNextSceneAndSave.CompareTo("Exit") != 0)
			{
				Global.showLoading = true;
			}

			SaveGameScene(0);

			NextScreen(strNextSceneAndSave, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
			// Clears the request after NextScreen so that the save and the transition run only
			// once.
			strNextSceneAndSave = string.Empty;
		}

		LifeManager.UpdateTime();
		// Runs last so that it compares the pushLock set in this pass against the previous one.
		GetTimeForNotTouchPiecesMode();
	}

	/// <summary>
	/// Clears the first-play flag before showing the pinch guide, so the guide appears once.
	/// Closing the guide goes on to the auto-save hint or the countdown.
	/// </summary>
	void ShowGuide()
	{
		// ガイドへ移行
		SaveManager.SetPlayStateForMainGame(false, GL_PLAY_STATE_TYPE.FIRST_PLAY);
		ShowConfirmMenuHint(0);
	}


	/// <summary>
	/// Only records the request. OnGUI performs the save and the scene change when nothing is
	/// running, and finishForGame tells the rest of the game that the session is ending.
	/// </summary>
	void SetNextScreenAndSave(string scene)
	{
		Global.finishForGame = true;
		strNextSceneAndSave = scene;
	}

	/// <summary>
	/// Called 0.2 s after the completion flash. It clears the completion flags and the stage's
	/// saved scene, unlocks the card, and starts the COMPLETE message chain and the complete card
	/// with its sound.
	/// </summary>
	void StartForFinishGame(float param)
	{
		Global.ResetGameComplete();
		Global.ResetCompleteIsImpossible();

		SaveManager.ResetSaveSceneForMainGame(Global.stage, Global.stageGroup);
		SaveManager.SetCardForCardSelect(Global.stage, Global.stageGroup, Global.resName, Global.resNameEx);

		SetMessage(MG_MESSAGE_TYPE.COMPLETE);

		ResetMovePiece();

		ShowComplete();

		// Stops any sound playing on this object before the completion jingle.
		audio.Stop();
		Global.SePlayOneShot(audio, audioComplete);
	}

	/// <summary>
	/// Runs when the completion glitters reach their end. It adds the captured stage score to the
	/// total and stores the new record time, if there is one.
	/// </summary>
	void EndForFinishGame(float param)
	{
		AddTotalScore();
		UpdateRecordTime();
	}

	void ChangeWallpaper()
	{
		// Hides every wallboard named Wallboard1 to Wallboard6 that exists in the scene, then
		// shows one at random. With three found, Random.value 0.5 gives index 1.
		ArrayList wallpaperObjects = new ArrayList();

		for( int index = 1; index <= 6; index++ )
		{
			string objectName = "Wallboard"+index.ToString();

			GameObject wallboard = GameObject.Find(objectName);

			if( wallboard != null )
			{
				wallboard.SetActive(false);
				wallpaperObjects.Add(wallboard);
			}
		}

		if( wallpaperObjects.Count > 0 )
		{
			// Random.value can return 1.0; the modulo keeps that within the list.
			objectWallpaper = wallpaperObjects[(int)(Random.value * wallpaperObjects.Count) % wallpaperObjects.Count] as GameObject;
			objectWallpaper.SetActive(true);
		}

	}

	void InitGlobal()
	{
		Global.SetupForInit();
		Global.ReloadSetupForMainGame();
	}

	/// <summary>
	/// Blocks piece input while an event, the heart notice, give-up, any hint or dialog, the
	/// complete-image effect, the countdown, the piece-count screen, the alarm intro or any menu is
	/// showing.
	/// </summary>
	void UpdatePushState()
	{
		JigsawPuzzle.pushLock = Global.runningForEvent || flgShowBuyLifeFlg || flgBeginGiveUp || flgShowConfirmForHint || flgShowConfirmForTimeRecord || flgShowConfirmForHint2 || flgShowCompleteImage || IsCountDown() || flgShowPieceCount ||
			IsRedAlarm() || flgShowConfirmForMain || flgShowConfirmForSub || flgShowItemSelect || flgShowSetup || flgShowConfirmForWasUsedItem ? true : false;
	}
	
	/// <summary>
	/// Group 0 allows a next challenge only below stage 25, other groups only below 6. A group 0
	/// maximum of 24 returns true; 25 returns false.
	/// </summary>
	bool CanNextStage(int groupS, int stage)
	{
		if (groupS > 0)
		{
			if (stage >= 6)
				return false;
		}
		else
		{
			if (stage >= 25)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Each message type shows its sprite or sets its flags and usually schedules the next step.
	/// The timer's last argument is the next MG_MESSAGE_TYPE, passed as a number and cast back in
	/// NextMessage.
	/// </summary>
	void SetMessage(MG_MESSAGE_TYPE type)
	{
		if (Debug.isDebugBuild)
		{
			Global.addMessage2 += "SetMessage:" + type + "\n";
		}

		switch (type)
		{
			case MG_MESSAGE_TYPE.NONE:
				break;

			case MG_MESSAGE_TYPE.START:
				// Shows the piece-count screen and after 1 s goes to the next message, which is
				// given as a number.
				flgShowPieceCount = true;
				TimerManager.Add(new Timer(1.0f, NextMessage, null, false, (8.0f)));
				break;

			case MG_MESSAGE_TYPE.COUNTDOWN:
				ShowCountDown();
				break;

			case MG_MESSAGE_TYPE.COMPLETE:
				// 完了時のメッセージ
				float sizeW1 = ResList_Game.Path_Msg_Complete_w * ratioWidth;
				float sizeH1 = ResList_Game.Path_Msg_Complete_h * ratioHeight;
				sprMessage = new Sprite(ResList_Game.Path_Msg_Complete);
				// The sprite is given an off-screen start rectangle at the right edge, then
				// ResetAnimeForPos is called, then the centred rectangle is assigned, so it moves
				// from the start point to the centre.
				sprMessage.rect = new Rect(Screen.width, (Screen.height - sizeH1) / 2, sizeW1, sizeH1);	// 画面の外に置く
				sprMessage.scaleMode = ScaleMode.ScaleToFit;
				sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprMessage.animeFineness = 5.0f;
				sprMessage.Disp();
				sprMessage.ResetAnimeForPos();
				sprMessage.rect = new Rect((Screen.width - sizeW1) / 2, (Screen.height - sizeH1) / 2, sizeW1, sizeH1);

				// Comparing the stage maximum before and after adding a completion shows whether
				// this clear opened a new stage.
				int maxStage1st = Global.GetMaxStage(Global.stageGroup);

				SaveManager.AddCompleteCntForMainGame(Global.stage, Global.stageGroup, 1);
				int maxStage2nd = Global.GetMaxStage(Global.stageGroup);

				SaveManager.SetGameBalanceVersion(Global.stage, Global.stageGroup, Global.gameBalanceNewVersion);

				// The level is saved whenever GameBalance reports a level update. flgLevelUp is
				// set only when the new level is higher, and it changes which message follows in
				// the timers below.
				if (SaveManager.IsLevelUpdateForMainGame(valTotalScore, 0, Global.gameBalanceNewVersion))
				{
					// レベルアップ
					int level = SaveManager.GetLevelForMainGame(0);
					int level2 = GameBalance.GetLevelForScore(valTotalScore, 0, Global.gameBalanceNewVersion);
					SaveManager.SetLevelForMainGame(level2, 0);
					LifeManager.NotifyLevelUp(level2);

					if (level2 > level)
						flgLevelUp = true;
				}

				// A new stage that is still within the group's limit leads to the NEW_CHALLENGE
				// step; otherwise the chain goes toward the exit.
				if ((maxStage1st < maxStage2nd) && (CanNextStage(Global.stageGroup, maxStage2nd)))
				{
					// 次の挑戦ができる
					// エフェクト終了後に変移
					TimerManager.Add(new Timer(4.0f, NextMessage, null, false, (3.0f)));
					enumFinishProc = MG_FINISH_PROC.CHALLENGE_WAIT;
				}
				else
				{
					// 通常終了
					if (flgLevelUp)
					{
						// With a level-up, a different next message number is passed than in the
						// plain exit path, so the level-up screen is shown before leaving.
						TimerManager.Add(new Timer(4.0f, NextMessage, null, false, (4.0f)));
						enumFinishProc = MG_FINISH_PROC.EXIT_WAIT;
					}
					else
					{
						TimerManager.Add(new Timer(6.0f, NextMessage, null, false, (10.0f)));
						enumFinishProc = MG_FINISH_PROC.EXIT_WAIT;
					}
				}
				break;

			case MG_MESSAGE_TYPE.NEW_CHALLENGE:
				float sizeW2 = ResList_Game.Path_Msg_Challenge_w * ratioWidth;
				float sizeH2 = ResList_Game.Path_Msg_Challenge_h * ratioHeight;
				sprMessage = new Sprite(ResList_Game.Path_Msg_Challenge);
				sprMessage.rect = new Rect(Screen.width, (Screen.height - sizeH2) / 2, sizeW2, sizeH2);	// 画面の外に置く
				sprMessage.scaleMode = ScaleMode.ScaleToFit;
				sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprMessage.animeFineness = 5.0f;
				sprMessage.Disp();
				sprMessage.ResetAnimeForPos();
				sprMessage.rect = new Rect((Screen.width - sizeW2) / 2, (Screen.height - sizeH2) / 2, sizeW2, sizeH2);

				// The new-challenge screen is followed by the level-up screen or the exit,
				// depending on flgLevelUp, and it also shows the next stage's card.
				if (flgLevelUp)
				{
					TimerManager.Add(new Timer(4.0f, NextMessage, null, false, (4.0f)));
				}
				else
				{
					TimerManager.Add(new Timer(4.0f, NextMessage, null, false, (10.0f)));
				}
				enumFinishProc = MG_FINISH_PROC.EXIT_WAIT;
				ShowNextImage();
				break;

			case MG_MESSAGE_TYPE.LEVEL_UP:
				float sizeW3 = ResList_Game.Path_LevelUp_w * ratioWidth;
				float sizeH3 = ResList_Game.Path_LevelUp_h * ratioHeight;
				string path3;

				// check life increment level
				if (Global.stageGroup == 0 &&
					LifeManager.IsLifeIncrementLevel(SaveManager.GetLevelForMainGame(0)))
				{
					// In group 0, if the new level is one that raises the life count, a larger
					// banner announcing the extra life is used in place of the plain level-up
					// image.
					path3 = ResList_Game.Path_LevelUp_AddLife;
					sizeW3 = ResList_Game.Path_LevelUp_AddLife_w * ratioWidth;
					sizeH3 = ResList_Game.Path_LevelUp_AddLife_h * ratioHeight;
				}
				else
				{
					path3 = ResList_Game.Path_LevelUp;
					sizeW3 = ResList_Game.Path_LevelUp_w * ratioWidth;
					sizeH3 = ResList_Game.Path_LevelUp_h * ratioHeight;
				}

				sprMessage = new Sprite(path3);
				sprMessage.rect = new Rect(Screen.width, (Screen.height - sizeH3) / 2, sizeW3, sizeH3);	// 画面の外に置く
				sprMessage.scaleMode = ScaleMode.ScaleToFit;
				sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprMessage.animeFineness = 5.0f;
				sprMessage.Disp();
				sprMessage.ResetAnimeForPos();
				sprMessage.rect = new Rect((Screen.width - sizeW3) / 2, (Screen.height - sizeH3) / 2, sizeW3, sizeH3);

				TimerManager.Add(new Timer(4.0f, NextMessage, null, false, (10.0f)));

				enumFinishProc = MG_FINISH_PROC.EXIT_WAIT;
				break;

			case MG_MESSAGE_TYPE.BEGIN_GIVEUP:
				// Hides the icon banner, shows the give-up screen and after 5 s moves on. A tap on
				// the give-up screen sends the same next value at once.
				AdBannerObserver.HideIconBanner();

				flgShowGiveUp2 = true;
				TimerManager.Add(new Timer(5.0f, NextMessage, null, false, (9.0f)));
				enumFinishProc = MG_FINISH_PROC.EXIT_WAIT;
				break;
			case MG_MESSAGE_TYPE.SLOT_BAR:
				// The BAR banner starts invisible, at zero scale and rotated 259°. Setting alpha
				// 1, scale 1 and angle 0 after the anime resets makes it fade, grow and rotate
				// into place.
				float sizeW4 = ResList_Game.Path_Msg_BarBarBar_w * ratioWidth;
				float sizeH4 = ResList_Game.Path_Msg_BarBarBar_h * ratioHeight;
				sprMessage = new Sprite(ResList_Game.Path_Msg_BarBarBar);
				sprMessage.rect = new Rect((Screen.width - sizeW4) / 2, (Screen.height - sizeH4) / 2, sizeW4, sizeH4);
				sprMessage.scaleMode = ScaleMode.ScaleToFit;
				sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprMessage.alphaColor = 0.0f;
				sprMessage.scaleWidth = 0.0f;
				sprMessage.scaleHeight = 0.0f;
				sprMessage.rotAngle = 259.0f;
				sprMessage.animeFinenessForAlpha = 10.0f;
				sprMessage.animeFinenessForScale = 10.0f;
				sprMessage.animeFinenessForRot = 10.0f;
				sprMessage.ResetAnimeForAlpha();
				sprMessage.ResetAnimeForScale();
				sprMessage.ResetAnimeForRot();
				sprMessage.alphaColor = 1.0f;
				sprMessage.scaleWidth = 1.0f;
				sprMessage.scaleHeight = 1.0f;
				sprMessage.rotAngle = 0.0f;
				TimerManager.Add(new Timer(4.0f, NextMessage));
				break;

			case MG_MESSAGE_TYPE.SLOT_SEVEN:
				// The 777 banner starts invisible at ten times its size and shrinks to normal size
				// while fading in.
				float sizeW5 = ResList_Game.Path_Msg_777_w * ratioWidth;
				float sizeH5 = ResList_Game.Path_Msg_777_h * ratioHeight;
				sprMessage = new Sprite(ResList_Game.Path_Msg_777);
				sprMessage.rect = new Rect((Screen.width - sizeW5) / 2, (Screen.height - sizeH5) / 2, sizeW5, sizeH5);
				sprMessage.scaleMode = ScaleMode.ScaleToFit;
				sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
				sprMessage.alphaColor = 0.0f;
				sprMessage.scaleWidth = 10.0f;
				sprMessage.scaleHeight = 10.0f;
				sprMessage.animeFinenessForAlpha = 6.0f;
				sprMessage.animeFinenessForScale = 6.0f;
				sprMessage.ResetAnimeForAlpha();
				sprMessage.ResetAnimeForScale();
				sprMessage.alphaColor = 1.0f;
				sprMessage.scaleWidth = 1.0f;
				sprMessage.scaleHeight = 1.0f;
				TimerManager.Add(new Timer(4.0f, NextMessage));
				break;

			case MG_MESSAGE_TYPE.EXIT:
				// Sets the flag that OnGUI acts on once the effects are done; the scene change
				// does not happen here.
				flgEndStageForFinishGame = true;
				enumFinishProc = MG_FINISH_PROC.EXIT;
				break;
			case MG_MESSAGE_TYPE.EXIT_AT_GIVEUP:
				enumFinishProc = MG_FINISH_PROC.EXIT;
				// Gives up at once: closeWithGiveUp resets the stage and returns to the puzzle
				// list.
				closeWithGiveUp();
				break;
		}
	}

	/// <summary>
	/// Timer callback that drops the current message sprite and casts the float it is given to the
	/// next message type. The message sprite is shared, so each step replaces the previous one.
	/// </summary>
	void NextMessage(float param)
	{
		sprMessage = null;
		flgShowStartMessage = false;
		SetMessage((MG_MESSAGE_TYPE)param);
	}

	void DispMessage()
	{
		if (sprMessage != null)
			sprMessage.Disp();
	}

	void DispFooterButtons()
	{
		// The footer is built on first use with shop (right) and menu (left) buttons. The left one
		// also answers the hardware back key.
		if (btnFooter == null)
		{
			btnFooter = new FooterButtons();

			btnFooter.SetRightButton(texBtnRightNormal, texBtnRightHighlight, texBtnRightSelect, texBtnRightDisable,
																															string.Empty);
			btnFooter.btnRight.delegateFirstPushedFunc = FirstPushedForExitButton;

			btnFooter.SetLeftButton(texBtnLeftNormal, texBtnLeftHighlight, texBtnLeftSelect, texBtnLeftDisable,
																															string.Empty);
			btnFooter.btnLeft.hardKeyType = GL_HARD_KEY_TYPE.BACK;
			btnFooter.btnLeft.delegateFirstPushedFunc = FirstPushedForExitButton;
		}

		if (btnFooter != null)
		{
			btnFooter.disableSelectLocked = true;

			// The menu button is locked during a pending scene change, completion, the countdown,
			// the piece-count screen, the alarm, failure, give-up, hints, the used-item notice and
			// loading.
			btnFooter.btnLeft.selectLocked = (strNextSceneAndSave.Length > 0) || Global.IsGameComplete() || IsCountDown() || flgShowPieceCount || IsRedAlarm() || flgFailed || flgCompleted || flgBeginGiveUp ||
				flgShowConfirmForWasUsedItem || flgShowConfirmForHint || flgShowConfirmForTimeRecord || flgShowConfirmForHint2 || 
				Global.showLoading  ? true : false;

			btnFooter.btnRight.selectLocked = (strNextSceneAndSave.Length > 0) || Global.runningForEvent || IsCountDown() || flgShowPieceCount || IsRedAlarm() || flgFailed || IsRunningForEffect() || flgShowConfirmForHint || flgShowConfirmForTimeRecord || flgShowConfirmForHint2 ||
				flgShowCompleteImage || Global.IsGameComplete() || flgCompleted || flgBeginGiveUp || flgShowConfirmForWasUsedItem ||
				Global.showLoading ? true : false;

			btnFooter.Disp();

			// The shop button saves the game and opens the normal item shop through the deferred
			// scene change.
			if (btnFooter.btnRight.IsAction(true))
			{
				Global.showLoading = true;
				Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_NORMAL;
				SetNextScreenAndSave(Global.GetShopNameOfScene());
			}

			// The menu button and back key close open menus, unless the run has failed, so the
			// continue dialog cannot be dismissed this way. With nothing open they open the main
			// menu. HideConfirmMenuForAll clears only the main, sub, item and setup flags; hint
			// and heart dialogs close only from their own buttons.
			if (btnFooter.btnLeft.IsAction(true))
			{
				if (flgShowBuyLifeFlg || flgShowConfirmForMain || flgShowConfirmForSub || flgShowItemSelect || flgShowSetup || flgShowCompleteImage || flgShowConfirmForHint || flgShowConfirmForTimeRecord || flgShowConfirmForHint2)
				{
					if(flgFailed == false)
						HideConfirmMenuForAll();
				}
				else
				{
					ShowConfirmMenuForMain();
				}
			}
		}
	}

	void DispLevel()
	{

		if (levelNumber == null)
		{
			// The level display is sized for an 88-unit label, one 22-unit digit slot and a
			// 20-unit margin, 130 units in all, each scaled by ratioWidth.
			float w = (88 * ratioWidth) + (22 * ratioWidth * 1) + (20 * ratioWidth);
			float h = (30 * ratioHeight);
			levelNumber = new LevelSmallNumber(new Rect(5 * ratioWidth, 5 * ratioHeight, w, h));
			levelNumber.number = SaveManager.GetLevelForMainGame(0);
		}

		if (levelNumber != null)
		{
			levelNumber.Disp();
		}
	}

	/// <summary>
	/// Shows the player level as the start number while flgShowStartMessage is set. The number is
	/// read once, when the widget is built.
	/// </summary>
	void DispStartMessage()
	{
		if (!flgShowStartMessage)
			return;

		if (startNumber == null)
		{
			float w = 582 * ratioWidth;
			float h = 64 * ratioHeight;
			float offset = -100.0f * ratioHeight;

			startNumber = new StartNumber(new Rect((Screen.width - w) / 2 - (50 * ratioWidth), (Screen.height - h) / 2 + offset, w, h));
			int stage = SaveManager.GetLevelForMainGame(0);
			startNumber.number = stage;
		}

		if (startNumber != null)
		{
			startNumber.Disp();
		}
	}

	void DispSlot()
	{
		if (slotManager != null)
		{
			slotManager.Disp();
		}
	}

	/// <summary>
	/// Reel sound handler. A start (state 0) plays the spinning sound only for reel 0, so three
	/// reels starting together make one sound. Every reel that stops plays its stop sound.
	/// </summary>
	void SlotStartStop(int index, int state)
	{
		GameObject objectSE = GameObject.Find("SoundPlayerSeSlot1");

		if (state == 0)
		{
			if (index == 0)
			{
				Global.SePlayOneShot(objectSE.audio, audioRotForSlot);
			}
		}
		else
		{
			Global.SePlayOneShot(objectSE.audio, audioStopSlot);
		}
	}


	void DispScore()
	{
		if (score == null)
		{
			// The total score is 88+7×24+20 = 276 units wide, centred, shifted 10 units right and
			// placed 40 units above the bottom edge.
			float w = 88 * ratioWidth + (24 * ratioWidth * 7) + (20 * ratioWidth);
			float h = 30 * ratioHeight;
			float offsetX = 10.0f * ratioWidth;    // 3桁なので気持ち小さくしとく
			float offsetY = 30 * ratioHeight;
			score = new Score(new Rect((Screen.width - w) / 2 + offsetX, Screen.height - offsetY - 10 * ratioHeight, w, h));
		}

		if (score != null)
		{
			score.scoreValue = Global.totalScore;
			score.Disp();
		}
	}

	void DispLifeMark()
	{
		if(lifeMark == null)
		{
			float ww = 34 * ratioWidth * 10;
			float hh = 34 * ratioHeight;
			lifeMark = new LifeMark(new Rect(298 * ratioWidth, 7 * ratioHeight, ww, hh));
			lifeMark.Update();
		}
		// Redraws the hearts only when LifeManager's full-life count differs from the last one
		// drawn.
		if (currentAvailableLifeCount != LifeManager.GetFullLifeCount())
		{
			lifeMark.Update();
			currentAvailableLifeCount = LifeManager.GetFullLifeCount();
		}
		if (lifeMark != null)
		{
			lifeMark.Disp();
		}
	}

	void DispTimeForRevival()
	{
		if(timeForRevival == null)
		{
			float ww = 34 * ratioWidth * 10;
			float hh = 34 * ratioHeight;
			timeForRevival = new TimeForRevival(new Rect(134 * ratioWidth, 5 * ratioHeight, ww, hh));
		}
		if(timeForRevival != null)
		{
			// The revival time is truncated to whole units before display, so 59.8 shows as 59.
			float enableTime = LifeManager.GetCurrentRevivalTime();
			timeForRevival.SetTime((long)enableTime);
			timeForRevival.Disp();
		}
	}
	void DispLocalScore()
	{
		if (localScore == null)
		{
			float w = 88 * ratioWidth + (26 * ratioWidth * 7) + (44 * ratioWidth);
			float h = 34 * ratioHeight;
			localScore = new LocalScore(new Rect(20 * ratioWidth, 5 * 28 * ratioHeight, w, h),
																													new Vector2(-5 * ratioWidth, 0));
			
			// Loads the stage score and move count from the save the first time the widget is
			// built. Negative stored values are clamped to 0.
			Global.localScore = SaveManager.GetLocalScoreForMainGame(Global.stage, Global.stageGroup);
			if (Global.localScore < 0)
				Global.localScore = 0;

			Global.movePiece = SaveManager.GetMovePieceForMainGame(Global.stage, Global.stageGroup);
			if (Global.movePiece < 0)
				Global.movePiece = 0;
		}

		if (localScore != null)
		{
			localScore.scoreValue = Global.localScore;
			localScore.Disp();
		}
	}

	/// <summary>
	/// Clears the saved scramble state and its move counter, so a restarted stage does not resume
	/// in scramble mode.
	/// </summary>
	void ResetScramble()
	{
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "ScrambleMode", 0);
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "localMovePieceForSC", 0);
	}

	void ResetSlotReach()
	{
		Global.reachSlot = GL_SLOT_ITEM_TYPE.NONE;
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "SlotReach", (int)Global.reachSlot);
	}

	/// <summary>
	/// Stores -1 when this run's time is invalid and 0 otherwise, both in Global and in the stage
	/// save.
	/// </summary>
	void ResetLocalTime()
	{
		Global.localTime = flgInvalidLocalTime ? -1 : 0;
		SaveManager.SetGameLocalTimeForMainGame(Global.stage, Global.stageGroup, Global.localTime);
	}

	void ResetLocalTimeMMSec()
	{
		Global.localTimeMMSec = flgInvalidLocalTime ? -1 : 0;
		SaveManager.SetGameLocalTimeMMSecForMainGame(Global.stage, Global.stageGroup, Global.localTimeMMSec);
	}

	void DispLocalTime()
	{
		if(localTime == null)
		{
			float w = 337 * ratioWidth;
			float h = 30 * ratioHeight;
			localTime = new LocalTimeMMSec(new Rect(20 * ratioWidth, 60 * ratioHeight, w, h), new Vector2(12 * ratioWidth, 0));

			// A saved -10 means an item or slot reach had frozen the clock. The saved offset is
			// then dropped and -10 is kept, so the clock stays stopped and the run cannot set a
			// record.
			valAddLocalTimeMMSec = SaveManager.GetGameLocalTimeMMSecForMainGame(Global.stage, Global.stageGroup);
			if ((!flgInvalidLocalTime) && (valAddLocalTimeMMSec == -10.0f))
			{
				valAddLocalTimeMMSec = 0.0f;
				Global.localTimeMMSec = -10.0f;
			}
		}

		if(localTime != null)
		{
			// The clock advances only while the time is valid, the stage is neither complete nor
			// given up, input is not locked, a balance version exists, and the value is not a
			// negative marker.
			if ((!flgInvalidLocalTime) && 
				(!Global.IsGameComplete()) && (!flgCompleted) && (!flgBeginGiveUp) && (!JigsawPuzzle.pushLock)  && 
				(valGameBalanceVersion > 0) && (Global.localTimeMMSec >= 0.0f))
			{
				Global.localTimeMMSec = GetTimeTickMMSec();
			}

			localTime.SetTime(Global.localTimeMMSec);
			localTime.Disp();
		}
	}

	void DispRecordTime()
	{
		if (recordTimeMMSec == null)
		{
			float w = 337 * ratioWidth;
			float h = 30 * ratioHeight;

			recordTimeMMSec = new RecordTimeMMSec(new Rect(20 * ratioWidth, 5 * 20 * ratioHeight, w, h),
			new Vector2(-10 * ratioWidth, 0));

			// Loads the stage's best time once, when the widget is built. UpdateRecordTime later
			// changes Global.recordTimeMMSec directly.
			Global.recordTimeMMSec = SaveManager.GetGameRecordTimeMMSecForMainGame(Global.stage, Global.stageGroup);
		}

		if (recordTimeMMSec != null)
		{
			recordTimeMMSec.SetTime(Global.recordTimeMMSec);
			recordTimeMMSec.Disp();
		}
	}

	void DispTurnCount()
	{
		if (turnCount == null)
		{
			float w = 88 * ratioWidth + (26 * ratioWidth * 4) + (44 * ratioWidth);
			float h = 34 * ratioHeight;
			turnCount = new TurnCount(new Rect(20 * ratioWidth, 5 * 36 * ratioHeight, w, h),
																													new Vector2(-5 * ratioWidth, 0));
		}
		
		// Starts blinking the turn counter when completion becomes impossible, and stops it if
		// that state clears. showUnavailableClearMode prevents repeat calls every pass.
		if (turnCount != null && showUnavailableClearMode == false && Global.IsCompleteIsImpossible() == true)
		{
			turnCount.SetCompleteIsImpossible();
			turnCount.StartBlinking();
			showUnavailableClearMode = true;
		}
		else if (showUnavailableClearMode == true && Global.IsCompleteIsImpossible() == false)
		{
			turnCount.StopBlinking();
			showUnavailableClearMode = false;
		}

		if (turnCount != null)
		{
			turnCount.SetTurnCount(Global.currentTurnCount);
			turnCount.Disp();
		}

	}
	
	void DispAds()
	{
		if (adLine == null)
		{
			adLine = new AdLIne();
			adLine.delegateSceneChangeFunc= SaveGameScene;
		}

		if (adLine != null)
		{
			// The ad line cannot be pressed during any transition, event, effect, countdown,
			// alarm, completion or give-up, or while loading.
			adLine.selectLocked = (strNextSceneAndSave.Length > 0) || Global.runningForEvent || IsCountDown() || flgShowPieceCount || IsRedAlarm() || IsRunningForEffect() || Global.IsGameComplete() || flgCompleted || flgBeginGiveUp ||
				Global.showLoading ? true : false;
			adLine.Disp();
		}
	}


	/// <summary>
	/// Opens the main menu and closes every other menu layer and item dialog, so only one layer is
	/// active.
	/// </summary>
	void ShowConfirmMenuForMain()
	{
		flgShowConfirmForMain = true;
		flgShowConfirmForSub = false;
		flgShowItemSelect = false;
		flgShowSetup = false;
		flgShowConfirmForUseItem = false;
		flgShowConfirmForWasUsedItem = false;
	}

	void ShowConfirmMenuForSub(MG_MENU_SEL_TYPE type)
	{
		enumMenuSelType = type;
		// The sound and self-shining toggles keep the main menu open so the player can see the
		// switch change. Every other choice first closes all menu layers.
		if (enumMenuSelType != MG_MENU_SEL_TYPE.SETUP_SOUND && enumMenuSelType != MG_MENU_SEL_TYPE.SETUP_SELF_SHINNING)
		{
			flgShowConfirmForMain = false;
			flgShowConfirmForSub = false;
			flgShowItemSelect = false;
			flgShowSetup = false;
		}

		switch (enumMenuSelType)
		{
			case MG_MENU_SEL_TYPE.SETUP_SOUND:
				int soundstate = Global.GetSetupState(GL_SETUP_STATE_TYPE.SOUND);
				// Flips the stored sound setting between 1 and 0 and redraws the on/off marks on
				// the menu.
				Global.SetSetupState(soundstate == 1 ? 0 : 1, GL_SETUP_STATE_TYPE.SOUND);
				setupButtonOnMainMenu();
				break;
			case MG_MENU_SEL_TYPE.SETUP_SELF_SHINNING:
				int selfShiningState = Global.GetSetupState(GL_SETUP_STATE_TYPE.SELF_SHINING);
				Global.SetSetupState(selfShiningState == 1 ? 0 : 1, GL_SETUP_STATE_TYPE.SELF_SHINING);
				setupButtonOnMainMenu();
				break;
			case MG_MENU_SEL_TYPE.ITEM:
				flgShowItemSelect = true;
				break;
			case MG_MENU_SEL_TYPE.SETUP:
				flgShowSetup = true;
				break;
			case MG_MENU_SEL_TYPE.SUSPENDED:
				SetShowConfirmMenuForSub(ResList_Game.Message_Suspended);
				break;
			case MG_MENU_SEL_TYPE.HELP:
				Global.showLoading = true;
				// Help leaves through the save-then-leave path, so the board is saved first.
				SetNextScreenAndSave("Help");
				break;
			case MG_MENU_SEL_TYPE.RETRY:
				SetShowConfirmMenuForSub(ResList_Game.Message_ReTry);
				break;
			case MG_MENU_SEL_TYPE.SELECT:
				SetShowConfirmMenuForSub(ResList_Game.Message_Back_Sel);
				break;
			case MG_MENU_SEL_TYPE.TITLE:
				SetShowConfirmMenuForSub(ResList_Game.Message_Back_Title);
				break;
			case MG_MENU_SEL_TYPE.EXIT:
				SetShowConfirmMenuForSub(ResList_Game.Message_Exit);
				break;
			default:
				// An unknown choice only sets a placeholder message; no dialog flag is raised.
				strConfirmMenuMessageForSub = "？";
				break;
		}
	}

	/// <summary>
	/// Shows the sub dialog with this message. It unlocks a menu that is already built, because a
	/// press locks it until a new message is set.
	/// </summary>
	void SetShowConfirmMenuForSub(string message)
	{
		flgShowConfirmForSub = true;
		strConfirmMenuMessageForSub = message;

		if (confirmMenuSub != null)
			confirmMenuSub.selectLocked = false;
	}

	/// <summary>
	/// Closes the main, sub, item and setup layers and forgets the menu choice. Hint, heart,
	/// item-use and time-record dialogs are left as they are.
	/// </summary>
	void HideConfirmMenuForAll()
	{
		flgShowConfirmForMain = false;
		flgShowConfirmForSub = false;
		flgShowItemSelect = false;
		flgShowSetup = false;

		enumMenuSelType = MG_MENU_SEL_TYPE.NONE;
	}

	bool HasAvailableItemInGame()
	{
		// The ITEM entry appears in the main menu only if one of these five item types is owned.
		// ADD_TURN_10 is not counted here; it is used from the failure dialog.
		if (SaveManager.GetItemCount(GL_ITEM_TYPE.SLOT_BARBARBAR) > 0 ||
		    SaveManager.GetItemCount(GL_ITEM_TYPE.COMPLETE_IMAGE) > 0 ||
		    SaveManager.GetItemCount(GL_ITEM_TYPE.REMOVE_ADS) > 0 ||
		    SaveManager.GetItemCount(GL_ITEM_TYPE.SLOT_777) > 0 ||
		    SaveManager.GetItemCount(GL_ITEM_TYPE.SCRAMBLE_MODE) > 0)
		{
			return true;
		}

		return false;
	}

	void DispConfirmMenuForMain()
	{
		if (!flgShowConfirmForMain)
		{
			confirmMenuMain = null;
			menuOutSideButton = null;
			return;
		}

		// 1つ選択式
		if (confirmMenuMain == null)
		{
			// サイズ
			float frameWidth = 380 * ratioWidth;
			// The frame has zero height, and buttons start at its bottom, so the menu's size comes
			// only from the stacked buttons' bounding box.
			float frameHeight = 0 * ratioHeight;

			float btnWidth = ResList_Game.Path_Menu_BtnSel_w * ratioWidth;
			float btnHeight = ResList_Game.Path_Menu_BtnSel_h * ratioHeight;

			float left = 0;
			float top = frameHeight;

			Rect frameRect = new Rect(0, 0, frameWidth, frameHeight);
			Rect btnRect = new Rect(left, top, btnWidth, btnHeight);

			confirmMenuMain = new ConfirmMenu(null, frameRect, btnRect, false, string.Empty, null);
			confirmMenuMain.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuMain.pushedCallBackFunc = PushConfirmBtnForMain;
			confirmMenuMain.scaleWidthForText = ratioWidth;
			confirmMenuMain.scaleHeightForText = ratioHeight;

			string path1 = ResList_Game.Path_Menu_BtnSel_Normal;
			string path2 = ResList_Game.Path_Menu_BtnSel_Select;
			string path3 = ResList_Game.Path_Menu_BtnSel_Disabled;
			// Ids 7 and 8 reach ShowConfirmMenuForSub as whatever MG_MENU_SEL_TYPE members have
			// those values, and there they are handled as the sound and self-shining toggles.
			// Their select image equals the normal one, so the toggles do not highlight.
			confirmMenuMain.AddButton(7, path1, path1, path1, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Setup_Sound, null);

			confirmMenuMain.AddButton(8, path1, path1, path1, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Setup_Search, null);

			if (HasAvailableItemInGame())
			{
				confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.ITEM, path1, path2, path2, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Item, null);
			}
			confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.SETUP, path1, path2, path2, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Setup, null);
			confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.SUSPENDED, path1, path2, path2, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Break, null);
			confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.HELP, path1, path2, path2, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Help, null);
			confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.TITLE, path1, path2, path2, path3, new Vector2(0,0 ), ResList_Game.Message_Menu_Title, null);
			confirmMenuMain.AddButton((int)MG_MENU_SEL_TYPE.EXIT, path1, path2, path2, path3, new Vector2(0, 0), ResList_Game.Message_Menu_Exit, null);

			// Centring uses the bounding box, which is only known after every button is added, so
			// it must come after the last AddButton.
			confirmMenuMain.offsetPosX = (Screen.width - confirmMenuMain.boundingBoxWidth) / 2;
			confirmMenuMain.offsetPosY = (Screen.height - confirmMenuMain.boundingBoxHeight) / 2;

			// Add button Image
			setupButtonOnMainMenu();

			// Forces the background to be rebuilt to match the new menu's bounding box.
			sprMenuMainBG = null;
		}


		if (sprMenuMainBG == null)
		{
			// The background is 20 units larger than the menu box in each direction and fades in
			// from transparent.
			float globalButtonSpacing = 20 * ratioWidth;

			float w = confirmMenuMain.boundingBoxWidth + globalButtonSpacing;
			float h = confirmMenuMain.boundingBoxHeight + globalButtonSpacing;

			sprMenuMainBG = new Sprite(ResList_Game.Path_Menu_Bg);
			sprMenuMainBG.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2, w, h);
			sprMenuMainBG.scaleMode = ScaleMode.ScaleToFit;
			sprMenuMainBG.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
			sprMenuMainBG.animeFinenessForAlpha = 5.0f;
			sprMenuMainBG.alphaColor = 0.0f;
			sprMenuMainBG.ResetAnimeForAlpha();
			sprMenuMainBG.alphaColor = 1.0f;
		}

		if (sprMenuMainBG != null)
		{
			sprMenuMainBG.Disp();
		}

		if (confirmMenuMain != null)
		{
			// The menu is drawn but cannot be pressed while events or effects run or the stage is
			// complete.
			confirmMenuMain.disabled = ((Global.runningForAllEvent) || (Global.IsGameComplete()) || (flgCompleted)) ? true : false;
			confirmMenuMain.Disp();
		}

		if(menuOutSideButton == null)
		{
			// A screen-wide button drawn after the menu. Its press closes the menu unless the menu
			// itself handled that press.
			menuOutSideButton = new ScreenButton();
			menuOutSideButton.pushedCallBackFunc = PushOutSideMenuButton;
		}

		if(menuOutSideButton != null)
		{
			menuOutSideButton.Disp();
		}
	}

	/// <summary>
	/// Always resets clickedOnMenu, so the flag only covers the press it was set for.
	/// </summary>
	void PushOutSideMenuButton(int index)
	{
		if(!clickedOnMenu)
			HideConfirmMenuForAll();

		clickedOnMenu = false;
	}

	void DispConfirmMenuForSub()
	{
		if (!flgShowConfirmForSub)
		{
			confirmMenuSub = null;
			return;
		}

		// 1:1か2:1か
		int stat = (strConfirmMenuMessageForSub == null) ? 1 : 0;

		if (confirmMenuSub == null)
		{
			if (stat == 1)
			{
				// 1:1
				float w = ResList_Game.Path_Continue_Bg_w * ratioWidth;
				float h = ResList_Game.Path_Continue_Bg_h * ratioHeight;
				float btnBuyW = ResList_Game.Path_Continue_BuyBtn_w * ratioWidth;
				float btnBuyH = ResList_Game.Path_Continue_BuyBtn_h * ratioHeight;
				float btnCancelW = ResList_Game.Path_Continue_CancelBtn_w * ratioWidth;
				float btnCancelH = ResList_Game.Path_Continue_CancelBtn_h * ratioHeight;
				float btnBuyX = 0 * ratioWidth;
				float btnBuyY = h;
				Rect frameRect = new Rect(0, 0, w, h);
				Rect btnBuyRect = new Rect(btnBuyX, btnBuyY, btnBuyW, btnBuyH);

				// The continue dialog uses images in place of text. The buttons given to AddButton
				// are moved below by SetButtonRect.
				confirmMenuSub = new ConfirmMenu(ResList_Game.Path_Continue_Bg, frameRect, btnBuyRect, true, null, null);
				confirmMenuSub.delegateFirstPushedFunc = FirstPushedForExitButton;
				confirmMenuSub.pushedCallBackFunc = PushConfirmBtnForSub;
				confirmMenuSub.scaleWidthForText = ratioWidth;
				confirmMenuSub.scaleHeightForText = ratioHeight;
				confirmMenuSub.offsetPosForWidth = ((w / 2) - btnBuyW) / 2;
				confirmMenuSub.offsetPosForHeight = -(h / 2) + (((h / 2) - btnBuyH) / 2);

				string path1 = ResList_Game.Path_SubMenu_SelBtn_Normal;
				string path2 = ResList_Game.Path_SubMenu_SelBtn_Select;
				string path3 = ResList_Game.Path_SubMenu_SelBtn_Disabled;

				confirmMenuSub.AddButton(0, ResList_Game.Path_Continue_BuyBtn_Normal, ResList_Game.Path_Continue_BuyBtn_Select, ResList_Game.Path_Continue_BuyBtn_Select, ResList_Game.Path_Continue_BuyBtn_Disabled, new Vector2(0, 0), string.Empty, null);
				confirmMenuSub.AddButton(1, ResList_Game.Path_Continue_CancelBtn_Normal, ResList_Game.Path_Continue_CancelBtn_Select, ResList_Game.Path_Continue_CancelBtn_Select, ResList_Game.Path_Continue_CancelBtn_Disabled, new Vector2(0, 300), string.Empty, null);


				confirmMenuSub.offsetPosX = (Screen.width - confirmMenuSub.boundingBoxWidth) / 2;
				confirmMenuSub.offsetPosY = (Screen.height - confirmMenuSub.boundingBoxHeight) / 2;


				confirmMenuSub.text = strConfirmMenuMessageForSub;

				float btnBuyW2 = ResList_Game.Path_Continue_BuyBtn_w * ratioWidth;
				float btnBuyH2 = ResList_Game.Path_Continue_BuyBtn_h * ratioHeight;
				float btnBuyY2 = 190 * ratioHeight;

				float btnCancelW2 = ResList_Game.Path_Continue_CancelBtn_w * ratioWidth;
				float btnCancelH2 = ResList_Game.Path_Continue_CancelBtn_h * ratioHeight;
				// Stacks cancel under buy: buy starts 190 units down, and cancel starts the buy
				// height plus 15 units lower. With ratio 1 and a 60-unit buy button, cancel is at
				// 265.
				float btnCancelY2 = 190 * ratioHeight + btnBuyH + 15 * ratioHeight;

				confirmMenuSub.SetButtonRect(0, new Rect((w - btnBuyW2) / 2, btnBuyY2, btnBuyW2, btnBuyH2));
				confirmMenuSub.SetButtonRect(1, new Rect((w - btnCancelW2) / 2, btnCancelY2, btnCancelW2, btnCancelH2));
				

				confirmMenuSub.addImage(ResList_Game.Path_Continue_Caption1, new Rect(83 * ratioWidth, 18 * ratioHeight, ResList_Game.Path_Continue_Caption1_w * ratioWidth, ResList_Game.Path_Continue_Caption1_h * ratioHeight));
				confirmMenuSub.addImage(ResList_Game.Path_Continue_Caption2, new Rect(113 * ratioWidth, 91 * ratioHeight, ResList_Game.Path_Continue_Caption2_w * ratioWidth, ResList_Game.Path_Continue_Caption2_h * ratioHeight));

				// The full-screen backdrop is shared with the give-up screen. Once created, it is
				// drawn with any later sub dialog as well.
				if (giveUpBackground == null)
				{
					giveUpBackground = new Sprite(ResList_Common.Path_GiveUp_Back);
					giveUpBackground.rect = new Rect(0, 0, Screen.width, Screen.height);
					giveUpBackground.scaleMode = ScaleMode.ScaleToFit;
				}
			}
			else if (enumMenuSelType == MG_MENU_SEL_TYPE.ADD_TURN)
			{

				// サイズ
				float w = ResList_Game.Path_SubMenu_Bg_w * ratioWidth;
				float h = ResList_Game.Path_SubMenu_Bg_h * ratioHeight;
				float btnW = ResList_Game.Path_SubMenu_SelBtn_w * ratioWidth;
				float btnH = ResList_Game.Path_SubMenu_SelBtn_h * ratioHeight;

				// 座標
				float btnX = 0 * ratioWidth;
				float btnY = h + (0 * ratioHeight);

				// オフセット座標
				float ofsX = (Screen.width - w) / 2;
				// Centres the one-button refill dialog and lifts it by half a button height, as
				// for the heart notice.
				float ofsY = (Screen.height - h) / 2 - btnH * 1 / 2;

				Rect frameRect = new Rect(ofsX, ofsY, w, h);
				Rect btnRect = new Rect(btnX, btnY, btnW, btnH);

				GUIStyle style = new GUIStyle();
				GUIStyleState styleState = new GUIStyleState();
				styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

				style.normal = styleState;
				style.alignment = TextAnchor.MiddleCenter;

				if( Global.fontForMessage != null )
					style.font = Global.fontForMessage;
				else
					style.fontSize = 12;

				// 1つ選択式
				confirmMenuSub = new ConfirmMenu(ResList_Game.Path_SubMenu_Bg, frameRect, btnRect, false, strConfirmMenuMessageForSub, style);
				confirmMenuSub.delegateFirstPushedFunc = FirstPushedForExitButton;
				confirmMenuSub.pushedCallBackFunc = PushConfirmBtnForSub;
				confirmMenuSub.scaleWidthForText = ratioWidth;
				confirmMenuSub.scaleHeightForText = ratioHeight;

				confirmMenuSub.offsetPosForWidth = (w - btnW) / 2;
				confirmMenuSub.offsetPosForHeight = -(h / 2) + ((h / 2) - btnH) / 2;
				confirmMenuSub.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (5.0f) * ratioHeight);

				string path1 = ResList_Game.Path_SubMenu_SelBtn_Normal;
				string path2 = ResList_Game.Path_SubMenu_SelBtn_Select;
				string path3 = ResList_Game.Path_SubMenu_SelBtn_Disabled;
				confirmMenuSub.AddButton(0, path1, path2, path2, path3, new Vector2(0.0f, -5.0f * ratioHeight), ResList_Game.Message_SubMenu_SelBtn_Ok, null);
			}
			else if (enumMenuSelType == MG_MENU_SEL_TYPE.TITLE)
			{
				// サイズ
				float w = ResList_Game.Path_SubMenu_Title_Bg_w * ratioWidth;
				float h = ResList_Game.Path_SubMenu_Title_Bg_h * ratioHeight;
				float btnW = ResList_Game.Path_SubMenu_SelBtn_w * ratioWidth;
				float btnH = ResList_Game.Path_SubMenu_SelBtn_h * ratioHeight;

				// 座標
				float btnX = 0 * ratioWidth;
				float btnY = h;

				Rect frameRect = new Rect(0, 0, w, h);
				Rect btnRect = new Rect(btnX, btnY, btnW, btnH);

				GUIStyle style = new GUIStyle();
				GUIStyleState styleState = new GUIStyleState();
				styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

				style.normal = styleState;
				style.alignment = TextAnchor.MiddleCenter;

				if( Global.fontForMessage != null )
					style.font = Global.fontForMessage;
				else
					style.fontSize = 12;

				// （２択式）
				confirmMenuSub = new ConfirmMenu(ResList_Game.Path_SubMenu_Title_Bg, frameRect, btnRect, true, null, style);
				confirmMenuSub.delegateFirstPushedFunc = FirstPushedForExitButton;
				confirmMenuSub.pushedCallBackFunc = PushConfirmBtnForSub;
				confirmMenuSub.scaleWidthForText = ratioWidth;
				confirmMenuSub.scaleHeightForText = ratioHeight;

				// Two-button layout: each button is centred in half of the frame, and the second
				// is shifted right by twice that margin to reach the other half.
				confirmMenuSub.offsetPosForWidth = ((w / 2) - btnW) / 2;
				confirmMenuSub.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
				confirmMenuSub.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (35.0f) * ratioHeight);

				string path1 = ResList_Game.Path_SubMenu_SelBtn_Normal;
				string path2 = ResList_Game.Path_SubMenu_SelBtn_Select;
				string path3 = ResList_Game.Path_SubMenu_SelBtn_Disabled;
				confirmMenuSub.AddButton(0, path1, path2, path2, path3, new Vector2(0, 20.0f * ratioHeight), ResList_Game.Message_SubMenu_SelBtn_Ok, null);
				confirmMenuSub.AddButton(1, path1, path2, path2, path3, new Vector2((confirmMenuSub.offsetPosForWidth *2), 20.0f*ratioHeight), ResList_Game.Message_SubMenu_SelBtn_Cancel, null);



				confirmMenuSub.offsetPosX = (Screen.width - confirmMenuSub.boundingBoxWidth) / 2;
				confirmMenuSub.offsetPosY = (Screen.height - confirmMenuSub.boundingBoxHeight) / 2;

				confirmMenuSub.text = strConfirmMenuMessageForSub;
			}
			else
			{
				// 2択式
				float w = ResList_Game.Path_SubMenu_Bg_w * ratioWidth;
				float h = ResList_Game.Path_SubMenu_Bg_h * ratioHeight;
				float btnW = ResList_Game.Path_SubMenu_SelBtn_w * ratioWidth;
				float btnH = ResList_Game.Path_SubMenu_SelBtn_h * ratioHeight;

				// 座標
				float btnX = 0 * ratioWidth;
				float btnY = h;

				Rect frameRect = new Rect(0, 0, w, h);
				Rect btnRect = new Rect(btnX, btnY, btnW, btnH);

				GUIStyle style = new GUIStyle();
				GUIStyleState styleState = new GUIStyleState();
				styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

				style.normal = styleState;
				style.alignment = TextAnchor.MiddleCenter;

				if( Global.fontForMessage != null )
					style.font = Global.fontForMessage;
				else
					style.fontSize = 12;

				// （２択式）
				confirmMenuSub = new ConfirmMenu(ResList_Game.Path_SubMenu_Bg, frameRect, btnRect, true, null, style);
				confirmMenuSub.delegateFirstPushedFunc = FirstPushedForExitButton;
				confirmMenuSub.pushedCallBackFunc = PushConfirmBtnForSub;
				confirmMenuSub.scaleWidthForText = ratioWidth;
				confirmMenuSub.scaleHeightForText = ratioHeight;

				confirmMenuSub.offsetPosForWidth = ((w / 2) - btnW) / 2;
				confirmMenuSub.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
				confirmMenuSub.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (10.0f) * ratioHeight);

				string path1 = ResList_Game.Path_SubMenu_SelBtn_Normal;
				string path2 = ResList_Game.Path_SubMenu_SelBtn_Select;
				string path3 = ResList_Game.Path_SubMenu_SelBtn_Disabled;
				confirmMenuSub.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_SubMenu_SelBtn_Ok, null);
				confirmMenuSub.AddButton(1, path1, path2, path2, path3, new Vector2((confirmMenuSub.offsetPosForWidth * 2), (-5.0f * ratioHeight)), ResList_Game.Message_SubMenu_SelBtn_Cancel, null);



				confirmMenuSub.offsetPosX = (Screen.width - confirmMenuSub.boundingBoxWidth) / 2;
				confirmMenuSub.offsetPosY = (Screen.height - confirmMenuSub.boundingBoxHeight) / 2;

				confirmMenuSub.text = strConfirmMenuMessageForSub;
			}
		}

		if (giveUpBackground != null)
		{
			giveUpBackground.Disp();
		}

		if (confirmMenuSub != null)
		{
			// Like the main menu, the sub dialog is drawn but not pressable during events, effects
			// or completion.
			confirmMenuSub.disabled = ((Global.runningForAllEvent) || (Global.IsGameComplete()) || (flgCompleted)) ? true : false;
			confirmMenuSub.Disp();
		}
	}

	// add button image on main menu
	void setupButtonOnMainMenu()
	{
		// remove button image
		confirmMenuMain.clearAdditionalButtonImage();

		// check sound state
		int soundstate = Global.GetSetupState(GL_SETUP_STATE_TYPE.SOUND);
		if(soundstate == 1)
		{
			confirmMenuMain.addButtonImage(0, ResList_Game.Path_Button_On, new Rect(185 * ratioWidth, 5 * ratioHeight, ResList_Game.Path_Button_On_w * ratioWidth, ResList_Game.Path_Button_On_h * ratioHeight));	
		}
		else
		{
			confirmMenuMain.addButtonImage(0, ResList_Game.Path_Button_Off, new Rect(185 * ratioWidth, 5 * ratioHeight, ResList_Game.Path_Button_Off_w * ratioWidth, ResList_Game.Path_Button_Off_h * ratioHeight));	
		}

		int selfShiningState = Global.GetSetupState(GL_SETUP_STATE_TYPE.SELF_SHINING);
		if(selfShiningState == 1)
		{
			confirmMenuMain.addButtonImage(1, ResList_Game.Path_Button_On, new Rect(185 * ratioWidth, 5 * ratioHeight, ResList_Game.Path_Button_On_w * ratioWidth, ResList_Game.Path_Button_On_h * ratioHeight));	
		}
		else
		{
			confirmMenuMain.addButtonImage(1, ResList_Game.Path_Button_Off, new Rect(185 * ratioWidth, 5 * ratioHeight, ResList_Game.Path_Button_Off_w * ratioWidth, ResList_Game.Path_Button_Off_h * ratioHeight));	
		}
	}

	/// <summary>
	/// The button id is cast straight to the menu choice, so the ids given to AddButton must equal
	/// MG_MENU_SEL_TYPE values.
	/// </summary>
	void PushConfirmBtnForMain(int index)
	{
		clickedOnMenu = true;
		ShowConfirmMenuForSub((MG_MENU_SEL_TYPE)index);
	}

	void PushConfirmBtnForSub(int index)
	{
		// Locks the dialog at once so a second press in the same pass cannot act twice;
		// SetShowConfirmMenuForSub unlocks it.
		confirmMenuSub.selectLocked = true;

		if (index == 0)
		{
			switch (enumMenuSelType)
			{
				case MG_MENU_SEL_TYPE.SUSPENDED:
					// Suspend saves the board through the deferred scene change and goes to the
					// title screen.
					SetNextScreenAndSave("Title");
					break;
				case MG_MENU_SEL_TYPE.RETRY:
					// Retry keeps the slot reach, wipes the stage's saved scene, reloads the
					// balance if its version changed, and reloads MainGame directly, without
					// saving the board.
					Global.showLoading = true;
					SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "SlotReach", (int)Global.reachSlot);
					SaveManager.ResetSaveSceneForMainGame(Global.stage, Global.stageGroup);
					if (SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup) != Global.gameBalanceNewVersion)
					{
						Global.ReSetupForMainGame();
					}
					NextScreen("MainGame", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
					break;
				case MG_MENU_SEL_TYPE.SELECT:
					Global.ClearSetupForMainGame();
					SetNextScreenAndSave("SelectPuzzle");
					break;
				case MG_MENU_SEL_TYPE.TITLE:
					// Going back to the title plays the give-up sequence, which ends in
					// closeWithGiveUp.
					beginCloseAnimation();
					break;
				case MG_MENU_SEL_TYPE.EXIT:
					Global.ClearSetupForMainGame();
					SetNextScreenAndSave("Exit");
					break;
				case MG_MENU_SEL_TYPE.CONTINUE:
					// Continue opens the shop on the turn-refill page, saving the board first.
					Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_TURN_COUNT_10;
					SetNextScreenAndSave(Global.GetShopNameOfScene());
					break;
				case MG_MENU_SEL_TYPE.ADD_TURN:
					break;
				default:
					break;
			}
		}
		else if (index == 1)
		{
			switch (enumMenuSelType)
			{
				case MG_MENU_SEL_TYPE.CONTINUE:
					// Declining to continue plays the give-up sequence.
					beginCloseAnimation();
					break;
				default:
					break;
			}
		}

		// Closing the menus here also resets enumMenuSelType, which is why the switches above run
		// first.
		HideConfirmMenuForAll();
	}

	/// <summary>
	/// Starts the give-up sequence: the backdrop appears at once, and after 1.5 s the next message
	/// runs.
	/// </summary>
	public void beginCloseAnimation()
	{
		// 始めの演出開始
		flgBeginGiveUp = true;

		TimerManager.Add(new Timer(1.5f, NextMessage, null, false, (7.0f)));
	}

	public void closeWithGiveUp()
	{
		// Runs once per scene, because the give-up screen's button and its timer can both call it.
		if (isAlreadyClose)
			return;
		isAlreadyClose = true;
		SaveManager.ResetSaveSceneForMainGame(Global.stage, Global.stageGroup);
		Global.ClearSetupForMainGame();

		Global.ResetGameFailed();

		// Wipes the stage's progress and restores the full turn count, so the next attempt starts
		// clean, then returns to the puzzle list and removes one life.
		ResetScramble();
		ResetLocalScore();
		ResetLocalTimeMMSec();
		ResetMovePiece();
		ResetTurnCount();

		flgFailed = false;

		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "SlotReach", (int)Global.reachSlot);
		SaveManager.ResetSaveSceneForMainGame(Global.stage, Global.stageGroup);
		if (SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup) != Global.gameBalanceNewVersion)
		{
			Global.ReSetupForMainGame();
		}

		NextScreen("SelectPuzzle", GL_FADE_TYPE.NORMAL, Global.fadeDuration);

		LifeManager.LostLifeCount();

	}

	void DispSetupSelect()
	{
		if (!flgShowSetup)
			return;

		if (setupSelect == null)
		{
			setupSelect = new SetupSelect();
		}

		if (setupSelect != null)
		{
			setupSelect.Disp();
		}
	}

	void DispItemSelect()
	{
		if (!flgShowItemSelect)
			return;

		if (itemSelect == null)
		{
			itemSelect = new ItemSelect();
			itemSelect.pushedCallBackFunc = ShowConfirmMenuForUseItem;
			itemSelect.wasusedCallBackFunc = ShowConfirmMenuForWasUsedItem;
		}

		if (itemSelect != null)
		{
			// Item selection is locked while the confirm-use dialog is open, so a second item
			// cannot be picked behind it.
			itemSelect.selectLocked = (flgShowConfirmForUseItem) ? true : false;
			itemSelect.Disp();
		}
	}


	void ShowConfirmMenuForUseItem(int index)
	{
		flgShowConfirmForUseItem = true;
	}

	void DispConfirmMenuForUseItem()
	{
		if (!flgShowConfirmForUseItem)
		{
			confirmMenuUseItem = null;
			return;
		}

		if (confirmMenuUseItem == null)
		{
			float w = ResList_Game.Path_Dialog_ItemUse_w * ratioWidth;
			float h = ResList_Game.Path_Dialog_ItemUse_h * ratioHeight;
			float btnW = ResList_Game.Path_Dialog_ItemUse_SelBtn_w * ratioWidth;
			float btnH = ResList_Game.Path_Dialog_ItemUse_SelBtn_h * ratioHeight;

			// 座標
			float btnX = 0 * ratioWidth;
			float btnY = h;

			// オフセット座標
			float ofsX = (Screen.width - w) / 2;
			float ofsY = (Screen.height - h) / 2 - btnH * 1 / 2;

			Rect frameRect = new Rect(ofsX, ofsY, w, h);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);

			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;

			if( Global.fontForMessage != null )
				style.font = Global.fontForMessage;
			else
				style.fontSize = 12;

			confirmMenuUseItem = new ConfirmMenu(ResList_Game.Path_Dialog_ItemUse, frameRect, btnRect, true, ResList_Game.Message_Dialog_ItemUse, style);
			confirmMenuUseItem.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuUseItem.pushedCallBackFunc = SelectConfirmMenuForUseItem;
			confirmMenuUseItem.scaleWidthForText = ratioWidth;
			confirmMenuUseItem.scaleHeightForText = ratioHeight;

			confirmMenuUseItem.offsetPosForWidth = ((w / 2) - btnW) / 2;
			confirmMenuUseItem.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
			confirmMenuUseItem.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (0.0f) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_ItemUse_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_ItemUse_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_ItemUse_SelBtn_Disabled;
			confirmMenuUseItem.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_ItemUse_Ok, null);
			confirmMenuUseItem.AddButton(1, path1, path2, path2, path3, new Vector2((confirmMenuUseItem.offsetPosForWidth * 2), (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_ItemUse_Cancel, null);
		}

		if (confirmMenuUseItem != null)
		{
			confirmMenuUseItem.Disp();
		}
	}

	/// <summary>
	/// Confirming use (index 0) closes the item list and uses the selected item; cancelling leaves
	/// the list open.
	/// </summary>
	void SelectConfirmMenuForUseItem(int index)
	{
		flgShowConfirmForUseItem = false;

		if (index == 0)
		{
			flgShowItemSelect = false;
			itemSelect.UseCurrentItem();
		}
	}

	void ShowConfirmMenuForTimeRecord()
	{
		flgShowConfirmForTimeRecord = true;
	}

	void DispConfirmMenuForTimeRecord()
	{
		if (!flgShowConfirmForTimeRecord)
		{
			confirmMenuTimeRecord = null;
			return;
		}

		if (confirmMenuTimeRecord == null)
		{
			float w = ResList_Game.Path_Dialog_ConReTry_w * ratioWidth;
			float h = ResList_Game.Path_Dialog_ConReTry_h * ratioHeight;
			float btnW = ResList_Game.Path_Dialog_ConReTry_SelBtn_w * ratioWidth;
			float btnH = ResList_Game.Path_Dialog_ConReTry_SelBtn_h * ratioHeight;

			// 座標
			float btnX = 0 * ratioWidth;
			float btnY = h + (33 * ratioHeight);

			// オフセット座標
			float ofsX = (Screen.width - w) / 2;
			// The two-button notice about changed rules is centred and lifted by half a button
			// height, with its buttons 33 units below the frame.
			float ofsY = (Screen.height - h) / 2 - btnH * 1 / 2;

			Rect frameRect = new Rect(ofsX, ofsY, w, h);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);


			confirmMenuTimeRecord = new ConfirmMenu(ResList_Game.Path_Dialog_ConReTry, frameRect, btnRect, true, ResList_Game.Message_Dialog_ConReTry, null);
			confirmMenuTimeRecord.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuTimeRecord.pushedCallBackFunc = SelectConfirmMenuForTimeRecord;
			confirmMenuTimeRecord.scaleWidthForText = ratioWidth;
			confirmMenuTimeRecord.scaleHeightForText = ratioHeight;

			confirmMenuTimeRecord.offsetPosForWidth = ((w / 2) - btnW) / 2;
			confirmMenuTimeRecord.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
			confirmMenuTimeRecord.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (15.0f) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_ConReTry_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_ConReTry_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_ConReTry_SelBtn_Disabled;
			confirmMenuTimeRecord.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_ConReTry_Ok, null);
			confirmMenuTimeRecord.AddButton(1, path1, path2, path2, path3, new Vector2((confirmMenuTimeRecord.offsetPosForWidth * 2), (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_ConReTry_Cancel, null);
		}

		if (confirmMenuTimeRecord != null)
		{
			confirmMenuTimeRecord.Disp();
		}
	}

	void SelectConfirmMenuForTimeRecord(int index)
	{
		flgShowConfirmForTimeRecord = false;

		// Replay clears the stage's score, time, moves and saved scene, reloads the new balance
		// and restarts the scene.
		if (index == 0)
		{
			// リプレイ
			Global.showLoading = true;

			// データの初期化
			ResetLocalScore();
			ResetLocalTimeMMSec();
			ResetMovePiece();

			SaveManager.ResetSaveSceneForMainGame(Global.stage, Global.stageGroup);
			Global.ReSetupForMainGame();
			NextScreen("MainGame", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		}
		else
		{
			// Keeping the old game marks its time as invalid, then shows the guide if this is a
			// first play.
			flgInvalidLocalTime = true;
			ResetLocalTimeMMSec();

			// ガイド起動
			if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_PLAY))
			{
				// 始めて遊ぶ
				ShowGuide();
			}
			else
			{
				ResetLocalTimeMMSec();
			}
		}
	}

	/// <summary>
	/// Shows the pinch guide dialog and its animated hint. The index comes from the call site and
	/// is ignored.
	/// </summary>
	void ShowConfirmMenuHint(int index)
	{
		flgShowConfirmForHint = true;
		ShowHintForPinch();
	}

	void DispConfirmMenuForHint()
	{
		if (!flgShowConfirmForHint)
		{
			confirmMenuHint = null;
			return;
		}

		if (confirmMenuHint == null)
		{
			// 4行時
			float w = ResList_Game.Path_Dialog_Hint_Pinch_w * ratioWidth;
			float h = ResList_Game.Path_Dialog_Hint_Pinch_h * ratioHeight;
			float btnW = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_w * ratioWidth;
			float btnH = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_h * ratioHeight;

			// 座標
			float btnX = 0 * ratioWidth;
			float btnY = h + (33 * ratioHeight);

			// オフセット座標
			float ofsX = (Screen.width - w) / 2;
			// The pinch dialog sits 150 units lower than centre, leaving room for the animated
			// hint above it.
			float ofsY = (Screen.height - h) / 2 - btnH * 1 / 2 + 150.0f * ratioHeight;

			Rect frameRect = new Rect(ofsX, ofsY, w, h);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);
			string message1 = ResList_Game.Message_Dialog_Hint_Pinch;
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;

			if (Global.fontForMessage != null)
				style.font = Global.fontForMessage;
			else
				style.fontSize = 12;

			confirmMenuHint = new ConfirmMenu(ResList_Game.Path_Dialog_Hint_Pinch, frameRect, btnRect, false, message1, style);
			confirmMenuHint.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuHint.pushedCallBackFunc = SelectConfirmMenuForHint;
			confirmMenuHint.scaleWidthForText = ratioWidth;
			confirmMenuHint.scaleHeightForText = ratioHeight;

			confirmMenuHint.offsetPosForWidth = (w - btnW) / 2;
			confirmMenuHint.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
			confirmMenuHint.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (5.0f) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_Hint_Pinch_SelBtn_Disabled;
			confirmMenuHint.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_Hint_Pinch_Ok, null);
		}

		if (confirmMenuHint != null)
		{
			confirmMenuHint.Disp();
		}
	}

	void SelectConfirmMenuForHint(int index)
	{
		flgShowConfirmForHint = false;
		HideHintForPinch();

		// After the pinch guide, the one-time auto-save notice is shown. The countdown starts when
		// that notice is closed, or here directly, and only for a stage with no saved scene.
		if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_AUTO_SAVE))
		{
			// 自動保存の問い合わせ
			SaveManager.SetPlayStateForMainGame(false, GL_PLAY_STATE_TYPE.FIRST_AUTO_SAVE);
			// Widens the general hint by 50 units in each direction and moves its button and text
			// down to fit the longer auto-save text.
			ShowConfirmMenuHint2(ResList_Game.Message_Dialog_Hint_AutoSave, new Vector2(50.0f, 50.0f), new Vector2(0.0f, 5.0f), new Vector2(0.0f, 10.0f), GL_PLAY_STATE_TYPE.FIRST_AUTO_SAVE);
		}
		else
		{
			if (!SaveManager.IsSaveSceneForMainGame(Global.stage, Global.stageGroup))
			{
				// 初めての場合
				SetMessage(MG_MESSAGE_TYPE.START);
			}
		}
	}

	/// <summary>ガイド表示</summary>
	/// <param name="sizeFrameOfs">高さを50増やしたい場合 new Vector2(0.0f, 50.0f) となる、XYあり</param>
	/// <param name="sizeButtonOfs">高さを-5ずらしたい場合 new Vector2(0.0f, -5.0f) となる、XYあり</param>
	/// <param name="posTextOfs">高さを-5ずらしたい場合 new Vector2(0.0f, -5.0f) となる、XYあり</param>
	void ShowConfirmMenuHint2(string message, Vector2 sizeFrameOfs, Vector2 sizeButtonOfs, Vector2 posTextOfs, GL_PLAY_STATE_TYPE stateType = GL_PLAY_STATE_TYPE.NONE)
	{
		strShowConfirmForHint2 = message;
		flgShowConfirmForHint2 = true;
		vecSizeFrameOfsForHint2 = sizeFrameOfs;
		vecSizeButtonOfsForHint2 = sizeButtonOfs;
		vecPosTextOfsForHint2 = posTextOfs;
		enumPlayStateTypeForHint2 = stateType;
	}

	/// <summary>ガイド表示</summary>
	void ShowConfirmMenuHint2(string message, GL_PLAY_STATE_TYPE stateType = GL_PLAY_STATE_TYPE.NONE)
	{
		strShowConfirmForHint2 = message;
		flgShowConfirmForHint2 = true;
		vecSizeFrameOfsForHint2 = new Vector2(0.0f, 0.0f);
		vecSizeButtonOfsForHint2 = new Vector2(0.0f, 0.0f);
		vecPosTextOfsForHint2 = new Vector2(0.0f, 0.0f);
		enumPlayStateTypeForHint2 = stateType;
	}

	void DispConfirmMenuForHint2()
	{
		if (!flgShowConfirmForHint2)
		{
			confirmMenuHint2 = null;
			return;
		}

		if (confirmMenuHint2 == null)
		{
			// サイズ
			float w = ResList_Game.Path_Dialog_Hint_General_w * ratioWidth;
			float h = ResList_Game.Path_Dialog_Hint_General_h * ratioHeight;
			float frameW = w + vecSizeFrameOfsForHint2.x * ratioWidth;
			float frameH = h + vecSizeFrameOfsForHint2.y * ratioHeight;

			float btnW = ResList_Game.Path_Dialog_Hint_General_SelBtn_w * ratioWidth;
			float btnH = ResList_Game.Path_Dialog_Hint_General_SelBtn_h * ratioHeight;

			// 座標
			float btnX = vecSizeButtonOfsForHint2.x * ratioWidth;
			// The button sits 33 units below the frame plus the caller's Y offset. The text moves
			// by the caller's offset on top of a fixed 5 units.
			float btnY = frameH + (33 + vecSizeButtonOfsForHint2.y) * ratioHeight;

			// オフセット座標
			float ofsX = (Screen.width - frameW) / 2;
			float ofsY = (Screen.height - frameH) / 2 - btnH * 1 / 2;

			Rect frameRect = new Rect(ofsX, ofsY, frameW, frameH);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);
			string message1 = strShowConfirmForHint2;
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;

			if( Global.fontForMessage != null )
				style.font = Global.fontForMessage;
			else
				style.fontSize = 12;

			confirmMenuHint2 = new ConfirmMenu(ResList_Game.Path_Dialog_Hint_General, frameRect, btnRect, false, message1, style);
			confirmMenuHint2.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuHint2.pushedCallBackFunc = SelectConfirmMenuForHint2;
			confirmMenuHint2.scaleWidthForText = ratioWidth;
			confirmMenuHint2.scaleHeightForText = ratioHeight;

			confirmMenuHint2.offsetPosForWidth = (frameW - btnW) / 2;
			confirmMenuHint2.offsetPosForHeight = -(frameH / 2) + (((frameH / 2) - btnH) / 2);
			confirmMenuHint2.textOffsetPosition = new Vector2(vecPosTextOfsForHint2.x * ratioWidth, -(frameH / 4) + (5.0f + vecPosTextOfsForHint2.y) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_Hint_General_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_Hint_General_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_Hint_General_SelBtn_Disabled;
			confirmMenuHint2.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_Hint_General_Ok, null);
		}

		if (confirmMenuHint2 != null)
		{
			confirmMenuHint2.Disp();
		}
	}

	void SelectConfirmMenuForHint2(int index)
	{
		flgShowConfirmForHint2 = false;

		// Only the auto-save notice has a follow-up: starting the countdown for a stage with no
		// saved scene. Other hint types simply close.
		switch (enumPlayStateTypeForHint2)
		{
			case GL_PLAY_STATE_TYPE.FIRST_AUTO_SAVE:
				// 自動保存の問い合わせ
				if (!SaveManager.IsSaveSceneForMainGame(Global.stage, Global.stageGroup))
				{
					// 初めての場合
					SetMessage(MG_MESSAGE_TYPE.START);
				}
				break;
		}
	}


	void ResetForSetupSelect()
	{
		setupSelect = null;
	}

	void ResetForItemSelect()
	{
		itemSelect = null;
	}

	/// <summary>
	/// Clearing the menu makes the used-item notice rebuild with the current item's message.
	/// </summary>
	void ShowConfirmMenuForWasUsedItem(int index)
	{
		flgShowConfirmForWasUsedItem = true;
		confirmMenuWasUsedItem = null;
	}
	
	void DispConfirmMenuForWasUsedItem()
	{
		if (!flgShowConfirmForWasUsedItem)
		{
			confirmMenuWasUsedItem = null;
			return;
		}

		if (confirmMenuWasUsedItem == null)
		{
			// 4行時
			float w = ResList_Game.Path_Dialog_ItemWasUsed_w * ratioWidth;
			float h = ResList_Game.Path_Dialog_ItemWasUsed_h * ratioHeight;
			float btnW = ResList_Game.Path_Dialog_ItemWasUsed_SelBtn_w * ratioWidth;
			float btnH = ResList_Game.Path_Dialog_ItemWasUsed_SelBtn_h * ratioHeight;

			// 座標
			float btnX = 0 * ratioWidth;
			float btnY = h + (33 * ratioHeight);

			// オフセット座標
			float ofsX = (Screen.width - w) / 2;
			float ofsY = (Screen.height - h) / 2 - btnH * 1 / 2;

			Rect frameRect = new Rect(ofsX, ofsY, w, h);
			Rect btnRect = new Rect(btnX, btnY, btnW, btnH);
			// The notice text depends on the item just used, read from the item selector.
			string message1 = ItemManager.GetWasUsedItemMessage(itemSelect.itemTypeForCurrent);
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;

			if (Global.fontForMessage != null)
				style.font = Global.fontForMessage;
			else
				style.fontSize = 12;

			confirmMenuWasUsedItem = new ConfirmMenu(ResList_Game.Path_Dialog_ItemWasUsed, frameRect, btnRect, false, message1, style);
			confirmMenuWasUsedItem.delegateFirstPushedFunc = FirstPushedForExitButton;
			confirmMenuWasUsedItem.pushedCallBackFunc = SelectConfirmMenuForWasUsedItem;
			confirmMenuWasUsedItem.scaleWidthForText = ratioWidth;
			confirmMenuWasUsedItem.scaleHeightForText = ratioHeight;

			confirmMenuWasUsedItem.offsetPosForWidth = (w - btnW) / 2;
			confirmMenuWasUsedItem.offsetPosForHeight = -(h / 2) + (((h / 2) - btnH) / 2);
			confirmMenuWasUsedItem.textOffsetPosition = new Vector2(0.0f, -(h / 4) + (5.0f) * ratioHeight);

			string path1 = ResList_Game.Path_Dialog_ItemWasUsed_SelBtn_Normal;
			string path2 = ResList_Game.Path_Dialog_ItemWasUsed_SelBtn_Select;
			string path3 = ResList_Game.Path_Dialog_ItemWasUsed_SelBtn_Disabled;
			confirmMenuWasUsedItem.AddButton(0, path1, path2, path2, path3, new Vector2(0, (-5.0f * ratioHeight)), ResList_Game.Message_Dialog_ItemWasUsed_Ok, null);
		}

		if (confirmMenuWasUsedItem != null)
		{
			confirmMenuWasUsedItem.Disp();
		}
	}

	void SelectConfirmMenuForWasUsedItem(int index)
	{
		flgShowConfirmForWasUsedItem = false;

		// Applies the used item. The slot items fix the next result shown by a blinking sign;
		// scramble starts the alarm; complete-image plays glitters and then shows the finished
		// picture; remove-ads hides the ad line.
		switch (itemSelect.itemTypeForCurrent)
		{
			case GL_ITEM_TYPE.SLOT_BARBARBAR:
				SetSlotDefinition(GL_SLOT_ITEM_TYPE.BAR);
				break;
			case GL_ITEM_TYPE.SLOT_777:
				SetSlotDefinition(GL_SLOT_ITEM_TYPE.SEVEN);
				break;
			case GL_ITEM_TYPE.SCRAMBLE_MODE:
				StartRedAlarm();
				break;
			case GL_ITEM_TYPE.COMPLETE_IMAGE:
				ShowCompleteImage();
				break;
			case GL_ITEM_TYPE.REMOVE_ADS:
				adLine.hideEffect = true;
				Global.hideAds = true;
				break;
			default:
				break;
		}

		// Dropping the selectors makes them rebuild with updated counts next time they open.
		ResetForItemSelect();
		ResetForSetupSelect();
		
		// resetting time
		Global.localTime = -10;
		Global.localTimeMMSec = -10;
	}

#region SaveGameScene

	/// <summary>
	/// The Puzzle object is asked to save its own state first; then the scramble flag, scramble
	/// move count, slot reach, score, time and move count are written for this stage. The index is
	/// not used.
	/// </summary>
	void SaveGameScene(int index)
	{
		GameObject puzzle = GameObject.Find("Puzzle");

		puzzle.SendMessage("SaveGameSceneForJigsawPuzzle", null);

		// スクランブルと競合する挿入あり
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "ScrambleMode", IsScrambleMode() ? 1 : 0);
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "localMovePieceForSC", (int)Global.localMovePiece);

		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "SlotReach", (int)Global.reachSlot);

		SaveManager.SetLocalScoreForMainGame(Global.stage, Global.stageGroup, Global.localScore);
		SaveManager.SetGameLocalTimeMMSecForMainGame(Global.stage, Global.stageGroup, Global.localTimeMMSec);

		SaveManager.SetMovePieceForMainGame(Global.stage, Global.stageGroup, Global.movePiece);
	}

	/// <summary>
	/// Same save as SaveGameScene, but a score gain the puzzle reports in the hashtable as a string
	/// is added to the stored score, without changing Global.localScore.
	/// </summary>
	void SaveGameSceneFromJigsaw(Hashtable hash)
	{
		string value1 = hash["addLocalScore"] as string;
		long addLocalScore = long.Parse(value1);

		long localScore = Global.localScore + addLocalScore;

		GameObject puzzle = GameObject.Find("Puzzle");

		puzzle.SendMessage("SaveGameSceneForJigsawPuzzle", null);

		// スクランブルと競合する挿入あり
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "ScrambleMode", IsScrambleMode() ? 1 : 0);
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "localMovePieceForSC", (int)Global.localMovePiece);
		SaveManager.SetValueFromStage(Global.stage, Global.stageGroup, "SlotReach", (int)Global.reachSlot);

		SaveManager.SetLocalScoreForMainGame(Global.stage, Global.stageGroup, localScore);
		SaveManager.SetGameLocalTimeMMSecForMainGame(Global.stage, Global.stageGroup, Global.localTimeMMSec);

		SaveManager.SetMovePieceForMainGame(Global.stage, Global.stageGroup, Global.movePiece);
	}

#endregion  SaveGameScene

	void ResetLocalScore()
	{
		Global.localScore = 0;
		SaveManager.SetLocalScoreForMainGame(Global.stage, Global.stageGroup, Global.localScore);
	}

	/// <summary>
	/// Uses the score captured at completion, since Global.localScore has been zeroed by then.
	/// </summary>
	void AddTotalScore()
	{
		Global.totalScore = Global.totalScore + valAddLocalScore;
		SaveManager.totalScore = Global.totalScore;
	}

	void UpdateRecordTime()
	{
		// A negative value means no record, so the stored best time is left as it is.
		if (valSetLocalTimeMMSec < 0)
			return;

		Global.recordTimeMMSec = valSetLocalTimeMMSec;
		SaveManager.SetGameRecordTimeMMSecForMainGame(Global.stage, Global.stageGroup, Global.recordTimeMMSec);
	}

	void ResetMovePiece()
	{
		Global.movePiece = 0;
		SaveManager.SetMovePieceForMainGame(Global.stage, Global.stageGroup, Global.movePiece);
	}

	void ResetTurnCount()
	{
		Global.currentTurnCount = maxTurnCount;
	}

#region SetPiecesForJigsaw

	/// <summary>
	/// Asks the puzzle to place cnt pieces, sent as a string in a hashtable.
	/// </summary>
	void SetPieces(int cnt)
	{
		Hashtable hash = new Hashtable();
		hash["cnt"] = cnt.ToString();

		GameObject puzzle = GameObject.Find("Puzzle");

		puzzle.SendMessage("SetPiecesForJigsawPuzzle", hash);
	}

	void SetPiecesHalf()
	{
		GameObject puzzle = GameObject.Find("Puzzle");

		puzzle.SendMessage("SetPiecesHalfForJigsawPuzzle", null);
	}

	void SetPiecesPerfect()
	{
		GameObject puzzle = GameObject.Find("Puzzle");

		puzzle.SendMessage("SetPiecesPerfectForJigsawPuzzle", null);
	}

#endregion  SetPiecesForJigsaw

#region ShowCompleteImageForPuzzle

	/// <summary>
	/// Sends 20 glitters between the screen centre and the local score. When they are all gone,
	/// DispEffect flashes the screen and tells the puzzle to show the finished image.
	/// </summary>
	void ShowCompleteImage()
	{
		flgShowCompleteImage = true;

		Vector2 goalPos = new Vector2(Screen.width / 2, Screen.height / 2);
		float ofsX = -20 * ratioWidth;
		float ofsY = -65 * ratioHeight;
		// The local score's centre, moved 20 units left and 65 up, is the glitters' other end
		// point; the widget must exist, which it does after the first OnGUI pass.
		Vector2 toPos = new Vector2(localScore.rect.x + localScore.rect.width / 2 + ofsX, localScore.rect.y + localScore.rect.height / 2 + ofsY);

		for (int cnt = 0; cnt < 20; cnt++)
		{
			effectGlitterManager.Add(new EffectGlitterObj(goalPos, toPos, EFF_GLITTER_IMAGE_TYPE.PATTERN1, EFF_GLITTER_PROC_TYPE.TYPE4_INIT, 0, cnt));
		}
	}

	void ShowNextImage()
	{
		ShowComplete2();
	}

#endregion  ShowCompleteImageForPuzzle

	void FirstPushedForExitButton(int index)
	{
		Global.SePlayOneShot("SoundPlayerSeMenu", audioButtonPushed);
	}

#region SlotEvent

	/// <summary>
	/// Handles a slot result. Every result except REPLAY uses up a coin. After completion, during
	/// give-up or while loading, the remaining coins are dropped and nothing is awarded.
	/// </summary>
	void SlotAligned(int index)
	{
		GameObject objectSE = GameObject.Find("SoundPlayerSeSlot2");
		GL_SLOT_ITEM_TYPE type = (GL_SLOT_ITEM_TYPE)index;

		if (type != GL_SLOT_ITEM_TYPE.REPLAY)
		{
			slotManager.DelCoin();
		}

		if (flgCompleted || flgBeginGiveUp || Global.showLoading)
		{
			if (slotManager.IsCoin())
				slotManager.DelAllCoin();
			return;
		}

		switch (type)
		{
			case GL_SLOT_ITEM_TYPE.NONE:
				break;
			case GL_SLOT_ITEM_TYPE.REPLAY:
				Global.SePlayOneShot(objectSE.audio, audioHit1ForSlot);
				break;
			case GL_SLOT_ITEM_TYPE.CHERRY:
				Global.SePlayOneShot(objectSE.audio, audioHit1ForSlot);
				// Cherry places 1 piece, SAC 3 and SUIKA 5; BAR places half and SEVEN places all
				// of them, each with its banner.
				SetPieces(1);
				break;
			case GL_SLOT_ITEM_TYPE.SAC:
				Global.SePlayOneShot(objectSE.audio, audioHit1ForSlot);
				SetPieces(3);
				break;
			case GL_SLOT_ITEM_TYPE.SUIKA:
				Global.SePlayOneShot(objectSE.audio, audioHit1ForSlot);
				SetPieces(5);
				break;
			case GL_SLOT_ITEM_TYPE.BAR:
				Global.SePlayOneShot(objectSE.audio, audioHit2ForSlot);
				SetPiecesHalf();
				SetMessage(MG_MESSAGE_TYPE.SLOT_BAR);
				break;
			case GL_SLOT_ITEM_TYPE.SEVEN:
				Global.SePlayOneShot(objectSE.audio, audioHit3ForSlot);
				SetPiecesPerfect();
				SetMessage(MG_MESSAGE_TYPE.SLOT_SEVEN);
				break;
		}

		// Stores the result so that HidingParticle can tell whether a lost-turn particle should
		// clear the fixed slot reach.
		enumSlotAligned = type;
	}

	void AddCoinForSlot()
	{
		if (flgCompleted || flgBeginGiveUp)
			return;

		// The charge sound plays only when the slot accepts the coin.
		if (slotManager.AddCoin(1))
		{
			Global.SePlayOneShot("SoundPlayerSeSlot3", audioChargeForSlot);
		}
	}

#endregion  SlotEvent

	/// <summary>
	/// Before a scene change, completed or given-up stages drop their setup; the ad line keeps its
	/// position and the icon banner is hidden.
	/// </summary>
	void SceneChangeNotification()
	{
		if (flgCompleted || flgBeginGiveUp)
		{
			Global.ClearSetupForMainGame();
		}

		if (adLine != null)
		{
			adLine.SaveCurrentIndex();
		}

		AdBannerObserver.HideIconBanner();
	}

	void PlaySoundOnCountDown3(float parm)
	{
		Global.SePlayOneShot(audio, audioCountDown);
	}

	void PlaySoundOnCountDown2(float parm)
	{
		Global.SePlayOneShot(audio, audioCountDown);
	}
	
	void PlaySoundOnCountDown1(float parm)
	{
		Global.SePlayOneShot(audio, audioCountDown);
	}

	void PlaySoundOnCountDownStart(float parm)
	{
		Global.SePlayOneShot(audio, audioCountDownStart);
	}

	void EffectPieceCount(float parm)
	{
		flgStartPieceCountEffect = true;
	}
	
	void DeletePieceCount(float parm)
	{
		flgShowPieceCount = false;
	}

#region CountDown

	/// <summary>
	/// Countdown timing from now: piece count fades at 1.3 s and is removed at 1.5 s, ticks play at
	/// 1.8, 2.8 and 3.8 s, and the start sound at 4.6 s.
	/// </summary>
	void ShowCountDown()
	{
		startMessage = new StartMessage(SaveManager.GetLevelForMainGame(0));
		TimerManager.Add(new Timer(1.3f, EffectPieceCount));
		TimerManager.Add(new Timer(1.5f, DeletePieceCount));
		TimerManager.Add(new Timer(1.80f, PlaySoundOnCountDown3));
		TimerManager.Add(new Timer(2.80f, PlaySoundOnCountDown2));
		TimerManager.Add(new Timer(3.80f, PlaySoundOnCountDown1));
		TimerManager.Add(new Timer(4.60f, PlaySoundOnCountDownStart));
	}

#endregion  CountDown

#region Slot

	void InitSlot()
	{
		float w = 200 * ratioWidth;
		float h = 85 * ratioHeight;
		// The slot sits 15 units in from the right edge and 60 units down.
		float x = Screen.width - w - (15 * ratioWidth);
		float y = (60) * ratioHeight;

		slotManager = new SlotManager();
		slotManager.rect = new Rect(x, y, w, h);
		slotManager.delegateSlotAligned = SlotAligned;
		slotManager.AddForButton(4);

		// Builds three reels. Each 60-unit view is 70 units from the last (x = 0, 70, 140 at ratio
		// 1) and holds a centred 50-unit reel nudged half a unit up and left.
		for (int index = 0; index < 3; index++)
		{
			float sw = 50 * ratioWidth;
			float sh = 50 * ratioHeight;
			float viewW = 60 * ratioWidth;
			float viewH = 60 * ratioHeight;
			float viewX = (viewW + (10 * ratioWidth)) * index;
			float viewY = 0;
			float reelX = (viewW - sw) / 2;
			float reelY = (viewH - sh) / 2;
			float addX = -0.5f * ratioWidth;
			float addY = -0.5f * ratioHeight;

			SlotLine slotLine = new SlotLine(new Rect(viewX, viewY, viewW, viewH), new Rect(viewX + reelX + addX, viewY + reelY + addY, sw, sh));

			ArrayList list = SlotInfo.GetHelpInfoFromGroup(index);

			// Each reel's symbols come from SlotInfo as hashtables with a resource name and two
			// ratios stored as strings and parsed here.
			foreach (Hashtable hash in list)
			{
				string res = hash["resName"] as string;
				float value1 = float.Parse(hash["ratio"] as string);
				float value2 = float.Parse(hash["ratioEx"] as string);

				slotLine.Add(res, value1, value2);
			}

			slotLine.delegateSlotStartStopCallBackFunc = SlotStartStop;

			slotManager.Add(slotLine);
		}

		slotManager.Disp();

		// Restores a saved slot reach; a stored -1 becomes 0. A restored reach shows its sign and
		// sets the time to -10, as item use does.
		int reach = SaveManager.GetValueFromStage(Global.stage, Global.stageGroup, "SlotReach");
		Global.reachSlot = (GL_SLOT_ITEM_TYPE)((reach == -1) ? 0 : reach);

		if (Global.reachSlot != GL_SLOT_ITEM_TYPE.NONE)
		{
			SetSlotDefinition(Global.reachSlot);
			ResetForSetupSelect();

			Global.localTime = -10;
			Global.localTimeMMSec = -10;
		}

		enumSlotAligned = GL_SLOT_ITEM_TYPE.NONE;
	}

	/// <summary>
	/// True while a fixed-result sign exists, from SetSlotDefinition until something clears it.
	/// </summary>
	bool IsSlotDefinition()
	{
		return (blinkDefinitionForSlot == null) ? false : true;
	}

	void SetSlotDefinition(GL_SLOT_ITEM_TYPE type)
	{
		if (slotManager == null)
			return;

		// The sign is placed over the slot, 25 units lower.
		Rect reelRect = new Rect(slotManager.rect.x, slotManager.rect.y + 25.0f * ratioHeight, slotManager.rect.width, slotManager.rect.height);

		switch (type)
		{
			case GL_SLOT_ITEM_TYPE.BAR:
				blinkDefinitionForSlot = new BlinkSign(ResList_Game.Path_Slot_Definition_Bar, ResList_Game.Path_Slot_Definition_Bar_w, ResList_Game.Path_Slot_Definition_Bar_h, reelRect, 0.05f, 0.0f);
				break;
			case GL_SLOT_ITEM_TYPE.SEVEN:
				blinkDefinitionForSlot = new BlinkSign(ResList_Game.Path_Slot_Definition_777, ResList_Game.Path_Slot_Definition_777_w, ResList_Game.Path_Slot_Definition_777_h, reelRect, 0.05f, 0.0f);
				break;
			default:
				break;
		}

		// The slot is told the fixed result and the reach is recorded for saving. For types other
		// than BAR and SEVEN no sign is created, but this still happens.
		slotManager.SetDefinition((int)type);

		Global.reachSlot = type;
	}

	void DispSlotDefinition()
	{
		if (blinkDefinitionForSlot != null)
		{
			blinkDefinitionForSlot.Disp();
		}
	}

#endregion  Slot

	void DispCountDown()
	{
		if (startMessage != null)
		{
			startMessage.Disp();
			// Drops the countdown once it reports closed, so IsCountDown turns false.
			if (startMessage.IsClosed())
				startMessage = null;

			// Starts the play clock the first time the countdown reports finished. The -1 start
			// value stops it from restarting on later passes.
			if ((startMessage != null) && (valTimeStartMMSec < 0) && (startMessage.IsFinished()))
			{
				StartTimeTickMMSec();
			}

		}
	}

	/// <summary>
	/// True only while a countdown exists and has not finished.
	/// </summary>
	bool IsCountDown()
	{
		return ((startMessage == null) || (startMessage.IsFinished())) ? false : true;
	}

	bool IsRedAlarm()
	{
		// The alarm blocks input from INIT until scramble mode starts running, so its 30 moves can
		// be played. Scramble mode lasts from RESTART through SET_FADEOUT_RED_ROTATE. Both rely on
		// the enum's numeric order.
		return ((enumRedAlarmProcType == MG_REDALARM_PROC_TYPE.NONE) || (enumRedAlarmProcType >= MG_REDALARM_PROC_TYPE.SET_RUNNING)) ? false : true;
	}

	/// <summary>
	/// True from RESTART through SET_FADEOUT_RED_ROTATE, using the enum's numeric order.
	/// SaveGameScene stores this as the scramble flag.
	/// </summary>
	bool IsScrambleMode()
	{
		return ((enumRedAlarmProcType >= MG_REDALARM_PROC_TYPE.RESTART) && (enumRedAlarmProcType <= MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_ROTATE)) ? true : false;
	}

#region RedAlarm

	/// <summary>
	/// Finds the room light, the two rotating alarms and their four red point lights, and prepares
	/// the warning and "scramble" banners. The warning starts squashed to 0.1 height.
	/// </summary>
	void InitRedAlarm()
	{
		float ww = Screen.width / 2;
		float hh = Screen.height / 2;

		objectLightRoom = GameObject.Find("RoomLight");
		objectRedAlarm = GameObject.Find("RedAlarm");
		objectRedAlarm2 = GameObject.Find("RedAlarm2");
		objectRedAlarmPoint1_1 = GameObject.Find("Point1");
		objectRedAlarmPoint1_2 = GameObject.Find("Point2");
		objectRedAlarmPoint2_1 = GameObject.Find("Point2_1");
		objectRedAlarmPoint2_2 = GameObject.Find("Point2_2");

		float w1 = ResList_Game.Path_Scramble_Msg_Warning_w * ratioWidth;
		float h1 = ResList_Game.Path_Scramble_Msg_Warning_h * ratioHeight;
		float offset = -40 * ratioHeight;
		spriteRedAlarmMsg = new Sprite(ResList_Game.Path_Scramble_Msg_Warning);
		spriteRedAlarmMsg.rect = new Rect(ww - (w1 / 2), hh - (h1 / 2) + offset, w1, h1);
		spriteRedAlarmMsg.scaleMode = ScaleMode.ScaleToFit;
		spriteRedAlarmMsg.animeFinenessForScale = 5.0f;
		spriteRedAlarmMsg.scaleHeight = 0.1f;
		spriteRedAlarmMsg.ResetAnimeForScale();

		float w2 = ResList_Game.Path_Scramble_Msg_Start_w * ratioWidth;
		float h2 = ResList_Game.Path_Scramble_Msg_Start_h * ratioHeight;
		float offset2 = -40 * ratioHeight;
		spriteRedAlarmScramble = new Sprite(ResList_Game.Path_Scramble_Msg_Start);
		spriteRedAlarmScramble.rect = new Rect(ww - (w2 / 2), hh - (h2 / 2) + offset2, w2, h2);
		spriteRedAlarmScramble.scaleMode = ScaleMode.ScaleToFit;
		spriteRedAlarmScramble.animeFinenessForAlpha = 10.0f;

		// A saved scramble flag puts the sequence straight into RUNNING, without the intro.
		int scrOn = SaveManager.GetValueFromStage(Global.stage, Global.stageGroup, "ScrambleMode");
		enumRedAlarmProcType = (scrOn <= 0) ? MG_REDALARM_PROC_TYPE.NONE : MG_REDALARM_PROC_TYPE.RUNNING;

		Global.ResetScrambleMode();
		Global.ResetScrambleModeStaging();
	}

	void StartRedAlarm()
	{
		// Does nothing if an alarm is already in progress or an event is running.
		if ((enumRedAlarmProcType != MG_REDALARM_PROC_TYPE.NONE) || (Global.runningForEvent))
			return;

		SetRedAlarm(1);
	}

	void FinishRedAlarm()
	{
		// Only a running scramble can be ended; SetRedAlarm(15) moves the sequence to the step
		// with that value.
		if (enumRedAlarmProcType != MG_REDALARM_PROC_TYPE.RUNNING)
			return;

		SetRedAlarm(15);
	}

	/// <summary>
	/// Timer callback and direct setter: the float is truncated to int and cast to the alarm step,
	/// so the number must match the enum's value for that step.
	/// </summary>
	void SetRedAlarm(float param)
	{
		enumRedAlarmProcType = (MG_REDALARM_PROC_TYPE)((int)param);
	}

	void UpdateRedAlarm()
	{
		// The room light is read each pass, so the RoomLight object must exist in the scene.
		Light light = objectLightRoom.light;

		switch (enumRedAlarmProcType)
		{
			case MG_REDALARM_PROC_TYPE.INIT:
				// 始めの演出開始
				HideConfirmMenuForAll();

				// Resets the alarm's counters, starts the light at full brightness, clears the
				// scramble move count, marks the intro as staging, and parks the scramble banner
				// above the screen before darkening.
				valAlarmRoomLightCnt = 0.0f;
				valAlarmLightBright = 1.0f;
				valAlarmScrambleHeight = 0.0f;
				valAlarmScrambleHeightMax = 10.0f;
				valAlarmRotAlpha = 0.0f;

				valAlarmLightIntensity = valAlarmLightIntensityMax;

				Global.localMovePiece = 0;
				Global.SetScrambleModeStaging();

				spriteRedAlarmScramble.alphaColor = 1.0f;
				spriteRedAlarmScramble.ResetAnimeForAlpha();
				spriteRedAlarmScramble.offsetPosY = -(Screen.height / 2) - spriteRedAlarmScramble.rect.height;

				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.DARKEN;

				GameObject.Find("Main Camera").SendMessage("FadeOutForBGM", null);
				break;

			// Idle steps: the sequence waits here for a timer to call SetRedAlarm.
			case MG_REDALARM_PROC_TYPE.WAIT:
			case MG_REDALARM_PROC_TYPE.WAIT_DISP:
				// 微調整するための時間
				break;

			case MG_REDALARM_PROC_TYPE.DARKEN:
				// The light dims at 1/0.7 per second: brightness 1→0 takes 0.7 s, and intensity
				// 0.37→0.3 about 0.05 s. At zero brightness a timer moves on 0.5 s later.
				if (valAlarmLightIntensity > valAlarmLightIntensityMin)
				{
					valAlarmLightIntensity -= Time.deltaTime / 0.7f;
					if (valAlarmLightIntensity <= valAlarmLightIntensityMin)
						valAlarmLightIntensity = valAlarmLightIntensityMin;
				}

				if (valAlarmLightBright > 0.0f)
				{
					valAlarmLightBright -= Time.deltaTime / 0.7f;
					if (valAlarmLightBright <= 0.0f)
					{
						valAlarmLightBright = 0.0f;
						TimerManager.Add(new Timer(0.5f, SetRedAlarm, null, false, (5.0f)));
						enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.WAIT;
					}
				}

				light.color = new Color(valAlarmLightBright, valAlarmLightBright, valAlarmLightBright, 1.0f);
				light.intensity = valAlarmLightIntensity;

				break;

			case MG_REDALARM_PROC_TYPE.WAIT_SHOW_MESSAGE_WARNING:
				Hashtable hash1 = new Hashtable();
				hash1["type"] = (1).ToString();
				// Starts the alarm music with type 1 and shows the warning after 1.5 s. The
				// rotating red lights fade in at 0.1 per pass.
				GameObject.Find("Main Camera").SendMessage("FadeInForBGM", hash1);

				TimerManager.Add(new Timer(1.5f, SetRedAlarm, null, false, (6.0f)));
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.WAIT_DISP;
				valAlarmRotAlphaAdd = 0.1f;
				break;

			case MG_REDALARM_PROC_TYPE.SET_SHOW_MESSAGE_WARNING:
				TimerManager.Add(new Timer(1.5f, SetRedAlarm, null, false, (7.0f)));
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_WARNING;
				spriteRedAlarmMsg.scaleHeight = 1.0f;
				break;

			case MG_REDALARM_PROC_TYPE.SET_HIDE_MESSAGE_WARNING:
				TimerManager.Add(new Timer(0.5f, SetRedAlarm, null, false, (9.0f)));
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_WARNING;
				spriteRedAlarmMsg.scaleHeight = 0.0001f;
				// Collapses the warning and makes it invisible; the timer moves on after 0.5 s.
				// The state is set back to SHOW_MESSAGE_WARNING, so the banner keeps being drawn
				// until then.
				spriteRedAlarmMsg.alphaColor = 0.0f;
				break;

			case MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_WARNING:
				// Flashes the warning: the phase advances 12.5 radians per second, a period of
				// about 0.5 s, and alpha swings between 0.2 and 1.0.
				valAlarmTmpCnt += Time.deltaTime / 0.08f;
				if (valAlarmTmpCnt >= (Mathf.PI * 2.0f))
				{
					valAlarmTmpCnt = 0.0f;
				}

				spriteRedAlarmMsg.alphaColor = 0.6f - (Mathf.Cos(valAlarmTmpCnt) * 0.4f);
				spriteRedAlarmMsg.Disp();
				break;

			case MG_REDALARM_PROC_TYPE.SET_SHOW_MESSAGE_SCRAMBLE:
				TimerManager.Add(new Timer(4.0f, SetRedAlarm, null, false, (10.0f)));
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_SCRAMBLE;
				// Lets the bounce below play its sound only on the first landing.
				flgRedAlarmSE = true;
				break;

			case MG_REDALARM_PROC_TYPE.SET_HIDE_MESSAGE_SCRAMBLE:
				TimerManager.Add(new Timer(2.0f, SetRedAlarm, null, false, (12.0f)));
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_SCRAMBLE;
				spriteRedAlarmScramble.alphaColor = 0.0f;
				break;

			case MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_SCRAMBLE:
				// Drops the banner with increasing speed, up to 10 units per pass. On reaching its
				// resting place the speed reverses at two thirds of the previous limit, so each
				// bounce is lower (10, 6.7, 4.4 …).
				if (valAlarmScrambleHeight < valAlarmScrambleHeightMax)
				{
					valAlarmScrambleHeight += Time.deltaTime / 0.1f;
				}
				spriteRedAlarmScramble.offsetPosY += valAlarmScrambleHeight;

				if (spriteRedAlarmScramble.offsetPosY >= 0.0f)
				{
					spriteRedAlarmScramble.offsetPosY = 0.0f;
					valAlarmScrambleHeightMax /= 1.5f;
					valAlarmScrambleHeight = -valAlarmScrambleHeightMax;

					if (flgRedAlarmSE)
					{
						flgRedAlarmSE = false;
						Global.SePlayOneShot("SoundPlayerSeBg", audioScramble1);
					}
				}
				break;

			case MG_REDALARM_PROC_TYPE.RESTART:
				// Scramble play starts at 0.7 brightness and minimum intensity, with full
				// red-light strength. The scramble move count is reloaded from the save.
				valAlarmLightBright = 0.7f;
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SET_RUNNING;

				valAlarmLightIntensity = valAlarmLightIntensityMin;
				light.intensity = valAlarmLightIntensity;
				valAlarmRotAlpha = 1.0f;

				Global.localMovePiece = SaveManager.GetValueFromStage(Global.stage, Global.stageGroup, "localMovePieceForSC");

				Hashtable hash2 = new Hashtable();
				hash2["type"] = (1).ToString();
				GameObject.Find("Main Camera").SendMessage("FadeInForBGM", hash2);
				break;

			case MG_REDALARM_PROC_TYPE.SET_RUNNING:
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.RUNNING;
				Global.SetScrambleMode();
				Global.ResetScrambleModeStaging();

				// The scramble hint is shown the first time scramble mode ever runs.
				if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_SCRAMBLE_MODE))
				{
					SaveManager.SetPlayStateForMainGame(false, GL_PLAY_STATE_TYPE.FIRST_SCRAMBLE_MODE);
					ShowConfirmMenuHint2(ResList_Game.Message_Dialog_Hint_Scramble);
				}

				break;

			case MG_REDALARM_PROC_TYPE.RUNNING:
				// LightBright
				if (valAlarmLightBright < 0.7f)
				{
					valAlarmLightBright += Time.deltaTime / 2.0f;
					if (valAlarmLightBright >= 0.7f)
						valAlarmLightBright = 0.7f;
				}

				// 30回ピースを動かしたら終了する
				if (Global.localMovePiece >= 30)
				{
					enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_ROTATE;
				}
				break;

			case MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_ROTATE:
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.FADEOUT_RED_ROTATE;
				// The red lights fade out at 0.1 per pass, and scramble mode is cleared from
				// Global and from the save.
				valAlarmRotAlphaAdd = -0.1f;
				Global.ResetScrambleMode();
				Global.ResetScrambleModeStaging();
				ResetScramble();
				break;

			case MG_REDALARM_PROC_TYPE.FADEOUT_RED_ROTATE:
				// The rotation block below sets the step to zero once the red-light alpha reaches
				// 0, which moves the sequence on.
				if (valAlarmRotAlphaAdd == 0.0f)
				{
					enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_BG;
				}
				break;

			case MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_BG:
				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.FADEOUT_RED_BG;
				// The alarm music is faded out only if the stage is not finishing; otherwise the
				// completion sound keeps playing.
				if (!Global.IsGameComplete() && !flgCompleted)
				{
					GameObject.Find("Main Camera").SendMessage("FadeOutForBGM", null);
				}
				break;

			case MG_REDALARM_PROC_TYPE.FADEOUT_RED_BG:
				// Waits until the red pulse brings the light's red channel within 0.01 of the base
				// brightness, so switching to the steady white light does not jump.
				if (light.color.r < 0.01f + valAlarmLightBright)
				{
					enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.SET_BRIGHTEN;
				}
				break;

			case MG_REDALARM_PROC_TYPE.SET_BRIGHTEN:
				if (!Global.IsGameComplete() && !flgCompleted)
				{
					Hashtable hash3 = new Hashtable();
					hash3["type"] = (0).ToString();
					GameObject.Find("Main Camera").SendMessage("FadeInForBGM", hash3);
				}

				enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.BRIGHTEN;
				break;

			case MG_REDALARM_PROC_TYPE.BRIGHTEN:
				// Restores full intensity, then brightness at 0.5 per second (0.7→1 in 0.6 s). At
				// full brightness the sequence returns to NONE.
				if (valAlarmLightIntensity < valAlarmLightIntensityMax)
				{
					valAlarmLightIntensity += Time.deltaTime / 0.7f;
					if (valAlarmLightIntensity >= valAlarmLightIntensityMax)
						valAlarmLightIntensity = valAlarmLightIntensityMax;
				}
				
				if (valAlarmLightBright < 1.0f)
				{
					valAlarmLightBright += Time.deltaTime / 2.0f;
					if (valAlarmLightBright >= 1.0f)
					{
						valAlarmLightBright = 1.0f;
						enumRedAlarmProcType = MG_REDALARM_PROC_TYPE.NONE;
					}
				}
				
				light.color = new Color(valAlarmLightBright, valAlarmLightBright, valAlarmLightBright, 1.0f);
				light.intensity = valAlarmLightIntensity;

				break;
		}

		// 赤の設定
		if ((enumRedAlarmProcType >= MG_REDALARM_PROC_TYPE.DARKEN) && (enumRedAlarmProcType < MG_REDALARM_PROC_TYPE.SET_BRIGHTEN))
		{
			// The phase advances 2 radians per second and wraps at 2π.
			valAlarmRoomLightCnt += Time.deltaTime / 0.5f;
			if (valAlarmRoomLightCnt >= (Mathf.PI * 2.0f))
			{
				valAlarmRoomLightCnt = 0.0f;
			}

			// The red pulse cycles about every 3.1 seconds (2π × 0.5), from the room brightness up
			// to one above it and back. Channels above 1 are clamped.
			float r = (((1.0f - Mathf.Cos(valAlarmRoomLightCnt)) * 0.5f) + valAlarmLightBright);
			float g = r * (253.0f / 255.0f);
			float b = r * (86.0f / 255.0f);
			float a = r * (208.0f / 255.0f);

			if (g > 1.0f)
				g = 1.0f;
			if (b > 1.0f)
				b = 1.0f;
			if (a > 1.0f)
				a = 1.0f;

			light.color = new Color(g, b, a, 1);
		}

		// The rotating red lights show from DARKEN through SET_FADEOUT_RED_BG. Alpha moves by
		// valAlarmRotAlphaAdd per pass and is clamped to 0–1, and reaching either limit sets the
		// step to zero.
		if ((enumRedAlarmProcType >= MG_REDALARM_PROC_TYPE.DARKEN) && (enumRedAlarmProcType <= MG_REDALARM_PROC_TYPE.SET_FADEOUT_RED_BG))
		{
			valAlarmRotAlpha += valAlarmRotAlphaAdd;
			if (valAlarmRotAlpha > 1.0f)
			{
				valAlarmRotAlpha = 1.0f;
				valAlarmRotAlphaAdd = 0.0f;
			}
			if (valAlarmRotAlpha < 0.0f)
			{
				valAlarmRotAlpha = 0.0f;
				valAlarmRotAlphaAdd = 0.0f;
			}

			// Red-light strength is reduced by the room brightness, so they fade as the room
			// brightens. With full alpha and 0.7 brightness they show at 0.3.
			float valAlarmRotAlphaReal = valAlarmRotAlpha - valAlarmLightBright;
			if (valAlarmRotAlphaReal > 1.0f)
			{
				valAlarmRotAlphaReal = 1.0f;
			}
			if (valAlarmRotAlphaReal < 0.0f)
			{
				valAlarmRotAlphaReal = 0.0f;
			}

			objectRedAlarmPoint1_1.light.color = new Color(1.0f, 0.0f, 0.0f, valAlarmRotAlphaReal);
			objectRedAlarmPoint1_2.light.color = new Color(1.0f, 0.0f, 0.0f, valAlarmRotAlphaReal);
			objectRedAlarmPoint2_1.light.color = new Color(1.0f, 0.0f, 0.0f, valAlarmRotAlphaReal);
			objectRedAlarmPoint2_2.light.color = new Color(1.0f, 0.0f, 0.0f, valAlarmRotAlphaReal);
			// Each rotating alarm turns 2.5° about Y per OnGUI pass, not per second.
			objectRedAlarm.transform.Rotate(0.0f, 2.5f, 0.0f);
			objectRedAlarm2.transform.Rotate(0.0f, 2.5f, 0.0f);
		}

		if (enumRedAlarmProcType == MG_REDALARM_PROC_TYPE.SHOW_MESSAGE_SCRAMBLE)
		{
			spriteRedAlarmScramble.Disp();
		}

	}

	void RaffleScrambleMode()
	{
		// Never starts a second alarm, or one during an alarm or after completion.
		if ((IsScrambleMode()) || (IsRedAlarm()) || (flgCompleted))
			return;

		// 20%の確率で発生
		if ((SaveManager.IsFirstPlayForScrambleMode()) && (Random.value * 100.0f <= (20.0f))
			||
			((!SaveManager.IsFirstPlayForScrambleMode()) && (Random.value * 100.0f <= (1.0f / Global.movePiece)))
			)
		{
			if (enumRedAlarmProcType != MG_REDALARM_PROC_TYPE.RUNNING)
			{
				StartRedAlarm();
			}
		}

		// The first-play flag is cleared after every draw, so only the first draw uses 20%. Later
		// draws use a threshold of 1/movePiece percent: 50 moves gives 0.02%, and 0 moves gives an
		// infinite threshold, so the alarm starts.
		SaveManager.SetFirstPlayForScrambleMode(false);
	}

#endregion  RedAlarm

	/// <summary>
	/// Measures how long input is locked. When the lock turns on, the current tick is noted; when
	/// it turns off, the elapsed span is added to the offset subtracted from play time.
	/// </summary>
	void GetTimeForNotTouchPiecesMode()
	{
		if (flgTouchLockBack != JigsawPuzzle.pushLock)
		{
			if (JigsawPuzzle.pushLock)
			{
				valStartTimeMMSec = GetTimeTickMMSec();
			}

			// Nothing is added if the lock began before the clock started, since valStartTimeMMSec
			// would then be 0.
			if ((!JigsawPuzzle.pushLock) && (valStartTimeMMSec > 0.0f))
			{
				valOfsLocalTimeMMSec += GetTimeTickMMSec() - valStartTimeMMSec;
			}
		}

		flgTouchLockBack = JigsawPuzzle.pushLock;
	}

	void ShowHintForSelfShining()
	{
		// Shows the self-shining hint once, and not over another general hint or during
		// completion.
		if (SaveManager.IsPlayStateForMainGame(GL_PLAY_STATE_TYPE.FIRST_SELF_SHINING) && !flgShowConfirmForHint2 && !Global.IsGameComplete() && !flgCompleted)
		{
			SaveManager.SetPlayStateForMainGame(false, GL_PLAY_STATE_TYPE.FIRST_SELF_SHINING);
			ShowConfirmMenuHint2(ResList_Game.Message_Dialog_Hint_SelfShining);
		}
	}

#region ShowCompleteImage
	void ShowComplete()
	{
		flgShowComplete = true;
	}

	void DispComplete()
	{
		if (!flgShowComplete)
			return;

		// The finished picture starts at 1.2 scale, transparent and centred 30 units high, and
		// grows to 1.5 while fading in.
		if (sprComplete == null)
		{
			float w = ResList_Game.Path_Card_None_w * ratioWidth;
			float h = ResList_Game.Path_Card_None_h * ratioHeight;
			float offset = -30 * ratioHeight;
			sprComplete = new Sprite(Global.resName);
			sprComplete.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2 + offset, w, h);
			sprComplete.scaleMode = ScaleMode.ScaleToFit;
			sprComplete.scaleWidth = 1.2f;
			sprComplete.scaleHeight = 1.2f;
			sprComplete.animeFinenessForAlpha = 10.0f;
			sprComplete.animeFinenessForScale = 10.0f;
			sprComplete.alphaColor = 0.0f;
			sprComplete.depth = 50;
			sprComplete.ResetAnimeForAlpha();
			sprComplete.ResetAnimeForScale();
			sprComplete.Disp();
			sprComplete.alphaColor = 1.0f;
			sprComplete.scaleWidth = 1.5f;
			sprComplete.scaleHeight = 1.5f;
		}

		if (sprComplete != null)
		{
			sprComplete.Disp();
		}
	}
#endregion  ShowCompleteImage

	/// <summary>
	/// Darkens the screen behind the give-up sequence for as long as give-up is in progress.
	/// </summary>
	void DispGiveUpBackground()
	{
		if (!flgBeginGiveUp)
			return;

		if (giveUpBackground == null)
		{
			giveUpBackground = new Sprite(ResList_Common.Path_GiveUp_Back);
			giveUpBackground.rect = new Rect(0, 0, Screen.width, Screen.height);
			giveUpBackground.scaleMode = ScaleMode.ScaleToFit;
		}

		if (giveUpBackground != null)
		{
			giveUpBackground.Disp();
		}
	}

#region Show

	void DispShowPieceCount()
	{
		if (!flgShowPieceCount)
			return;

		if (showPieceCount1 == null)
		{
			float w = ResList_Game.Path_PieceCount1_w * ratioWidth;
			float h = ResList_Game.Path_PieceCount1_h * ratioHeight;

			showPieceCount1 = new Sprite(ResList_Game.Path_PieceCount1);
			// The two labels sit at x 10 and 485 units, 100 units above the centre line; the
			// number of turns is drawn between them.
			showPieceCount1.rect = new Rect(10 * ratioWidth, (Screen.height - ratioHeight) / 2 - (100 * ratioHeight), w, h);
			showPieceCount1.scaleMode = ScaleMode.ScaleToFit;
		}

		if (showPieceCount1 != null)
		{
			showPieceCount1.Disp();
		}

		if (showPieceCount2 == null)
		{
			float w = ResList_Game.Path_PieceCount2_w * ratioWidth;
			float h = ResList_Game.Path_PieceCount2_h * ratioHeight;

			showPieceCount2 = new Sprite(ResList_Game.Path_PieceCount2);
			showPieceCount2.rect = new Rect(485 * ratioWidth, (Screen.height - ratioHeight) / 2 - (100 * ratioHeight), w, h);
			showPieceCount2.scaleMode = ScaleMode.ScaleToFit;
		}

		if (showPieceCount2 != null)
		{
			showPieceCount2.Disp();
		}

		if (showPieceCountNumber == null)
		{
			float w = ResList_Game.Path_PieceCountNumber_w * ratioWidth;
			float h = ResList_Game.Path_PieceCountNumber_h * ratioHeight;

			// A three-digit number placed right after the first label, showing the turn allowance
			// computed in Start.
			showPieceCountNumber = new NumberString(ResList_Game.Path_PieceCountNumber, 3, w, h,
				new Rect(showPieceCount1.rect.x + showPieceCount1.rect.width, (Screen.height - ratioHeight) / 2 - (100 * ratioHeight), w * 4, h), false);
			showPieceCountNumber.number = maxTurnCount;
		}

		if (showPieceCountNumber != null)
		{
			showPieceCountNumber.Disp();
		}

		// After EffectPieceCount, all three parts fade by 0.03 per pass, about 34 passes from
		// full. DeletePieceCount hides them 0.2 s after the fade begins in any case.
		if (flgStartPieceCountEffect)
		{
			float alpha = showPieceCountNumber.alphaColor;
			alpha -= 0.03f;
			if (alpha < 0.0f)
			{
				alpha = 0.0f;
			}

			showPieceCount1.alphaColor = alpha;
			showPieceCount2.alphaColor = alpha;
			showPieceCountNumber.alphaColor = alpha;
		}
	}
#endregion  Show


	/// <summary>
	/// Tapping the give-up screen sends the same next message value that the BEGIN_GIVEUP timer
	/// would send, skipping the wait.
	/// </summary>
	private void PushGameOverButton(int index)
	{
		NextMessage(9.0f);
	}

	void DispGiveUp2()
	{
		if (!flgShowGiveUp2)
			return;

		if (sprGiveUp2 == null)
		{
			float w;
			float h;
			string resName;

			w = ResList_Common.Path_GiveUp_w * ratioWidth;
			h = ResList_Common.Path_GiveUp_h * ratioHeight;
			resName = ResList_Common.Path_GiveUp;

			sprGiveUp2 = new Sprite(resName);
			// The give-up banner starts 100 pixels above the screen and moves down to the centre.
			sprGiveUp2.rect = new Rect((Screen.width - w) / 2, -h - 100, w, h);
			sprGiveUp2.scaleMode = ScaleMode.ScaleToFit;
			sprGiveUp2.animeFineness = 10.0f;
			sprGiveUp2.depth = (long)GL_DEPTH_LAYER_TYPE.FRONT;
			sprGiveUp2.Disp();
			sprGiveUp2.ResetAnimeForPos();
			sprGiveUp2.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2, w, h);
		}

		if (sprGiveUp2 != null)
		{
			sprGiveUp2.Disp();
		}

		if (gameOverButton == null)
		{
			gameOverButton = new ScreenButton();
			gameOverButton.pushedCallBackFunc = PushGameOverButton;
		}

		if (gameOverButton != null)
		{
			gameOverButton.Disp();
		}

	}

	void ShowComplete2()
	{
		flgShowComplete2 = true;
	}

	void DispComplete2()
	{
		if (!flgShowComplete2)
			return;

		if (sprComplete2 == null)
		{
			float w = ResList_Game.Path_Card_None_w * ratioWidth;
			float h = ResList_Game.Path_Card_None_h * ratioHeight;
			float offset = -30 * ratioHeight;
			// Shows the card of the stage after the current maximum, taken from the next group
			// number. It spins in from beyond the top-right corner: a start angle of 1080° is
			// three turns down to 0.
			int max1 = Global.GetMaxStage(Global.stageGroup);
			string res1 = ResList_Game.Path_Card_None;
			res1 = Global.GetCardImage(max1 + 1, Global.stageGroup + 1);
			sprComplete2 = new Sprite(res1);
			sprComplete2.rect = new Rect(Screen.width + w, -h, w, h);
			sprComplete2.scaleMode = ScaleMode.ScaleToFit;
			sprComplete2.scaleWidth = 1.5f;
			sprComplete2.scaleHeight = 1.5f;
			sprComplete2.animeFineness = 20.0f;
			sprComplete2.animeFinenessForRot = 20.0f;
			sprComplete2.rotAngle = 360.0f + (360.0f * 2.0f);
			sprComplete2.depth = 50;
			sprComplete2.Disp();
			sprComplete2.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2 + offset, w, h);
			sprComplete2.rotAngle = 0.0f;
		}

		if (sprComplete2 != null)
		{
			sprComplete2.Disp();
		}
	}

	/// <summary>
	/// A parameter of 0 makes the flash lead into the finish sequence. Any other value, such as the
	/// -1 from the complete-image item, gives a plain flash.
	/// </summary>
	void ShowScreenFlash(float param)
	{
		flgShowScreenFlash = true;
		flgShowScreenFlashAfterFinish = (param == 0.0f) ? true : false;
		enumFinishProc = MG_FINISH_PROC.FLASH_SHOW;
	}

	void DispScreenFlash()
	{
		if (!flgShowScreenFlash)
			return;

		// On the first pass the white flash plays its sound and starts fully opaque, fading to
		// transparent. It is not drawn on that pass.
		if (sprScreenFlash == null)
		{
			Global.SePlayOneShot("SoundPlayerSeBg", audioScreenFlash);

			sprScreenFlash = new Sprite("Texture/Common/Bg/Dot_White");
			sprScreenFlash.rect = new Rect(0, 0, Screen.width, Screen.height);
			sprScreenFlash.scaleMode = ScaleMode.ScaleToFit;
			sprScreenFlash.alphaColor = 1.0f;
			sprScreenFlash.animeFinenessForAlpha = 40.0f;
			sprScreenFlash.ResetAnimeForAlpha();
			sprScreenFlash.alphaColor = 0.0f;

			// At completion the puzzle is hidden under the flash, and the finish starts 0.2 s
			// later.
			if (flgShowScreenFlashAfterFinish)
			{
				GameObject puzzle = GameObject.Find("Puzzle");
				puzzle.SetActiveRecursively(false);

				TimerManager.Add(new Timer(0.2f, StartForFinishGame));
				enumFinishProc = MG_FINISH_PROC.SETUP_WAIT;
			}
		}
		else
		{
			sprScreenFlash.Disp();
			// Once the fade ends the flash is removed and its flags cleared, so a later flash
			// builds a new sprite.
			if (!sprScreenFlash.IsAnimeForAlpha())
			{
				sprScreenFlash = null;
				flgShowScreenFlash = false;
				flgShowScreenFlashAfterFinish = false;
			}
 
		}
	}

#region Effect
	
	/// <summary>
	/// True while any glitter or lost-turn particle exists. Completion, scene changes and the
	/// footer wait for this to become false.
	/// </summary>
	bool IsRunningForEffect()
	{
		return ((effectGlitterManager == null) || (effectGlitterManager.Count == 0)) ? false : true;
	}

	bool IsMovingForEffect()
	{
		return ((effectGlitterManager == null) || (effectGlitterManager.moving == false)) ? false : true;
	}

	bool IsFinishingForEffect()
	{
		return ((effectGlitterManager == null) || (effectGlitterManager.finishing == false)) ? false : true;
	}

	void DispEffect()
	{
		if (effectGlitterManager == null)
		{
			effectGlitterManager = new EffectGlitterManager();
			effectGlitterManager.delegateHiding = HidingParticle;
		}

		// During the completion glitters, the stage score display is zeroed once when the
		// particles start moving, and EndForFinishGame runs once when they finish.
		if (flgCompleted && flgShowComplete)
		{
			if ((IsMovingForEffect()) && (!flgMovingForFinishGame))
			{
				flgMovingForFinishGame = true;
				ResetLocalScore();
			}

			if ((IsFinishingForEffect()) && (!flgFinishingForFinishGame))
			{
				flgFinishingForFinishGame = true;
				EndForFinishGame(0.0f);
			}
		}
		
		if (effectGlitterManager != null)
		{
			// When the complete-image glitters are all gone, the screen flashes without starting
			// the finish, and the puzzle shows its finished image.
			if ((flgShowCompleteImage) && (effectGlitterManager.Count == 0))
			{
				flgShowCompleteImage = false;

				ShowScreenFlash(-1.0f);

				GameObject puzzle = GameObject.Find("Puzzle");
				puzzle.SendMessage("ShowCompleteImageForJigsawPuzzle", null);
			}

			// 完成時エフェクト
			if ((flgCompleted) && (flgShowComplete) && (valEffectCnt > 0))
			{
				valEffectCnt--;

				// Each completion glitter's start point is offset by −25 to +125 units from the
				// local score's centre, and its end point by −95 to +55 units from the total
				// score's centre, raised 70 units.
				float ofsX = 150 * ratioWidth;
				float posX = (Random.value * ofsX);
				float ofsX2 = 50 * ratioWidth;
				posX += ofsX2 - (ofsX / 2);
				float ofsX3 = 150 * ratioWidth;
				float posX2 = (Random.value * ofsX3);
				float ofsX4 = -20 * ratioWidth;
				posX2 += ofsX4 - (ofsX3 / 2);
				float ofsY = -70 * ratioHeight;
				Vector2 toPos = new Vector2(localScore.rect.x + localScore.rect.width / 2 + posX, localScore.rect.y + localScore.rect.height / 2);
				Vector2 endPos = new Vector2(score.rect.x + score.rect.width / 2 + posX2, score.rect.y + score.rect.height / 2 + ofsY);
				EffectGlitterObj item;

				// With a new record, the score glitters use custom speed settings and a second
				// glitter flies from the play time to the record time.
				if (valSetLocalTimeMMSec > 0.0f)
				{
					item = new EffectGlitterObj(toPos, endPos, EFF_GLITTER_IMAGE_TYPE.PATTERN1, EFF_GLITTER_PROC_TYPE.TYPE1_INIT, 0, 0);
					item.valType1InitFineness = 8.0f;
					item.valType1Action1Fineness = 15.0f;
					item.valType1Action2Fineness = 8.0f;
				}
				else
				{
					item = new EffectGlitterObj(toPos, endPos, EFF_GLITTER_IMAGE_TYPE.PATTERN1, EFF_GLITTER_PROC_TYPE.TYPE1_INIT, 0, 0);
				}

				effectGlitterManager.Add(item);

				// Time
				if (valSetLocalTimeMMSec > 0.0f)
				{
					float ofsX5 = 200 * ratioWidth;
					float posX3 = (Random.value * ofsX5);
					float ofsX6 = 50 * ratioWidth;
					posX3 += ofsX6 - (ofsX5 / 2);
					float ofsX7 = 200 * ratioWidth;
					float posX4 = (Random.value * ofsX7);
					float ofsX8 = -8 * ratioWidth;
					posX4 += ofsX8 - (ofsX7 / 2);
					float ofsY2 = -55 * ratioHeight;
					Vector2 toPos2 = new Vector2(localTime.rect.x + localTime.rect.width / 2 + posX3, localTime.rect.y + localTime.rect.height / 2);
					Vector2 endPos2 = new Vector2(recordTimeMMSec.rect.x + recordTimeMMSec.rect.width / 2 + posX4, recordTimeMMSec.rect.y + recordTimeMMSec.rect.height / 2 + ofsY2);
					effectGlitterManager.Add(new EffectGlitterObj(toPos2, endPos2, EFF_GLITTER_IMAGE_TYPE.PATTERN1, EFF_GLITTER_PROC_TYPE.TYPE1_INIT, 0, 0));
				}
			}

			effectGlitterManager.Disp();
		}
	}

	/// <summary>
	/// Score particle request. Values arrive as strings in the hashtable and are parsed, so a
	/// missing key throws. The score gain is the reported score plus the stage's addFittedScore
	/// times cnt: 100 + 10 × 3 = 130.
	/// </summary>
	void AddEffectForLocalScore(Hashtable hash)
	{
		int posX = int.Parse(hash["posX"] as string);
		int posY = int.Parse(hash["posY"] as string);
		long addValue = long.Parse(hash["addScore"] as string);
		int special = int.Parse(hash["special"] as string);
		int progress = int.Parse(hash["progress"] as string);
		int eff = int.Parse(hash["cnt"] as string);

		int balance = SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup);
		Hashtable table = GameBalance.GetInfo(Global.stage, Global.stageGroup, balance);
		string value1 = table["addFittedScore"] as string;
		long value2 = long.Parse(value1);

		addValue = addValue + (value2 * eff);

		// Special pieces send their particle from the screen centre with the TYPE4 motion; others
		// start where the piece landed.
		Vector2 goalPos = (special > 0) ? new Vector2(Screen.width / 2, Screen.height / 2) : new Vector2(posX, posY);
		float ofsX = -20 * ratioWidth;
		float ofsY = -65 * ratioHeight;
		Vector2 toPos = new Vector2(localScore.rect.x + localScore.rect.width / 2 + ofsX, localScore.rect.y + localScore.rect.height / 2 + ofsY);
		EFF_GLITTER_PROC_TYPE type = (special > 0) ? EFF_GLITTER_PROC_TYPE.TYPE4_INIT : EFF_GLITTER_PROC_TYPE.TYPE2_INIT;

		effectGlitterManager.Add(new EffectGlitterObj(goalPos, toPos, EFF_GLITTER_IMAGE_TYPE.PATTERN1, type, addValue, 0));
	}

	void AddEffectForFailedPiece(Hashtable hash)
	{
		// Ignores lost-turn particles once the give-up screen is showing.
		if (flgShowGiveUp2)
		{
			return;
		}

		int posX = int.Parse(hash["posX"] as string);
		int posY = int.Parse(hash["posY"] as string);
		long decrementTurn = long.Parse(hash["decrementTurn"] as string);
		int special = int.Parse(hash["special"] as string);
		int progress = int.Parse(hash["progress"] as string);
		int eff = int.Parse(hash["cnt"] as string);

		int balance = SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup);
		Hashtable table = GameBalance.GetInfo(Global.stage, Global.stageGroup, balance);
		string value1 = table["addFittedScore"] as string;
		long value2 = long.Parse(value1);

		// The number carried by the lost-turn particle is the reported count plus the stage's
		// addFittedScore times cnt.
		decrementTurn = decrementTurn + (value2 * eff);

		Vector2 goalPos = (special > 0) ? new Vector2(Screen.width / 2, Screen.height / 2) : new Vector2(posX, posY);
		float ofsX = 180 * ratioWidth;
		float ofsY = 180 * ratioHeight;
		// The particle travels toward a point 180 units up and left of its start.
		Vector2 toPos = new Vector2(goalPos.x - ofsX, goalPos.y - ofsY);
		EFF_GLITTER_PROC_TYPE type = EFF_GLITTER_PROC_TYPE.TYPE3_INIT;

		Global.SePlayOneShot(audio, audioMissed);
		effectGlitterManager.Add(new EffectLostTurnObj(goalPos, toPos, EFF_GLITTER_IMAGE_TYPE.PATTERN3, type, decrementTurn, 0));
	}

	void HidingParticle(EFF_GLITTER_PROC_TYPE type, long valAddScore)
	{
		// When a lost-turn particle reaches its last phase, a blinking slot sign for the same
		// result as the last slot line fades out and the saved reach is cleared. The last slot
		// result is forgotten either way.
		if (type == EFF_GLITTER_PROC_TYPE.TYPE3_ACTION3)
		{
			if ((blinkDefinitionForSlot != null) && (!blinkDefinitionForSlot.IsFinished()) && (Global.reachSlot == enumSlotAligned))
			{
				blinkDefinitionForSlot.FadeOut();
				ResetSlotReach();
			}

			enumSlotAligned = GL_SLOT_ITEM_TYPE.NONE;
		}
	}

#endregion  Effect

#region HintForPinch

	/// <summary>
	/// Builds the pinch hint centred and fading in from transparent; DispHintForPinch then pulses
	/// its scale.
	/// </summary>
	void ShowHintForPinch()
	{
		float w = ResList_Game.Path_Hint_Pinch_w * ratioWidth;
		float h = ResList_Game.Path_Hint_Pinch_h * ratioHeight;

		sprHintForPinch = new Sprite(ResList_Game.Path_Hint_Pinch);
		sprHintForPinch.rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2, w, h);
		sprHintForPinch.scaleMode = ScaleMode.StretchToFill;
		sprHintForPinch.animeFinenessForAlpha = 10.0f;
		sprHintForPinch.alphaColor = 0.0f;
		sprHintForPinch.Disp();
		sprHintForPinch.ResetAnimeForAlpha();
		sprHintForPinch.alphaColor = 1.0f;
	}

	void HideHintForPinch()
	{
		// Starts the fade-out; DispHintForPinch removes the sprite once alpha is 0 and the fade
		// has ended.
		sprHintForPinch.alphaColor = 0.0f;
	}

	void DispHintForPinch()
	{
		if (sprHintForPinch != null)
		{
			// The scale follows 2 − 0.5·sin(phase), so it ranges from 1.5 to 2.5. The phase
			// advances 0.5 radians per second, a full pulse in about 12.6 s.
			valHintAnimeCnt += Time.deltaTime / 2.0f;
			if (valHintAnimeCnt >= (Mathf.PI * 2.0f))
			{
				valHintAnimeCnt -= (Mathf.PI * 2.0f);
			}

			float value = Mathf.Sin(valHintAnimeCnt);
			value *= -0.5f;

			sprHintForPinch.scaleWidth = 2.0f + value;
			sprHintForPinch.scaleHeight = sprHintForPinch.scaleWidth;

			sprHintForPinch.Disp();

			if ((sprHintForPinch.alphaColor == 0.0f) && (!sprHintForPinch.IsAnimeForAlpha()))
			{
				sprHintForPinch = null;
			}
		}
	}

#endregion  HintForPinch

#region Time

	/// <summary>
	/// Before the clock starts, both timers are -1, and the times shown are 0.
	/// </summary>
	void InitTimeTick()
	{
		valTimeStart = -1;
		Global.localTime = 0;

		valTimeStartMMSec = -1.0f;
		Global.localTimeMMSec = 0.0f;
	}


	void StartTimeTickMMSec()
	{
		valTimeStartMMSec = Time.time;
	}

	void StartTimeTick()
	{
		valTimeStart = (long)Time.time;
	}

	long GetTimeTick()
	{
		// Whole-second version of the tick, using the long start and offsets, and 0 before the
		// clock starts.
		return (valTimeStart < 0) ? 0 : ((long)(Time.time - valTimeStart)) + valAddLocalTime - valOfsLocalTime;
	}

	float GetTimeTickMMSec()
	{
		// Play time = now − start + saved time − locked time. For example, a start at 10 s, now 70
		// s, 30 s saved and 5 s locked gives 95 s. The result is 0 before the clock starts.
		return (valTimeStartMMSec < 0) ? 0.0f : Time.time - valTimeStartMMSec + valAddLocalTimeMMSec - valOfsLocalTimeMMSec;
	}

	void ShowNewRecordTime()
	{
		// The record sign's size is taken unscaled, while its height above centre (150 units) is
		// scaled by ratioHeight.
		float w = ResList_Game.Path_NewRecord_w;
		float h = ResList_Game.Path_NewRecord_h;

		Rect rect = new Rect(Screen.width / 2 - (w / 2), Screen.height / 2 - (150) * ratioHeight, w, h);
		blinkNewRecord = new BlinkSign(ResList_Game.Path_NewRecord, w, h, rect, 0.2f, 2.0f);
	}

	void DispNewRecordTime()
	{
		// The new-record sign blinks until it reports finished and is then dropped.
		if (blinkNewRecord != null)
		{
			blinkNewRecord.Disp();
			if (blinkNewRecord.IsFinished())
			{
				blinkNewRecord = null;
			}
		}
	}

#endregion  Time


#region New Ads Banner Hide
	private void OnApplicationPause(bool pauseStatus)
	{
		// Keeps LifeManager's internal clock in step with the app: it stops while paused and
		// restarts on resume.
		if (!pauseStatus)
		{
			LifeManager.StartInternalTime();
		}
		else
		{
			LifeManager.StopInternalTime();
		}
	}
#endregion
}
