/*
 * Holds game-wide state as static fields and properties, and maps scene, save-data and item enums
 * to and from their string names. Scene type and main-game setup are mirrored into SaveManager:
 * the setters write through to it, and the sceneType and sceneTypeOfBack getters read it back, so
 * the saved copy wins over the local field. Main-game setup comes either from GameBalance
 * (ReSetupForMainGame) or from saved data (ReloadSetupForMainGame), and SetupForMainGame and
 * ClearSetupForMainGame persist it. NextScene joins this scene bookkeeping to the real scene load.
 * The class also supplies screen-scale ratios, sound gated by the setup flag, string decryption
 * and stage-progress limits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class Global
{
	/// <summary>
	/// Reference resolution for the screen-ratio helpers below; each ratio is the current screen
	/// size divided by these values.
	/// </summary>
	private const float valBaseScreenWidth = 640f;
	private const float valBaseScreenHeight = 960f;
	public const string key_1 = "<KEY_1_PLACEHOLDER>";
	public const string key_2 = "<KEY_2_PLACEHOLDER>";

	private static int valCurrentTurnCount;
	private static ArrayList arraySceneName;
	private static ArrayList arraySaveName;
	private static Hashtable hashItemID;
	private static ArrayList arrayItemID;
	private static Hashtable hashSceneType;
	private static bool flgMainGameComplete;
	private static bool flgMainGameFailed;
	private static bool flgScrambleMode;
	private static bool flgScrambleModeStaging;
	private static int valStageGroup;
	private static long valMovePiece;
	private static long valLocalMovePiece;
	private static int valSelfShining;
	private static string strResName;
	private static string strResNameEx;
	private static bool flgShowLoading;
	private static bool flgPushLock;
	public static UnityEngine.Font fontMessage;
	public static UnityEngine.Font fontSelect;
	public static UnityEngine.Font fontGuide;
	public static bool runningForEvent;
	public static bool runningForAllEvent;
	public static bool singleTouchForCameraPinch;
	public static bool singleTouchMoveForCameraPinch;
	public static bool movingForCameraPinch;
	public static bool fadingForCameraFade;
	public static bool firstSetPieceForCameraPinch;
	public static bool setPieceForCameraPinch;
	public static float setCompleteProgress;
	public static bool finishForGame;
	public static bool pickUpTouch;
	public static int defaultPageForShop;
	public static GL_SLOT_ITEM_TYPE reachSlot;
	public static bool disabledFadeBlackOut;
	public static ItemManager.ITEM_KIND shopItemKind;
	public static string nextSceneAfterAdSplash;
	private static bool flgCompleteIsImpossible;
	public static int temporaryAdditionalLifeCount;
	private static bool _isInitializedLibrary;
	private static float valFadeDuration = 1f;
	private static long valScoreTotal = -1L;
	private static long valScoreLocal = -1L;
	private static long valTimeRecord = -1L;
	private static float valTimeRecordMMSec = -1f;
	private static long valTimeLocal = -1L;
	private static float valTimeLocalMMSec = -1f;
	/// <summary>
	/// The current scene and the one before it; SetCurrentSceneType updates the back value only
	/// when the scene really changes.
	/// </summary>
	private static GL_SCENE_TYPE enumSceneType = GL_SCENE_TYPE.TITLE;
	private static GL_SCENE_TYPE enumSceneTypeBack = GL_SCENE_TYPE.TITLE;
	private static int valStage = 1;
	private static int valStageLocal = 1;
	private static int valPuzzleIndex = 1;
	private static int valLevel = 1;
	private static int valPiecesW = 4;
	private static int valPiecesH = 6;
	private static int valPlacePrecision = 17;
	private static long valTotalScoreMax = 9999999L;
	public static int wallpaperMax = 60;
	public static bool init = true;
	public static bool fadeInLock = true;
	/// <summary>
	/// Countdown that NextScene resets to fadeInLockCntMax on every scene change, together with
	/// setting fadeInLock.
	/// </summary>
	public static int fadeInLockCnt = 50;
	public static int fadeInLockCntMax = 50;
	public static string addMessage1 = string.Empty;
	public static string addMessage2 = string.Empty;
	public static float appVersion = 2.24f;
	public static float saveVersion = 1.77f;
	public static int gameBalanceNewVersion = 2;
	public static float startSelfShiningForMainGame = 4f;
	public static float frameRateForAddCnt = 1f;
	public static bool autoSave = true;
	public static bool enabledSoundForSetup = true;
	public static bool enabledSelfShiningForSetup = true;

	public static bool IsInitializeLibrary()
	{
		return _isInitializedLibrary;
	}

	public static void SetInitializeLibrary(bool isInit)
	{
		_isInitializedLibrary = isInit;
	}

	/// <summary>
	/// One-shot check. With the default reset, the first call returns the starting value true and
	/// clears it, so every later call returns false until init is set again.
	/// </summary>
	public static bool IsInit(bool reset = true)
	{
		bool result = init;
		if (reset)
		{
			init = false;
		}
		return result;
	}

	/// <summary>
	/// Loads the saved total score through the totalScore setter, so it is clamped to
	/// valTotalScoreMax. It then refreshes the sound, self-shining and auto-save flags from the
	/// saved setup state.
	/// </summary>
	public static void SetupForInit()
	{
		totalScore = SaveManager.totalScore;
		UpdateSetupState(GL_SETUP_STATE_TYPE.SOUND);
		UpdateSetupState(GL_SETUP_STATE_TYPE.SELF_SHINING);
		UpdateSetupState(GL_SETUP_STATE_TYPE.AUTO_SAVE);
	}

	public static void SetCurrentSceneType(GL_SCENE_TYPE type)
	{
		// Only a real change moves the old scene into the back slot. Calling this twice with the
		// same type keeps the earlier, different scene as the back target.
		if (enumSceneType != type)
		{
			enumSceneTypeBack = enumSceneType;
			SaveManager.sceneTypeOfBack = enumSceneTypeBack;
		}
		enumSceneType = type;
		SaveManager.sceneType = enumSceneType;
	}

	/// <summary>
	/// The list is built once, on first use, and is indexed by the enum's integer value. The order
	/// of Add calls must therefore match GL_SCENE_TYPE exactly, and the shop entry takes its name
	/// from GetShopNameOfScene. A type past the end makes ArrayList throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static string GetSceneName(GL_SCENE_TYPE type)
	{
		if (arraySceneName == null)
		{
			arraySceneName = new ArrayList();
			arraySceneName.Add("LogoColor");
			arraySceneName.Add("LogoTalbeLia");
			arraySceneName.Add("LogoValravik");
			arraySceneName.Add("Title");
			arraySceneName.Add("SelectPuzzle");
			arraySceneName.Add("SelectWallpaper");
			arraySceneName.Add("MainGame");
			arraySceneName.Add(GetShopNameOfScene());
			arraySceneName.Add("Help");
			arraySceneName.Add("Privilege");
			arraySceneName.Add("Complete");
			arraySceneName.Add("Exit");
			arraySceneName.Add("ExitBody");
			arraySceneName.Add("AdSplash");
		}
		return arraySceneName[(int)type] as string;
	}

	/// <summary>
	/// Reverse of GetSceneName; each name must map to the type it has in the list above.
	/// </summary>
	public static GL_SCENE_TYPE GetSceneType(string sceneName)
	{
		if (hashSceneType == null)
		{
			// Enum values are stored as strings and parsed back with int.Parse on return. An
			// unknown scene name gives null from the Hashtable, and int.Parse then throws
			// ArgumentNullException.
			hashSceneType = new Hashtable();
			hashSceneType["LogoColor"] = ((int)GL_SCENE_TYPE.LOGO_COLOR).ToString();
			hashSceneType["LogoTalbeLia"] = ((int)GL_SCENE_TYPE.LOGO_TALBELIA).ToString();
			hashSceneType["LogoValravik"] = ((int)GL_SCENE_TYPE.LOGO_VALRAVIK).ToString();
			hashSceneType["Title"] = ((int)GL_SCENE_TYPE.TITLE).ToString();
			hashSceneType["SelectPuzzle"] = ((int)GL_SCENE_TYPE.SEL_PUZZLE).ToString();
			hashSceneType["SelectWallpaper"] = ((int)GL_SCENE_TYPE.SEL_WALL).ToString();
			hashSceneType["MainGame"] = ((int)GL_SCENE_TYPE.MAIN_GAME).ToString();
			hashSceneType[GetShopNameOfScene()] = ((int)GL_SCENE_TYPE.SHOP).ToString();
			hashSceneType["Help"] = ((int)GL_SCENE_TYPE.HELP).ToString();
			hashSceneType["Privilege"] = ((int)GL_SCENE_TYPE.PRIVILEGE).ToString();
			hashSceneType["Complete"] = ((int)GL_SCENE_TYPE.COMPLETE).ToString();
			hashSceneType["Exit"] = ((int)GL_SCENE_TYPE.EXIT).ToString();
			hashSceneType["ExitBody"] = ((int)GL_SCENE_TYPE.EXIT_BODY).ToString();
			hashSceneType["AdSplash"] = ((int)GL_SCENE_TYPE.AD_SPLASH).ToString();
		}
		Debug.Log("GetSceneType:" + sceneName + " >> " + hashSceneType[sceneName]);
		return (GL_SCENE_TYPE)int.Parse(hashSceneType[sceneName] as string);
	}

	/// <summary>
	/// Built once and indexed by the enum value, so these names must keep the same order as
	/// GL_SAVEDATA_TYPE.
	/// </summary>
	public static string GetSaveDataTypeName(GL_SAVEDATA_TYPE type)
	{
		if (arraySaveName == null)
		{
			arraySaveName = new ArrayList();
			arraySaveName.Add("init");
			arraySaveName.Add("item");
			arraySaveName.Add("pieces");
			arraySaveName.Add("score");
			arraySaveName.Add("card");
			arraySaveName.Add("nextScene");
			arraySaveName.Add("gameSetup");
			arraySaveName.Add("gameScene");
			arraySaveName.Add("gameCompleteImage");
			arraySaveName.Add("gameLevel");
			arraySaveName.Add("gameLocalScore");
			arraySaveName.Add("gameMovePiece");
			arraySaveName.Add("ads");
			arraySaveName.Add("adsCurrentIndex");
			arraySaveName.Add("AppVersion");
			arraySaveName.Add("gameFirstPlay");
			arraySaveName.Add("gameClear");
			arraySaveName.Add("gameClearTime");
			arraySaveName.Add("gameCompleteCnt");
			arraySaveName.Add("gameFirstPlayForScramble");
			arraySaveName.Add("gameBalanceVersion");
			arraySaveName.Add("versionUpState");
			arraySaveName.Add("setupState");
			arraySaveName.Add("lifeState");
			arraySaveName.Add("turncount");
		}
		return arraySaveName[(int)type] as string;
	}

	public static string GetItemID(GL_ITEM_TYPE type, int num)
	{
		// The store IDs are cached once from ItemInfo in its order, so ItemInfo entry i must
		// correspond to GL_ITEM_TYPE value i. In a debug build, a non-empty debug ID replaces the
		// normal one.
		if (arrayItemID == null)
		{
			arrayItemID = new ArrayList();
			int count = ItemInfo.Count;
			for (int i = 0; i < count; i++)
			{
				Hashtable info = ItemInfo.GetInfo(i);
				string itemId = info["itemId"] as string;
				string itemIdDebug = info["itemIdDebug"] as string;
				string selectedId = Debug.isDebugBuild && itemIdDebug.Length > 0 ? itemIdDebug : itemId;
				arrayItemID.Add(selectedId);
			}
		}
		string result = arrayItemID[(int)type] as string;
		// Only enum values below 5, other than REMOVE_ADS, carry a quantity suffix: "000" plus
		// num. For example, num 3 turns a base ID into base + "0003", which is the form the first
		// cases of GetItemType match.
		if (type != GL_ITEM_TYPE.REMOVE_ADS && (int)type < 5)
		{
			result = result + "000" + num.ToString();
		}
		return result;
	}

	/// <summary>
	/// Reverse lookup from a store product ID to an item type and a purchase count. An ID not
	/// listed here sets type to MAX and cnt to 1 and returns false, so callers must check the
	/// result before using type.
	/// </summary>
	public static bool GetItemType(string ItemId, out GL_ITEM_TYPE type, out int cnt)
	{
		if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_bar0001"))
		{
			type = GL_ITEM_TYPE.SLOT_BARBARBAR;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_bar0003"))
		{
			type = GL_ITEM_TYPE.SLOT_BARBARBAR;
			cnt = 3;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_bar0005"))
		{
			type = GL_ITEM_TYPE.SLOT_BARBARBAR;
			cnt = 5;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_seven0001"))
		{
			type = GL_ITEM_TYPE.SLOT_777;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_seven0002"))
		{
			type = GL_ITEM_TYPE.SLOT_777;
			cnt = 2;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_slot_seven0003"))
		{
			type = GL_ITEM_TYPE.SLOT_777;
			cnt = 3;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_scramble_mode0001"))
		{
			type = GL_ITEM_TYPE.SCRAMBLE_MODE;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_scramble_mode0003"))
		{
			type = GL_ITEM_TYPE.SCRAMBLE_MODE;
			cnt = 2;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_scramble_mode0005"))
		{
			type = GL_ITEM_TYPE.SCRAMBLE_MODE;
			cnt = 3;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image0001"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image0003"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 3;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image0005"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 5;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image001"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image003"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 3;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_image005"))
		{
			type = GL_ITEM_TYPE.COMPLETE_IMAGE;
			cnt = 5;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0001"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_1;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0002"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_2;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0003"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_3;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0004"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_4;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0005"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_5;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0000"))
		{
			type = GL_ITEM_TYPE.ADD_PUZZLE_ALL;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_delete_ad"))
		{
			type = GL_ITEM_TYPE.REMOVE_ADS;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_recover_life"))
		{
			type = GL_ITEM_TYPE.ADD_FULL_LIFE;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.add_life_1"))
		{
			type = GL_ITEM_TYPE.ADD_HEART_1;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.add_life_3"))
		{
			type = GL_ITEM_TYPE.ADD_HEART_3;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.add_life_6"))
		{
			type = GL_ITEM_TYPE.ADD_HEART_6;
			cnt = 1;
		}
		else if (ItemId.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_add_turn"))
		{
			type = GL_ITEM_TYPE.ADD_TURN_10;
			cnt = 1;
		}
		else
		{
			type = GL_ITEM_TYPE.MAX;
			cnt = 1;
			return false;
		}
		return true;
	}

	public static void NextScene(string sceneName)
	{
		// The scene type is recorded and mirrored to SaveManager before anything else, so code
		// that reacts to the change notification already sees the new type. An unknown name throws
		// in GetSceneType before any unloading starts.
		SetCurrentSceneType(GetSceneType(sceneName));
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		// GameObject.Find returns null when no object has this exact name, and the SendMessage
		// call would then throw. Every scene reached through here therefore needs an object called
		// "Main Camera" that can receive SceneChangeNotification.
		GameObject mainCamera = GameObject.Find("Main Camera");
		mainCamera.SendMessage("SceneChangeNotification", null);
		fadeInLock = true;
		fadeInLockCnt = fadeInLockCntMax;
		// EXIT_BODY is never loaded as a scene. The life timer is stopped first and the
		// application quits instead.
		if (enumSceneType == GL_SCENE_TYPE.EXIT_BODY)
		{
			LifeManager.StopInternalTime();
			Application.Quit();
		}
		else
		{
			Application.LoadLevel(sceneName);
		}
	}

	/// <summary>
	/// Scale factors against the 640x960 base. With aspect set, the smaller factor is returned so
	/// content fits on screen; for example, 1080x1920 gives 1.6875 and 2.0, and the result is
	/// 1.6875. With aspect false, the width factor is returned on its own.
	/// </summary>
	public static float GetWidthOfScreenRatio(bool aspect = true)
	{
		float widthRatio = Screen.width / valBaseScreenWidth;
		float heightRatio = Screen.height / valBaseScreenHeight;
		return !aspect ? widthRatio : widthRatio < heightRatio ? widthRatio : heightRatio;
	}

	/// <summary>
	/// Same as the width version, but with aspect false it returns the height factor; with aspect
	/// set, both return the same smaller factor.
	/// </summary>
	public static float GetHeightOfScreenRatio(bool aspect = true)
	{
		float widthRatio = Screen.width / valBaseScreenWidth;
		float heightRatio = Screen.height / valBaseScreenHeight;
		return !aspect ? heightRatio : widthRatio < heightRatio ? widthRatio : heightRatio;
	}

	/// <summary>
	/// Reverse variant that takes the larger factor so content covers the screen. With 1080x1920
	/// this returns 2.0.
	/// </summary>
	public static float GetWidthOfScreenRatioRev(bool aspect = true)
	{
		float widthRatio = Screen.width / valBaseScreenWidth;
		float heightRatio = Screen.height / valBaseScreenHeight;
		return !aspect ? widthRatio : widthRatio > heightRatio ? widthRatio : heightRatio;
	}

	/// <summary>
	/// With aspect set it returns the same larger factor as GetWidthOfScreenRatioRev; with aspect
	/// false it returns the height factor alone.
	/// </summary>
	public static float GetHeightOfScreenRatioRev(bool aspect = true)
	{
		float widthRatio = Screen.width / valBaseScreenWidth;
		float heightRatio = Screen.height / valBaseScreenHeight;
		return !aspect ? heightRatio : widthRatio > heightRatio ? widthRatio : heightRatio;
	}

	public static void SetCompleteIsImpossible()
	{
		flgCompleteIsImpossible = true;
	}

	public static void ResetCompleteIsImpossible()
	{
		flgCompleteIsImpossible = false;
	}

	public static bool IsCompleteIsImpossible()
	{
		return flgCompleteIsImpossible;
	}

	public static void ResetGameComplete()
	{
		flgMainGameComplete = false;
	}

	public static bool IsGameComplete()
	{
		return flgMainGameComplete;
	}

	public static void SetGameComplete()
	{
		flgMainGameComplete = true;
	}

	public static bool IsGameFailed()
	{
		return flgMainGameFailed;
	}

	public static void SetGameFailed()
	{
		flgMainGameFailed = true;
	}

	public static void ResetGameFailed()
	{
		flgMainGameFailed = false;
	}

	public static void ResetScrambleMode()
	{
		flgScrambleMode = false;
	}

	public static bool IsScrambleMode()
	{
		return flgScrambleMode;
	}

	public static void SetScrambleMode()
	{
		flgScrambleMode = true;
	}

	public static void ResetScrambleModeStaging()
	{
		flgScrambleModeStaging = false;
	}

	public static bool IsScrambleModeStaging()
	{
		return flgScrambleModeStaging;
	}

	public static void SetScrambleModeStaging()
	{
		flgScrambleModeStaging = true;
	}

	/// <summary>
	/// Rebuilds the setup for the current stage and stageGroup from the GameBalance table. The
	/// table's stage value is reduced to a stage within its group, while resName and resNameEx are
	/// kept as they are. Everything then passes through SetupForMainGame, so the result is also
	/// saved.
	/// </summary>
	public static void ReSetupForMainGame()
	{
		Hashtable info = GameBalance.GetInfo(stage, stageGroup, gameBalanceNewVersion);
		string stageText = info["stage"] as string;
		string puzzleIndexText = info["puzzleIndex"] as string;
		string levelText = info["level"] as string;
		string piecesWidthText = info["piecesWidth"] as string;
		string piecesHeightText = info["piecesHeight"] as string;
		string placePrecisionText = info["placePrecision"] as string;
		string selfShiningText = info["selfShining"] as string;
		int newLevel = int.Parse(levelText);
		int newPuzzleIndex = int.Parse(puzzleIndexText);
		// The table's stage value is a combined group-and-stage number, and GetStageFromStageGroup
		// keeps only the part within the group.
		int newStage = GetStageFromStageGroup(int.Parse(stageText));
		int newPiecesW = int.Parse(piecesWidthText);
		int newPiecesH = int.Parse(piecesHeightText);
		int newPlacePrecision = int.Parse(placePrecisionText);
		int newSelfShining = int.Parse(selfShiningText);
		SetupForMainGame(newStage, stageGroup, newPuzzleIndex, newLevel, newPiecesW, newPiecesH, resName, resNameEx, newPlacePrecision, newSelfShining);
		Debug.Log("## ReSetupForMainGame ##");
	}

	public static void SetupForMainGame(int _stage, int _stageGroup, int _puzzleIndex, int _level, int _piecesW, int _piecesH, string _resName, string _resNameEx, int _placePrecision, int _selfShining)
	{
		stage = _stage;
		stageGroup = _stageGroup;
		puzzleIndex = _puzzleIndex;
		level = _level;
		piecesW = _piecesW;
		piecesH = _piecesH;
		resName = _resName;
		resNameEx = _resNameEx;
		placePrecision = _placePrecision;
		selfShining = _selfShining;
		// Writes the whole setup through to SaveManager right after the static properties are set,
		// so the saved data and memory agree.
		SaveManager.SetupForMainGame(stage, stageGroup, puzzleIndex, level, piecesW, piecesH, resName, resNameEx, placePrecision, selfShining);
	}

	/// <summary>
	/// Stage and stageGroup stay as they are in memory, but stage -1 is saved.
	/// IsSuspendedForMainGame reads a negative stage as no suspended game.
	/// </summary>
	public static void ClearSetupForMainGame()
	{
		puzzleIndex = 0;
		level = 0;
		piecesW = 0;
		piecesH = 0;
		resName = string.Empty;
		resNameEx = string.Empty;
		placePrecision = 0;
		selfShining = 0;
		SaveManager.SetupForMainGame(-1, 0, puzzleIndex, level, piecesW, piecesH, resName, resNameEx, placePrecision, selfShining);
	}

	/// <summary>
	/// Restores setup from saved data, or does nothing when no saved setup exists. The stageGroup
	/// and selfShining keys may be missing and then default to "0". All other keys are read with
	/// the dictionary indexer, so a missing one throws KeyNotFoundException. resNameEx is not
	/// restored here.
	/// </summary>
	public static void ReloadSetupForMainGame()
	{
		Dictionary<string, object> setup = SaveManager.ReloadSetupForMainGame();
		if (setup == null)
		{
			return;
		}
		string stageText = setup["stage"] as string;
		string stageGroupText = setup.ContainsKey("stageGroup") ? setup["stageGroup"] as string : "0";
		string puzzleIndexText = setup["puzzleIndex"] as string;
		string levelText = setup["level"] as string;
		string piecesWText = setup["piecesW"] as string;
		string piecesHText = setup["piecesH"] as string;
		string resNameText = setup["resName"] as string;
		string placePrecisionText = setup["placePrecision"] as string;
		string selfShiningText = setup.ContainsKey("selfShining") ? setup["selfShining"] as string : "0";
		Debug.Log("ReloadSetupForMainGame - Stage:" + stageText + " StageGroup:" + stageGroupText + " PuzzleIndex:" + puzzleIndexText + " Level:" + levelText + " PiecesW:" + piecesWText + " PiecesH:" + piecesHText + " ResName:" + resNameText + " placePrecision:" + placePrecisionText + " selfShining:" + selfShiningText);
		stage = int.Parse(stageText);
		// The local stage copy is reset to match the restored stage.
		stageForLocal = stage;
		stageGroup = int.Parse(stageGroupText);
		puzzleIndex = int.Parse(puzzleIndexText);
		level = int.Parse(levelText);
		piecesW = int.Parse(piecesWText);
		piecesH = int.Parse(piecesHText);
		resName = resNameText;
		placePrecision = int.Parse(placePrecisionText);
		selfShining = int.Parse(selfShiningText);
		// Older 36-character resource names are rewritten to the current base path.
		if (resName != null)
		{
			resName = ConvOldResNameToNowResName(resName);
		}
	}

	/// <summary>
	/// A suspended game exists only if saved setup is present, its stage is not negative, and its
	/// saved version equals appVersion exactly. Saves without a version read as "0.0", so they
	/// never count as suspended unless appVersion is 0.
	/// </summary>
	public static bool IsSuspendedForMainGame()
	{
		Dictionary<string, object> setup = SaveManager.ReloadSetupForMainGame();
		if (setup == null)
		{
			return false;
		}
		string stageText = setup["stage"] as string;
		string versionText = setup.ContainsKey("version") ? setup["version"] as string : "0.0";
		float version = float.Parse(versionText);
		if (int.Parse(stageText) < 0 || version != appVersion)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Both numbers are padded to two digits; for example, stageGroup 1 and puzzleIndex 7 give the
	/// base path + "01_07".
	/// </summary>
	public static string GetCardImage(int puzzleIndex, int stageGroup)
	{
		string format = "{0:D2}";
		return ResList_Common.Path_Card_Conv_Base + string.Format(format, stageGroup) + "_" + string.Format(format, puzzleIndex);
	}

	public static string GetCardImageEx(int puzzleIndex, int stageGroup)
	{
		string format = "{0:D2}";
		return "00pri_" + string.Format(format, stageGroup) + "_" + string.Format(format, puzzleIndex);
	}

	/// <summary>
	/// Compares the stored version with saveVersion, not appVersion. A stored -1 or any lower value
	/// counts as an update; the Now value in the log is saveVersion.
	/// </summary>
	public static bool IsAppVersionUpdate()
	{
		float savedVersion = SaveManager.appVersion;
		Debug.Log("IsSaveVersionUpdate - Save:" + savedVersion + "Now:" + saveVersion);
		if (savedVersion == -1f || savedVersion < saveVersion)
		{
			Debug.Log("IsAppVersionUpdate - Update.");
			return true;
		}
		Debug.Log("IsAppVersionUpdate - No Update.");
		return false;
	}

	public static void UpdateSaveVersion()
	{
		SaveManager.appVersion = saveVersion;
	}

	public static string GetShopNameOfScene()
	{
		return "ShopForAndroid";
	}

	/// <summary>
	/// Removes the group part by integer division and multiplication, so the result equals stageMix
	/// % STAGE_GROUP_STEP. For example, with a step of 100, 203 gives a group part of 200 and
	/// returns 3.
	/// </summary>
	public static int GetStageFromStageGroup(int stageMix)
	{
		int groupPart = stageMix / (int)GL_DEF.STAGE_GROUP_STEP * (int)GL_DEF.STAGE_GROUP_STEP;
		return stageMix - groupPart;
	}

	/// <summary>
	/// Only names of exactly 36 characters are converted: their last two characters are appended to
	/// Path_Card_Conv_Base_1. Any other length is returned unchanged.
	/// </summary>
	public static string ConvOldResNameToNowResName(string resName)
	{
		if (resName.Length == 36)
		{
			string suffix = resName.Substring(resName.Length - 2, 2);
			return ResList_Common.Path_Card_Conv_Base_1 + suffix;
		}
		return resName;
	}

	/// <summary>
	/// Saves the value first and then re-reads it, so the cached flag always comes from what
	/// SaveManager stored.
	/// </summary>
	public static void SetSetupState(int val, GL_SETUP_STATE_TYPE type)
	{
		SaveManager.SetSetupState(val, type);
		UpdateSetupState(type);
	}

	public static int GetSetupState(GL_SETUP_STATE_TYPE type)
	{
		return SaveManager.GetSetupState(type);
	}

	/// <summary>
	/// Any stored value above 0 enables the feature, and 0 or a negative value disables it. Types
	/// other than these three leave every flag unchanged.
	/// </summary>
	public static void UpdateSetupState(GL_SETUP_STATE_TYPE type)
	{
		int state = GetSetupState(type);
		switch (type)
		{
		case GL_SETUP_STATE_TYPE.SOUND:
			enabledSoundForSetup = state > 0;
			break;
		case GL_SETUP_STATE_TYPE.SELF_SHINING:
			enabledSelfShiningForSetup = state > 0;
			break;
		case GL_SETUP_STATE_TYPE.AUTO_SAVE:
			autoSave = state > 0;
			break;
		}
	}

	/// <summary>
	/// Silent when sound is disabled in setup. Otherwise the player is found by name each call; a
	/// missing object, or one without an AudioSource, makes the call throw.
	/// </summary>
	public static void SePlayOneShot(string playerName, AudioClip audioClip)
	{
		if (!enabledSoundForSetup)
		{
			return;
		}
		GameObject player = GameObject.Find(playerName);
		player.audio.PlayOneShot(audioClip);
	}

	public static void SePlayOneShot(AudioSource audioSource, AudioClip audioClip)
	{
		if (!enabledSoundForSetup)
		{
			return;
		}
		audioSource.PlayOneShot(audioClip);
	}

	public static UnityEngine.Font fontForMessage
	{
		get { return fontMessage; }
		set { fontMessage = value; }
	}

	public static UnityEngine.Font fontForSelect
	{
		get { return fontSelect; }
		set { fontSelect = value; }
	}

	public static UnityEngine.Font fontForGuide
	{
		get { return fontGuide; }
		set { fontGuide = value; }
	}

	public static float fadeDuration
	{
		get { return valFadeDuration; }
		set { valFadeDuration = value; }
	}

	public static GL_SCENE_TYPE sceneType
	{
		// Reads SaveManager each time and overwrites the local field, so the saved scene type is
		// the one callers get.
		get
		{
			enumSceneType = SaveManager.sceneType;
			return enumSceneType;
		}
		set
		{
			enumSceneType = value;
			SaveManager.sceneType = enumSceneType;
		}
	}

	public static GL_SCENE_TYPE sceneTypeOfBack
	{
		get
		{
			enumSceneTypeBack = SaveManager.sceneTypeOfBack;
			return enumSceneTypeBack;
		}
		set
		{
			enumSceneTypeBack = value;
			SaveManager.sceneTypeOfBack = enumSceneTypeBack;
		}
	}

	public static long totalScore
	{
		get { return valScoreTotal; }
		// Clamped only from above, to 9999999; values below the cap, including the starting -1,
		// are stored as given.
		set
		{
			valScoreTotal = value;
			if (valScoreTotal > valTotalScoreMax)
			{
				valScoreTotal = valTotalScoreMax;
			}
		}
	}

	public static int currentTurnCount
	{
		get { return valCurrentTurnCount; }
		set { valCurrentTurnCount = value; }
	}

	public static long localScore
	{
		get { return valScoreLocal; }
		set { valScoreLocal = value; }
	}

	public static long recordTime
	{
		get { return valTimeRecord; }
		set { valTimeRecord = value; }
	}

	public static float recordTimeMMSec
	{
		get { return valTimeRecordMMSec; }
		set { valTimeRecordMMSec = value; }
	}

	public static long localTime
	{
		get { return valTimeLocal; }
		set { valTimeLocal = value; }
	}

	public static float localTimeMMSec
	{
		get { return valTimeLocalMMSec; }
		set { valTimeLocalMMSec = value; }
	}

	public static long movePiece
	{
		get { return valMovePiece; }
		set { valMovePiece = value; }
	}

	public static long localMovePiece
	{
		get { return valLocalMovePiece; }
		set { valLocalMovePiece = value; }
	}

	public static int stage
	{
		get { return valStage; }
		set
		{
			valStage = value;
			Debug.Log("Global::stage - stage:" + valStage);
		}
	}

	public static int stageGroup
	{
		get { return valStageGroup; }
		set
		{
			valStageGroup = value;
			Debug.Log("Global::stageGroup - stageGroup:" + valStageGroup);
		}
	}

	public static int stageForLocal
	{
		get { return valStageLocal; }
		set { valStageLocal = value; }
	}

	public static int puzzleIndex
	{
		get { return valPuzzleIndex; }
		set { valPuzzleIndex = value; }
	}

	public static int level
	{
		get { return valLevel; }
		set { valLevel = value; }
	}

	public static int piecesW
	{
		get { return valPiecesW; }
		set { valPiecesW = value; }
	}

	public static int piecesH
	{
		get { return valPiecesH; }
		set { valPiecesH = value; }
	}

	public static int placePrecision
	{
		get { return valPlacePrecision; }
		set { valPlacePrecision = value; }
	}

	public static int selfShining
	{
		get { return valSelfShining; }
		set { valSelfShining = value; }
	}

	public static string resName
	{
		get { return strResName; }
		set { strResName = value; }
	}

	public static string resNameEx
	{
		get { return strResNameEx; }
		set { strResNameEx = value; }
	}

	public static bool showLoading
	{
		get { return flgShowLoading; }
		set { flgShowLoading = value; }
	}

	public static bool pushLock
	{
		get { return flgPushLock; }
		set { flgPushLock = value; }
	}

	public static bool hideAds
	{
		get { return SaveManager.hideAds; }
		set { SaveManager.hideAds = value; }
	}

	public static int currentIndexForAds
	{
		get { return SaveManager.currentIndexForAds; }
		set { SaveManager.currentIndexForAds = value; }
	}

	/// <summary>
	/// Decrypts Base64 text with Rijndael. The key and IV are derived from the password and salt,
	/// sized by the algorithm's KeySize and BlockSize (by default 256 and 128 bits, so 32 and 16
	/// bytes). The result is decoded as UTF-8, and a wrong password or salt normally makes
	/// TransformFinalBlock throw on padding.
	/// </summary>
	public static string DecryptString(string sourceString, string saltString, string password)
	{
		RijndaelManaged rijndael = new RijndaelManaged();
		byte[] key;
		byte[] iv;
		GenerateKeyFromPassword(saltString, password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
		rijndael.Key = key;
		rijndael.IV = iv;
		byte[] source = System.Convert.FromBase64String(sourceString);
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		byte[] decrypted = decryptor.TransformFinalBlock(source, 0, source.Length);
		decryptor.Dispose();
		return Encoding.UTF8.GetString(decrypted);
	}

	/// <summary>
	/// PBKDF2 with 1000 iterations. The key and IV are taken one after the other from the same byte
	/// stream, so the order of the two GetBytes calls decides which bytes each gets and must match
	/// the side that encrypted the data.
	/// </summary>
	private static void GenerateKeyFromPassword(string saltString, string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
	{
		byte[] salt = Encoding.UTF8.GetBytes(saltString);
		Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt);
		deriveBytes.IterationCount = 1000;
		key = deriveBytes.GetBytes(keySize / 8);
		iv = deriveBytes.GetBytes(blockSize / 8);
	}

	/// <summary>
	/// Group 0 counts as finished from stage 30, and any positive group from stage 6.
	/// </summary>
	public static bool IsMaxStage(int stageGroup, int stage)
	{
		if (stageGroup > 0)
		{
			if (stage >= 6)
			{
				return true;
			}
		}
		else if (stage >= 30)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Caps the count of cleared stages at 6 for positive groups and at 25 for group 0.
	/// </summary>
	public static int GetMaxStage(int stageGroup)
	{
		int maxStage = GetMaxStageSub(stageGroup);
		if (stageGroup > 0)
		{
			if (maxStage > 6)
			{
				maxStage = 6;
			}
		}
		else if (maxStage > 25)
		{
			maxStage = 25;
		}
		return maxStage;
	}

	/// <summary>
	/// Counts stages completed in an unbroken run from stage 1: it checks stage i+1 and returns i
	/// at the first stage never completed. For example, if stages 1 and 2 are complete and stage 3
	/// is not, it returns 2. If all are complete, it returns the table's stage count.
	/// </summary>
	public static int GetMaxStageSub(int stageGroup)
	{
		int stageCount = GameBalance.GetStageCount(stageGroup, gameBalanceNewVersion);
		for (int i = 0; i < stageCount; i++)
		{
			if (SaveManager.GetCompleteCntForMainGame(i + 1, stageGroup) <= 0)
			{
				return i;
			}
		}
		return stageCount;
	}
}
