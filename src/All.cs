/*
 * Loads CSV tables into static caches on first use and answers lookups by scanning their rows,
 * where each row is a Hashtable mapping a column name to a string. GameBalance can switch between
 * numbered table versions and groups its rows by ranges of the stage number. The other static
 * classes each wrap one fixed table and find rows by their "id" column, and SlotInfo can also
 * filter by "group". Every public lookup loads its table itself when the cache is empty, so
 * callers need no setup call, and numeric columns are parsed again on each scan. ConfirmMenu and
 * ConfirmMenuBuyLife build a menu board with buttons, extra images and a revival timer, and draw
 * them all each time Disp is called.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps one cached table at a time together with the version it was loaded for. Asking for a
/// different version reloads and replaces it, so callers that alternate between versions reload on
/// every switch.
/// </summary>
public static class GameBalance
{
	/// <summary>
	/// Shared cache read by every GameBalance method; its arrayTables stays null until the first
	/// Init.
	/// </summary>
	private static CsvBase csvBase;
	/// <summary>
	/// Version of the table now held in csvBase. It starts at 0, which matches the default version
	/// argument of the lookups.
	/// </summary>
	private static int valVersion;

	static GameBalance()
	{
		GameBalance.csvBase = new CsvBase();
	}

	/// <summary>
	/// Version 0 or 1 loads "Csv/GameBalance", and higher versions append the number, so version 3
	/// loads "Csv/GameBalance3". The version is recorded first, and later calls compare against it
	/// to decide whether to reload.
	/// </summary>
	private static void Init(int version)
	{
		GameBalance.valVersion = version;
		string text = (GameBalance.valVersion > 1) ? GameBalance.valVersion.ToString() : string.Empty;
		GameBalance.csvBase.Load("Csv/GameBalance" + text);
		UnityEngine.Debug.Log("GameBalance - Version : " + GameBalance.valVersion + " Lines : " + GameBalance.csvBase.arrayTables.Count);
	}

	/// <summary>
	/// Counts matches that may overlap, because each search starts one character past the last hit:
	/// "aa" in "aaaa" is found at 0, 1 and 2, giving 3.
	/// </summary>
	private static int CountString(string strInput, string strFind)
	{
		int count = 0;
		for (int index = strInput.IndexOf(strFind); index > -1; index = strInput.IndexOf(strFind, index + 1))
		{
			count++;
		}
		return count;
	}

	/// <summary>
	/// Returns the first row whose stage column equals stage + stageGroup * STAGE_GROUP_STEP, so
	/// stage 5 in group 2 matches the row whose stage is 5 + 2 * STAGE_GROUP_STEP. Returns null
	/// when no row does. The row returned is the cached Hashtable itself, not a copy.
	/// </summary>
	public static Hashtable GetInfo(int stage, int stageGroup, int version = 0)
	{
		// The null test guarantees a never-loaded cache gets loaded. The version test then reloads
		// when the caller asks for a table other than the cached one.
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		foreach (Hashtable hashtable in GameBalance.csvBase.arrayTables)
		{
			string stageText = hashtable["stage"] as string;
			int key = stage + stageGroup * (int)GL_DEF.STAGE_GROUP_STEP;
			// A row whose stage is missing or non-numeric makes int.Parse throw, which ends the
			// whole lookup instead of skipping that row.
			if (int.Parse(stageText) == key)
			{
				return hashtable;
			}
		}
		return null;
	}

	/// <summary>
	/// A group owns the stage values from stageGroup * STAGE_GROUP_STEP up to, but not including,
	/// the next multiple. Among those rows, the first one whose level column equals label is
	/// returned, and null means there is no such row.
	/// </summary>
	public static Hashtable GetInfoFromLevel(int label, int stageGroup, int version = 0)
	{
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		foreach (Hashtable hashtable in GameBalance.csvBase.arrayTables)
		{
			string stageText = hashtable["stage"] as string;
			int rowStage = int.Parse(stageText);
			int groupStart = stageGroup * (int)GL_DEF.STAGE_GROUP_STEP;
			if (rowStage >= groupStart)
			{
				if (rowStage < groupStart + (int)GL_DEF.STAGE_GROUP_STEP)
				{
					// The level column is parsed only for rows inside the group, so rows outside
					// it need no valid level.
					string levelText = hashtable["level"] as string;
					int rowLevel = int.Parse(levelText);
					if (rowLevel == label)
					{
						return hashtable;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Collects every row of the group, in file order, into a new list. The list is new, but it
	/// holds the cached Hashtables, so editing a row changes what later lookups see. The list is
	/// empty when the group has no rows.
	/// </summary>
	public static ArrayList GetInfoArray(int stageGroup, int version = 0)
	{
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		ArrayList arrayList = new ArrayList();
		foreach (Hashtable hashtable in GameBalance.csvBase.arrayTables)
		{
			string stageText = hashtable["stage"] as string;
			int rowStage = int.Parse(stageText);
			int groupStart = stageGroup * (int)GL_DEF.STAGE_GROUP_STEP;
			if (rowStage >= groupStart)
			{
				if (rowStage < groupStart + (int)GL_DEF.STAGE_GROUP_STEP)
				{
					arrayList.Add(hashtable);
				}
			}
		}
		return arrayList;
	}

	/// <summary>
	/// Returns -1 when no row matches. GetInfo is called with version 0, so if another version is
	/// cached, this call reloads the default table first.
	/// </summary>
	public static long GetTargetScore(int stage, int stageGroup)
	{
		long targetScore = -1L;
		Hashtable info = GameBalance.GetInfo(stage, stageGroup, 0);
		if (info != null)
		{
			string targetScoreText = info["targetScore"] as string;
			targetScore = long.Parse(targetScoreText);
		}
		return targetScore;
	}

	/// <summary>
	/// Walks the group's rows in file order, remembering the level of each row whose targetScore is
	/// at or below score, and stops at the first row whose target is higher. With rows (level 1,
	/// 100), (level 2, 300) and (level 3, 600), a score of 350 returns 2, a score of 50 returns 0,
	/// and a score of 600 or more returns 3 after the loop ends. The result acts as a threshold
	/// only when the rows are listed with rising targets.
	/// </summary>
	public static int GetLevelForScore(long score, int stageGroup, int version = 0)
	{
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		int result = 0;
		foreach (Hashtable hashtable in GameBalance.csvBase.arrayTables)
		{
			string stageText = hashtable["stage"] as string;
			int rowStage = int.Parse(stageText);
			int groupStart = stageGroup * (int)GL_DEF.STAGE_GROUP_STEP;
			if (rowStage >= groupStart)
			{
				if (rowStage < groupStart + (int)GL_DEF.STAGE_GROUP_STEP)
				{
					string targetScoreText = hashtable["targetScore"] as string;
					string levelText = hashtable["level"] as string;
					// The test is strictly greater, so a score equal to a target reaches that
					// row's level.
					if (long.Parse(targetScoreText) > score)
					{
						return result;
					}
					result = int.Parse(levelText);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Counts the group's rows and caps the count at 25, so a group with 30 rows reports 25, while
	/// GetInfoArray still returns all 30.
	/// </summary>
	public static int GetStageCount(int stageGroup, int version = 0)
	{
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		int count = 0;
		foreach (Hashtable hashtable in GameBalance.csvBase.arrayTables)
		{
			string stageText = hashtable["stage"] as string;
			int rowStage = int.Parse(stageText);
			int groupStart = stageGroup * (int)GL_DEF.STAGE_GROUP_STEP;
			if (rowStage >= groupStart)
			{
				if (rowStage < groupStart + (int)GL_DEF.STAGE_GROUP_STEP)
				{
					count++;
				}
			}
		}
		if (count > 25)
		{
			count = 25;
		}
		return count;
	}

	/// <summary>
	/// Returns the cached list itself, not a copy. Adding or removing rows through it changes every
	/// later GameBalance lookup until the next reload.
	/// </summary>
	public static ArrayList GetOriginalTable(int version = 0)
	{
		if (GameBalance.csvBase.arrayTables == null || GameBalance.Version != version)
		{
			GameBalance.Init(version);
		}
		return GameBalance.csvBase.arrayTables;
	}

	/// <summary>
	/// Reads 0 until the first load, then the last version passed to Init.
	/// </summary>
	public static int Version
	{
		get
		{
			return GameBalance.valVersion;
		}
	}
}
/// <summary>
/// Loads "Csv/GameBalanceInfo" on first use. Init runs only while the table is null, so the table
/// is not loaded again after that.
/// </summary>
public static class GameBalanceInfo
{
	private static CsvBase csvBase;

	static GameBalanceInfo()
	{
		GameBalanceInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		GameBalanceInfo.csvBase.Load("Csv/GameBalanceInfo");
	}

	/// <summary>
	/// Linear search that returns the first row whose id parses to index, or null. A row with a
	/// non-numeric id makes the search throw.
	/// </summary>
	public static Hashtable GetInfo(int index)
	{
		if (GameBalanceInfo.csvBase.arrayTables == null)
		{
			GameBalanceInfo.Init();
		}
		foreach (Hashtable hashtable in GameBalanceInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (GameBalanceInfo.csvBase.arrayTables == null)
			{
				GameBalanceInfo.Init();
			}
			// Reports 0 instead of throwing when the table is still null after Init.
			return (GameBalanceInfo.csvBase != null && GameBalanceInfo.csvBase.arrayTables != null) ? GameBalanceInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Same lazy-load and id lookup pattern, over "Csv/HelpInfo".
/// </summary>
public static class HelpInfo
{
	private static CsvBase csvBase;

	static HelpInfo()
	{
		HelpInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		HelpInfo.csvBase.Load("Csv/HelpInfo");
	}

	/// <summary>
	/// Returns the first row whose id matches, or null when none does.
	/// </summary>
	public static Hashtable GetHelpInfo(int index)
	{
		if (HelpInfo.csvBase.arrayTables == null)
		{
			HelpInfo.Init();
		}
		foreach (Hashtable hashtable in HelpInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (HelpInfo.csvBase.arrayTables == null)
			{
				HelpInfo.Init();
			}
			return (HelpInfo.csvBase != null && HelpInfo.csvBase.arrayTables != null) ? HelpInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Same lazy-load pattern over "Csv/ItemInfo", plus the splitting of each item's idString.
/// </summary>
public static class ItemInfo
{
	private static CsvBase csvBase;

	static ItemInfo()
	{
		ItemInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		ItemInfo.csvBase.Load("Csv/ItemInfo");
	}

	public static Hashtable GetInfo(int index)
	{
		if (ItemInfo.csvBase.arrayTables == null)
		{
			ItemInfo.Init();
		}
		foreach (Hashtable hashtable in ItemInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (ItemInfo.csvBase.arrayTables == null)
			{
				ItemInfo.Init();
			}
			return (ItemInfo.csvBase != null && ItemInfo.csvBase.arrayTables != null) ? ItemInfo.csvBase.arrayTables.Count : 0;
		}
	}

	/// <summary>
	/// Splits the row's idString column on '-': "12-15-20" gives "12", "15" and "20". An empty
	/// idString falls back to the index, so item 7 gives just "7". Returns null when no row has
	/// that id. Adjacent dashes produce empty entries, because Split keeps them.
	/// </summary>
	public static ArrayList GetItemIdString(int index)
	{
		Hashtable info = ItemInfo.GetInfo(index);
		if (info == null)
		{
			return null;
		}
		string idString = info["idString"] as string;
		if (idString.Length == 0)
		{
			idString = index.ToString();
		}
		string[] ids = idString.Split(new char[]
		{
			'-'
		});
		ArrayList arrayList = new ArrayList();
		foreach (string id in ids)
		{
			arrayList.Add(id);
		}
		return arrayList;
	}
}
/// <summary>
/// Same lazy-load and id lookup pattern, over "Csv/ItemShopList".
/// </summary>
public static class ItemShopListInfo
{
	private static CsvBase csvBase;

	static ItemShopListInfo()
	{
		ItemShopListInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		ItemShopListInfo.csvBase.Load("Csv/ItemShopList");
	}

	public static Hashtable GetInfo(int index)
	{
		if (ItemShopListInfo.csvBase.arrayTables == null)
		{
			ItemShopListInfo.Init();
		}
		foreach (Hashtable hashtable in ItemShopListInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (ItemShopListInfo.csvBase.arrayTables == null)
			{
				ItemShopListInfo.Init();
			}
			return (ItemShopListInfo.csvBase != null && ItemShopListInfo.csvBase.arrayTables != null) ? ItemShopListInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Same lazy-load and id lookup pattern, over "Csv/MessageInfo".
/// </summary>
public static class MessageInfo
{
	private static CsvBase csvBase;

	static MessageInfo()
	{
		MessageInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		MessageInfo.csvBase.Load("Csv/MessageInfo");
	}

	public static Hashtable GetMessageInfo(int index)
	{
		if (MessageInfo.csvBase.arrayTables == null)
		{
			MessageInfo.Init();
		}
		foreach (Hashtable hashtable in MessageInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (MessageInfo.csvBase.arrayTables == null)
			{
				MessageInfo.Init();
			}
			return (MessageInfo.csvBase != null && MessageInfo.csvBase.arrayTables != null) ? MessageInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Same lazy-load and id lookup pattern, over "Csv/SetupInfo".
/// </summary>
public static class SetupInfo
{
	private static CsvBase csvBase;

	static SetupInfo()
	{
		SetupInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		SetupInfo.csvBase.Load("Csv/SetupInfo");
	}

	public static Hashtable GetInfo(int index)
	{
		if (SetupInfo.csvBase.arrayTables == null)
		{
			SetupInfo.Init();
		}
		foreach (Hashtable hashtable in SetupInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	public static int Count
	{
		get
		{
			if (SetupInfo.csvBase.arrayTables == null)
			{
				SetupInfo.Init();
			}
			return (SetupInfo.csvBase != null && SetupInfo.csvBase.arrayTables != null) ? SetupInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Wraps "Csv/SlotInfo"; rows can be looked up by id or collected by group.
/// </summary>
public static class SlotInfo
{
	private static CsvBase csvBase;

	static SlotInfo()
	{
		SlotInfo.csvBase = new CsvBase();
	}

	private static void Init()
	{
		SlotInfo.csvBase.Load("Csv/SlotInfo");
	}

	public static Hashtable GetHelpInfo(int index)
	{
		if (SlotInfo.csvBase.arrayTables == null)
		{
			SlotInfo.Init();
		}
		foreach (Hashtable hashtable in SlotInfo.csvBase.arrayTables)
		{
			string idText = hashtable["id"] as string;
			if (int.Parse(idText) == index)
			{
				return hashtable;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns every row whose group column equals group, in file order, as a new list. The list is
	/// empty both when nothing matches and when the table is still missing; the missing case is
	/// also logged.
	/// </summary>
	public static ArrayList GetHelpInfoFromGroup(int group)
	{
		if (SlotInfo.csvBase.arrayTables == null)
		{
			SlotInfo.Init();
		}
		// Checked again after Init, so a table still null after loading yields an empty list
		// instead of a failing foreach.
		if (SlotInfo.csvBase.arrayTables == null)
		{
			UnityEngine.Debug.Log("GetHelpInfoFromGroup:arrayTable is empty.");
			return new ArrayList();
		}
		ArrayList arrayList = new ArrayList();
		foreach (Hashtable hashtable in SlotInfo.csvBase.arrayTables)
		{
			string groupText = hashtable["group"] as string;
			if (int.Parse(groupText) == group)
			{
				arrayList.Add(hashtable);
			}
		}
		return arrayList;
	}

	public static int Count
	{
		get
		{
			if (SlotInfo.csvBase.arrayTables == null)
			{
				SlotInfo.Init();
			}
			return (SlotInfo.csvBase != null && SlotInfo.csvBase.arrayTables != null) ? SlotInfo.csvBase.arrayTables.Count : 0;
		}
	}
}
/// <summary>
/// Start and Update are empty in this class and in both subclasses, so attaching any of them to a
/// GameObject adds no per-frame behaviour.
/// </summary>
public class DependentBase : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
public class Dependent_Android : DependentBase
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
public class Dependent_iOS : DependentBase
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
/// <summary>
/// Two rectangles set the layout: rectMain places the board, and rectButton gives each button's
/// size and its offset inside the board. Buttons sit in one row or one column, depending on
/// flgHorizontal, and each is shifted by its position in arrayButtons.
/// </summary>
public class ConfirmMenu : CommonBase
{
	/// <summary>
	/// Added to every button's y and to the bounding height. It is read only in AddButton, so
	/// changing it afterwards does not move buttons already added.
	/// </summary>
	public float offsetPosForHeight;

	/// <summary>
	/// Added to every button's x. Like offsetPosForHeight, it is read only when a button is added.
	/// </summary>
	public float offsetPosForWidth;

	public Vector2 offsetPosForText = new Vector2(0f, 0f);

	/// <summary>
	/// Copied onto every button on each Disp, so toggling it takes effect on the next draw.
	/// </summary>
	public bool disabled;

	private Sprite sprMainBoard;

	/// <summary>
	/// Null until the first addButtonImage and again after clearAdditionalButtonImage; Disp skips
	/// the list while it is null.
	/// </summary>
	private ArrayList additionalButtonImageList;

	private ArrayList additionalImageList;

	private string strResNameMainBoard;

	private bool flgHorizontal;

	private GUIStyle styleText;

	private Rect rectMain = new Rect(0f, 0f, 0f, 0f);

	private Rect rectButton = new Rect(0f, 0f, 0f, 0f);

	/// <summary>
	/// Insertion order sets the layout slot, and it is also the position that SetButtonRect and
	/// addButtonImage index by.
	/// </summary>
	private ArrayList arrayButtons = new ArrayList();

	private float valBoundingBoxW;

	/// <summary>
	/// Starts as the larger of the two rect heights, but the first AddButton replaces it with its
	/// own formula.
	/// </summary>
	private float valBoundingBoxH;

	/// <summary>
	/// Rebuilt on every DispButtons call, so it describes only the most recent Disp.
	/// </summary>
	private bool flgPushedButton;

	private bool isCloseInOutSideOfArea;

	protected TimeForRevival timeForRevival;

	/// <summary>
	/// Each bounding dimension takes the larger of the two rects: rectM of 300x200 with rectB of
	/// 100x250 gives 300 wide and 250 high. Without a style, the message text is white and centred,
	/// using Global.fontForMessage when it is set and size 12 otherwise.
	/// </summary>
	public ConfirmMenu(string resName, Rect rectM, Rect rectB, bool horizontal, string textMsg = null, GUIStyle textStyle = null)
	{
		this.strResNameMainBoard = resName;
		this.rectMain = rectM;
		this.rectButton = rectB;
		this.flgHorizontal = horizontal;
		base.text = textMsg;
		this.valBoundingBoxW = ((rectM.width <= rectB.width) ? rectB.width : rectM.width);
		this.valBoundingBoxH = ((rectM.height <= rectB.height) ? rectB.height : rectM.height);
		if (textStyle == null)
		{
			this.styleText = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(1f, 1f, 1f, 1f);
			this.styleText.normal = styleState;
			this.styleText.alignment = TextAnchor.MiddleCenter;
			if (Global.fontForMessage != null)
			{
				this.styleText.font = Global.fontForMessage;
			}
			else
			{
				this.styleText.fontSize = 12;
			}
		}
		else
		{
			this.styleText = textStyle;
		}
	}

	public void test(int index)
	{
		UnityEngine.Debug.Log("!!" + index);
	}

	/// <summary>
	/// The index argument becomes customButton.index only. Placement uses how many buttons were
	/// added before, and so do SetButtonRect and addButtonImage. pushedCallBackFunc and the scale
	/// values are read at this moment, so later changes to them on the menu do not reach this
	/// button.
	/// </summary>
	public void AddButton(int index, string normalRes, string highlightRes, string selectRes, string disableRes, Vector2 ofsPos, string textMsg = null, GUIStyle textStyle = null)
	{
		Rect rect = new Rect(0f, 0f, 0f, 0f);
		CustomButton customButton = new CustomButton(rect);
		customButton.LoadRes(normalRes, highlightRes, selectRes, disableRes);
		customButton.index = index;
		customButton.pushedCallBackFunc = this.pushedCallBackFunc;
		customButton.text = textMsg;
		customButton.animeFinenessForAlpha = 5f;
		customButton.alphaColor = 0f;
		// Disp and ResetAnimeForAlpha run while alphaColor is 0, and only afterwards is alpha set
		// to 1; keep this order when changing the button setup.
		customButton.Disp();
		customButton.ResetAnimeForAlpha();
		customButton.alphaColor = 1f;
		customButton.scaleWidth = this.scaleWidth;
		customButton.scaleHeight = this.scaleHeight;
		customButton.scaleWidthForText = this.scaleWidthForText;
		customButton.scaleHeightForText = this.scaleHeightForText;
		// Zeroed so that the comparison below always takes the new height, replacing the
		// constructor's value.
		this.valBoundingBoxH = 0f;
		if (textStyle == null)
		{
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(1f, 1f, 1f, 1f);
			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;
			if (Global.fontForSelect != null)
			{
				style.font = Global.fontForSelect;
			}
			else
			{
				style.fontSize = 12;
			}
			customButton.textStyle = style;
		}
		else
		{
			customButton.textStyle = textStyle;
		}
		float buttonIndex = this.arrayButtons.Count;
		if (this.flgHorizontal)
		{
			// Horizontal layout places buttons side by side by index: with rectButton.width 80,
			// the third button (buttonIndex 2) starts 160 right of the first.
			rect = new Rect(this.rectMain.x + this.rectButton.x + this.rectButton.width * buttonIndex + this.offsetPosForWidth + ofsPos.x, this.rectMain.y + this.rectButton.y + this.offsetPosForHeight + ofsPos.y, this.rectButton.width, this.rectButton.height);
		}
		else
		{
			rect = new Rect(this.rectMain.x + this.rectButton.x + this.offsetPosForWidth + ofsPos.x, this.rectMain.y + this.rectButton.y + this.rectButton.height * buttonIndex + this.offsetPosForHeight + ofsPos.y, this.rectButton.width, this.rectButton.height);
		}
		customButton.rect = rect;
		this.arrayButtons.Add(customButton);
		// Counts one full button height per button, whatever the layout direction. For example,
		// rectMain.height 200, rectButton.height 60, three buttons and offsetPosForHeight 10 give
		// 200 + 180 + 10 = 390.
		float boundingHeight = this.rectMain.height + this.rectButton.height * this.arrayButtons.Count + this.offsetPosForHeight;
		if (this.valBoundingBoxH < boundingHeight)
		{
			this.valBoundingBoxH = boundingHeight;
		}
	}

	/// <summary>
	/// Indexes by insertion order; an index outside arrayButtons makes the ArrayList throw. Images
	/// already attached with addButtonImage keep their old place, because their rect was computed
	/// from the button's rect at the time they were added.
	/// </summary>
	public void SetButtonRect(int index, Rect buttonRect)
	{
		CustomButton customButton = (CustomButton)this.arrayButtons[index];
		customButton.rect = buttonRect;
	}

	public void clearAdditionalButtonImage()
	{
		this.additionalButtonImageList = null;
	}

	/// <summary>
	/// orgImageRect x and y are offsets from the button's current rect: a button at (40, 300) with
	/// an image offset of (10, 5) puts the image at (50, 305).
	/// </summary>
	public void addButtonImage(int index, string imagePath, Rect orgImageRect)
	{
		if (this.additionalButtonImageList == null)
		{
			this.additionalButtonImageList = new ArrayList();
		}
		CustomButton customButton = (CustomButton)this.arrayButtons[index];
		Rect rect = new Rect(customButton.rect.x + orgImageRect.x, customButton.rect.y + orgImageRect.y, orgImageRect.width, orgImageRect.height);
		Sprite sprite = new Sprite(imagePath);
		sprite.scaleMode = ScaleMode.StretchToFill;
		sprite.scaleWidth = this.scaleWidth;
		sprite.scaleHeight = this.scaleHeight;
		sprite.rect = rect;
		sprite.animeFinenessForAlpha = 5f;
		sprite.alphaColor = 0f;
		sprite.ResetAnimeForAlpha();
		sprite.alphaColor = 1f;
		this.additionalButtonImageList.Add(sprite);
	}

	public void clearAdditionalImage()
	{
		this.additionalImageList = null;
	}

	public void setTimeForRevival(TimeForRevival orgTimeForRevival)
	{
		this.timeForRevival = orgTimeForRevival;
	}

	/// <summary>
	/// The rect is used as given, not relative to any button. The sprite is returned so the caller
	/// can keep adjusting it after adding it.
	/// </summary>
	public Sprite addImage(string imagePath, Rect orgImageRect)
	{
		if (this.additionalImageList == null)
		{
			this.additionalImageList = new ArrayList();
		}
		Rect rect = new Rect(orgImageRect.x, orgImageRect.y, orgImageRect.width, orgImageRect.height);
		Sprite sprite = new Sprite(imagePath);
		sprite.scaleMode = ScaleMode.StretchToFill;
		sprite.scaleWidth = this.scaleWidth;
		sprite.scaleHeight = this.scaleHeight;
		sprite.rect = rect;
		sprite.animeFinenessForAlpha = 5f;
		sprite.alphaColor = 0f;
		sprite.ResetAnimeForAlpha();
		sprite.alphaColor = 1f;
		this.additionalImageList.Add(sprite);
		return sprite;
	}

	/// <summary>
	/// Draws the board, the buttons, the per-button images, the other images and then the revival
	/// timer, in that order. Each gets the menu's current offsetPosX, offsetPosY and MENU depth, so
	/// the whole menu moves together.
	/// </summary>
	public void Disp()
	{
		this.DispMainBoard();
		this.DispButtons();
		if (this.additionalButtonImageList != null)
		{
			foreach (Sprite sprite in this.additionalButtonImageList)
			{
				sprite.offsetPosX = this.offsetPosX;
				sprite.offsetPosY = this.offsetPosY;
				sprite.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				sprite.Disp();
			}
		}
		if (this.additionalImageList != null)
		{
			foreach (Sprite sprite2 in this.additionalImageList)
			{
				sprite2.offsetPosX = this.offsetPosX;
				sprite2.offsetPosY = this.offsetPosY;
				sprite2.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				sprite2.Disp();
			}
		}
		this.DispTimeForRevival();
	}

	/// <summary>
	/// The board sprite is built on the first Disp from the scale, rect, style and
	/// textOffsetPosition current at that moment. Later calls refresh only depth, offset and text,
	/// so changing the other settings afterwards has no effect. No board is drawn when resName was
	/// null.
	/// </summary>
	private void DispMainBoard()
	{
		if (this.strResNameMainBoard != null)
		{
			if (this.sprMainBoard == null)
			{
				this.sprMainBoard = new Sprite(this.strResNameMainBoard);
				this.sprMainBoard.scaleMode = ScaleMode.StretchToFill;
				this.sprMainBoard.scaleWidth = this.scaleWidth;
				this.sprMainBoard.scaleHeight = this.scaleHeight;
				this.sprMainBoard.scaleWidthForText = this.scaleWidthForText;
				this.sprMainBoard.scaleHeightForText = this.scaleHeightForText;
				this.sprMainBoard.rect = this.rectMain;
				this.sprMainBoard.text = base.text;
				this.sprMainBoard.textStyle = this.styleText;
				this.sprMainBoard.scaleMode = ScaleMode.StretchToFill;
				this.sprMainBoard.textOffsetPosition = this.textOffsetPosition;
				this.sprMainBoard.animeFinenessForAlpha = 5f;
				this.sprMainBoard.alphaColor = 0f;
				this.sprMainBoard.ResetAnimeForAlpha();
				this.sprMainBoard.alphaColor = 1f;
			}
			if (this.sprMainBoard != null)
			{
				this.sprMainBoard.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				this.sprMainBoard.offsetPosX = this.offsetPosX;
				this.sprMainBoard.offsetPosY = this.offsetPosY;
				this.sprMainBoard.text = base.text;
				this.sprMainBoard.Disp();
			}
		}
	}

	/// <summary>
	/// delegateFirstPushedFunc, selectLocked and disabled are copied again on every call, unlike
	/// pushedCallBackFunc, which was fixed when the button was added.
	/// </summary>
	private void DispButtons()
	{
		this.flgPushedButton = false;
		foreach (CustomButton sprite in this.arrayButtons)
		{
			sprite.offsetPosX = this.offsetPosX;
			sprite.offsetPosY = this.offsetPosY;
			sprite.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
			sprite.delegateFirstPushedFunc = this.delegateFirstPushedFunc;
			sprite.selectLocked = base.selectLocked;
			sprite.disabled = this.disabled;
			sprite.Disp();
			// Any pushed button sets the flag; the flag does not record which button it was.
			if (sprite.IsPush())
			{
				this.flgPushedButton = true;
			}
		}
	}

	/// <summary>
	/// Returns false whenever there is no board sprite, including before the first Disp.
	/// </summary>
	public bool IsAnime()
	{
		return this.sprMainBoard != null && this.sprMainBoard.IsAnimeForAlpha();
	}

	/// <summary>
	/// Takes the current revival time from LifeManager on every draw, so the displayed time follows
	/// it without the caller updating the timer.
	/// </summary>
	private void DispTimeForRevival()
	{
		if (this.timeForRevival != null)
		{
			this.timeForRevival.SetTime((long)LifeManager.GetCurrentRevivalTime());
			this.timeForRevival.offsetPosX = this.offsetPosX;
			this.timeForRevival.offsetPosY = this.offsetPosY;
			this.timeForRevival.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
			this.timeForRevival.Disp();
		}
	}

	public float boundingBoxWidth
	{
		get
		{
			return this.valBoundingBoxW;
		}
	}

	public float boundingBoxHeight
	{
		get
		{
			return this.valBoundingBoxH;
		}
	}

	public bool pushedForButton
	{
		get
		{
			return this.flgPushedButton;
		}
	}
}
/// <summary>
/// Declares its own private copies of the layout fields, and its own methods with the base names
/// but without override, so they hide the base ones. A call through a ConfirmMenu-typed reference
/// runs the base method against the base fields; a call through this type uses only these copies.
/// </summary>
public class ConfirmMenuBuyLife : ConfirmMenu
{
	private Sprite sprMainBoard;

	private ArrayList additionalButtonImageList;

	private ArrayList additionalImageList;

	private string strResNameMainBoard;

	private bool flgHorizontal;

	private GUIStyle styleText;

	private Rect rectMain = new Rect(0f, 0f, 0f, 0f);

	private Rect rectButton = new Rect(0f, 0f, 0f, 0f);

	private ArrayList arrayButtons = new ArrayList();

	private float valBoundingBoxW;

	private float valBoundingBoxH;

	private bool flgPushedButton;

	protected TimeForRevival timeForRevival;

	/// <summary>
	/// Runs after the base constructor, which has already filled the base copies. It repeats that
	/// work on this class's fields so the hiding methods below see the same layout values.
	/// </summary>
	public ConfirmMenuBuyLife(string resName, Rect rectM, Rect rectB, bool horizontal, string textMsg = null, GUIStyle textStyle = null) : base(resName, rectM, rectB, horizontal, textMsg, textStyle)
	{
		this.strResNameMainBoard = resName;
		this.rectMain = rectM;
		this.rectButton = rectB;
		this.flgHorizontal = horizontal;
		base.text = textMsg;
		this.valBoundingBoxW = ((rectM.width <= rectB.width) ? rectB.width : rectM.width);
		this.valBoundingBoxH = ((rectM.height <= rectB.height) ? rectB.height : rectM.height);
		if (textStyle == null)
		{
			this.styleText = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(1f, 1f, 1f, 1f);
			this.styleText.normal = styleState;
			this.styleText.alignment = TextAnchor.MiddleCenter;
			if (Global.fontForMessage != null)
			{
				this.styleText.font = Global.fontForMessage;
			}
			else
			{
				this.styleText.fontSize = 12;
			}
		}
		else
		{
			this.styleText = textStyle;
		}
	}

	public void test(int index)
	{
		UnityEngine.Debug.Log("!!" + index);
	}

	/// <summary>
	/// Adds to this class's arrayButtons only. Buttons added here are drawn by this class's Disp,
	/// not by a Disp call made through a ConfirmMenu-typed reference.
	/// </summary>
	public void AddButton(int index, string normalRes, string highlightRes, string selectRes, string disableRes, Vector2 ofsPos, string textMsg = null, GUIStyle textStyle = null)
	{
		Rect rect = new Rect(0f, 0f, 0f, 0f);
		CustomButton customButton = new CustomButton(rect);
		customButton.LoadRes(normalRes, highlightRes, selectRes, disableRes);
		customButton.index = index;
		customButton.pushedCallBackFunc = base.pushedCallBackFunc;
		customButton.text = textMsg;
		customButton.animeFinenessForAlpha = 5f;
		customButton.alphaColor = 0f;
		customButton.Disp();
		customButton.ResetAnimeForAlpha();
		customButton.alphaColor = 1f;
		customButton.scaleWidth = this.scaleWidth;
		customButton.scaleHeight = this.scaleHeight;
		customButton.scaleWidthForText = this.scaleWidthForText;
		customButton.scaleHeightForText = this.scaleHeightForText;
		this.valBoundingBoxH = 0f;
		if (textStyle == null)
		{
			GUIStyle style = new GUIStyle();
			GUIStyleState styleState = new GUIStyleState();
			styleState.textColor = new Color(1f, 1f, 1f, 1f);
			style.normal = styleState;
			style.alignment = TextAnchor.MiddleCenter;
			if (Global.fontForSelect != null)
			{
				style.font = Global.fontForSelect;
			}
			else
			{
				style.fontSize = 12;
			}
			customButton.textStyle = style;
		}
		else
		{
			customButton.textStyle = textStyle;
		}
		float buttonIndex = this.arrayButtons.Count;
		if (this.flgHorizontal)
		{
			rect = new Rect(this.rectMain.x + this.rectButton.x + this.rectButton.width * buttonIndex + this.offsetPosForWidth + ofsPos.x, this.rectMain.y + this.rectButton.y + this.offsetPosForHeight + ofsPos.y, this.rectButton.width, this.rectButton.height);
		}
		else
		{
			// Vertical layout stacks buttons down by row: with rectButton.height 60, the third
			// button (buttonIndex 2) sits 120 below the first.
			rect = new Rect(this.rectMain.x + this.rectButton.x + this.offsetPosForWidth + ofsPos.x, this.rectMain.y + this.rectButton.y + this.rectButton.height * buttonIndex + this.offsetPosForHeight + ofsPos.y, this.rectButton.width, this.rectButton.height);
		}
		customButton.rect = rect;
		this.arrayButtons.Add(customButton);
		float boundingHeight = this.rectMain.height + this.rectButton.height * this.arrayButtons.Count + this.offsetPosForHeight;
		if (this.valBoundingBoxH < boundingHeight)
		{
			this.valBoundingBoxH = boundingHeight;
		}
	}

	/// <summary>
	/// Sets this class's own timeForRevival field, which the base Disp does not read.
	/// </summary>
	public void setTimeForRevival(TimeForRevival orgTimeForRevival)
	{
		this.timeForRevival = orgTimeForRevival;
	}

	public void SetButtonRect(int index, Rect buttonRect)
	{
		CustomButton customButton = (CustomButton)this.arrayButtons[index];
		customButton.rect = buttonRect;
	}

	public void clearAdditionalButtonImage()
	{
		this.additionalButtonImageList = null;
	}

	public void addButtonImage(int index, string imagePath, Rect orgImageRect)
	{
		if (this.additionalButtonImageList == null)
		{
			this.additionalButtonImageList = new ArrayList();
		}
		CustomButton customButton = (CustomButton)this.arrayButtons[index];
		Rect rect = new Rect(customButton.rect.x + orgImageRect.x, customButton.rect.y + orgImageRect.y, orgImageRect.width, orgImageRect.height);
		Sprite sprite = new Sprite(imagePath);
		sprite.scaleMode = ScaleMode.StretchToFill;
		sprite.scaleWidth = this.scaleWidth;
		sprite.scaleHeight = this.scaleHeight;
		sprite.rect = rect;
		sprite.animeFinenessForAlpha = 5f;
		sprite.alphaColor = 0f;
		sprite.ResetAnimeForAlpha();
		sprite.alphaColor = 1f;
		this.additionalButtonImageList.Add(sprite);
	}

	public void clearAdditionalImage()
	{
		this.additionalImageList = null;
	}

	/// <summary>
	/// Returns nothing and leaves alphaColor and the alpha animation untouched, unlike the base
	/// addImage.
	/// </summary>
	public void addImage(string imagePath, Rect orgImageRect)
	{
		if (this.additionalImageList == null)
		{
			this.additionalImageList = new ArrayList();
		}
		Rect rect = new Rect(orgImageRect.x, orgImageRect.y, orgImageRect.width, orgImageRect.height);
		Sprite sprite = new Sprite(imagePath);
		sprite.scaleMode = ScaleMode.StretchToFill;
		sprite.scaleWidth = this.scaleWidth;
		sprite.scaleHeight = this.scaleHeight;
		sprite.rect = rect;
		sprite.animeFinenessForAlpha = 5f;
		this.additionalImageList.Add(sprite);
	}

	public void Disp()
	{
		this.DispMainBoard();
		this.DispButtons();
		if (this.additionalButtonImageList != null)
		{
			foreach (Sprite sprite in this.additionalButtonImageList)
			{
				sprite.offsetPosX = this.offsetPosX;
				sprite.offsetPosY = this.offsetPosY;
				sprite.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				sprite.Disp();
			}
		}
		if (this.additionalImageList != null)
		{
			foreach (Sprite sprite2 in this.additionalImageList)
			{
				sprite2.offsetPosX = this.offsetPosX;
				sprite2.offsetPosY = this.offsetPosY;
				sprite2.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				sprite2.Disp();
			}
		}
		this.DispTimeForRevival();
	}

	/// <summary>
	/// Builds the board like the base version, except that it does not set animeFinenessForAlpha or
	/// reset the alpha animation.
	/// </summary>
	private void DispMainBoard()
	{
		if (this.strResNameMainBoard != null)
		{
			if (this.sprMainBoard == null)
			{
				this.sprMainBoard = new Sprite(this.strResNameMainBoard);
				this.sprMainBoard.scaleMode = ScaleMode.StretchToFill;
				this.sprMainBoard.scaleWidth = this.scaleWidth;
				this.sprMainBoard.scaleHeight = this.scaleHeight;
				this.sprMainBoard.scaleWidthForText = this.scaleWidthForText;
				this.sprMainBoard.scaleHeightForText = this.scaleHeightForText;
				this.sprMainBoard.rect = this.rectMain;
				this.sprMainBoard.text = base.text;
				this.sprMainBoard.textStyle = this.styleText;
				this.sprMainBoard.scaleMode = ScaleMode.StretchToFill;
				this.sprMainBoard.textOffsetPosition = this.textOffsetPosition;
			}
			if (this.sprMainBoard != null)
			{
				this.sprMainBoard.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
				this.sprMainBoard.offsetPosX = this.offsetPosX;
				this.sprMainBoard.offsetPosY = this.offsetPosY;
				this.sprMainBoard.text = base.text;
				this.sprMainBoard.Disp();
			}
		}
	}

	/// <summary>
	/// Updates the time and draws, but does not copy the menu's offset or depth to the timer, so
	/// the timer keeps the position and depth it was given.
	/// </summary>
	private void DispTimeForRevival()
	{
		if (this.timeForRevival != null)
		{
			this.timeForRevival.SetTime((long)LifeManager.GetCurrentRevivalTime());
			this.timeForRevival.Disp();
		}
	}

	/// <summary>
	/// disabled here is the base class's public field, which this class does not redeclare, so
	/// setting it through either type affects these buttons.
	/// </summary>
	private void DispButtons()
	{
		this.flgPushedButton = false;
		foreach (CustomButton sprite in this.arrayButtons)
		{
			sprite.offsetPosX = this.offsetPosX;
			sprite.offsetPosY = this.offsetPosY;
			sprite.depth = (long)GL_DEPTH_LAYER_TYPE.MENU;
			sprite.delegateFirstPushedFunc = base.delegateFirstPushedFunc;
			sprite.selectLocked = base.selectLocked;
			sprite.disabled = this.disabled;
			sprite.Disp();
			if (sprite.IsPush())
			{
				this.flgPushedButton = true;
			}
		}
	}

	public bool IsAnime()
	{
		return this.sprMainBoard != null && this.sprMainBoard.IsAnimeForAlpha();
	}

	/// <summary>
	/// Returns this class's own copy, set in its constructor and never changed afterwards.
	/// </summary>
	public float boundingBoxWidth
	{
		get
		{
			return this.valBoundingBoxW;
		}
	}

	public float boundingBoxHeight
	{
		get
		{
			return this.valBoundingBoxH;
		}
	}

	public bool pushedForButton
	{
		get
		{
			return this.flgPushedButton;
		}
	}
}
