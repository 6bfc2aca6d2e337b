/*
 * Persists game progress in Unity PlayerPrefs as JSON, with every value held as a string. Each
 * save category maps through Global.GetSaveDataTypeName to one PlayerPrefs key. That key's value
 * is a JSON object mapping index strings to small field tables. GetData and SetData convert
 * between string and dictionary, and LoadData and SaveData read or replace one index inside a
 * category. Each typed accessor loads a table, edits or parses a field, and writes the whole
 * category back. Per-stage records use the index stage + stageGroup * STAGE_GROUP_STEP, while
 * singletons use fixed small indices, and most getters return a fixed default such as -1, 0 or
 * true when nothing is stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds no fields: every call reads from and writes through PlayerPrefs, so nothing is cached
/// between calls and a change is visible to the next call at once.
/// </summary>
public static class SaveManager
{
	/// <summary>
	/// Removes every PlayerPrefs key, including any key not written through this class.
	/// </summary>
	public static void AllClear()  {
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Deletes one category key, and with it every index stored inside that category.
	/// </summary>
	public static void ClearData(string key) {
		PlayerPrefs.DeleteKey(key);
    }
	
	/// <summary>
	/// Replaces the stored string with the serialized table; nothing is merged with the previous
	/// contents. SetString keeps the change in memory, and Unity writes it to disk on
	/// PlayerPrefs.Save or on quit.
	/// </summary>
	public static void SetData(string key, Dictionary<string, object> table) {
		//プリファレンスにdata.ToJsonを登録
		PlayerPrefs.SetString(key, MiniJSON.Json.Serialize(table));
    }
		
	/// <summary>
	/// Returns null when the key was never written, because GetString then yields an empty string,
	/// and when the JSON does not decode to an object.
	/// </summary>
	public static Dictionary<string, object> GetData(string key) {
    
        //プリファレンスからvalueを取得
		string value = PlayerPrefs.GetString(key);
        
        //中身が無いならnullを返す
        if(value == null || value.Length == 0) {
          return null;
        }
        		
        // MiniJSON turns JSON objects into Dictionary<string, object>, so nested index tables come
        // back as dictionaries and the string fields stay strings; the as cast gives null for any
        // other top-level shape.
        return MiniJSON.Json.Deserialize(value) as Dictionary<string, object>;
    }
    
    /// <summary>
    /// Drops every index of the category at once, for example all per-stage records of one kind.
    /// </summary>
    public static void EraseData(GL_SAVEDATA_TYPE type) {
      string typeName = Global.GetSaveDataTypeName(type);
      ClearData(typeName);
    }
    	
    /// <summary>
    /// Read-modify-write: loads the entire category, replaces only the entry for index, and writes
    /// all of it back, so other indices survive. The table passed in becomes the whole entry;
    /// fields of the old entry are not merged, which is why the typed setters load the old table
    /// first when they want to keep its other keys.
    /// </summary>
    public static void SaveData(GL_SAVEDATA_TYPE type, int index, Dictionary<string, object> table) {
      string typeName = Global.GetSaveDataTypeName(type);
      Dictionary<string, object> dataList = GetData(typeName);
      if(dataList == null) {
        dataList = new Dictionary<string, object>();
      }
      // The index becomes a string key, so index 5 and the JSON key "5" are the same entry.
      dataList[index.ToString()] = table;
      SetData(typeName, dataList);
    }
    
    /// <summary>
    /// Returns the table stored at one index, or null when the category or that index is absent.
    /// </summary>
    public static Dictionary<string, object> LoadData(GL_SAVEDATA_TYPE type, int index) {
      string typeName = Global.GetSaveDataTypeName(type);
      Dictionary<string, object> dataList = GetData(typeName);
      if(dataList == null) {
        return null;
      }
      // A missing index makes the dictionary indexer throw KeyNotFoundException, which becomes
      // null here; an entry that is not a dictionary also yields null through the as cast.
      try {
        return dataList[index.ToString()] as Dictionary<string, object>;
      } catch {
        return null;
      }
    }

    /// <summary>
    /// Registers the card images of one stage slot while keeping its "new" marker: a first
    /// registration gets "1", and a later one copies the value already stored, so a marker cleared
    /// by ResetNewCardForCardSelect stays "0".
    /// </summary>
    public static void SetCardForCardSelect(int stage, int stageGroup, string resName, string resNameEx) {
      // Per-stage slot index used throughout this class: stage 4 of group 2 becomes 4 + 2 *
      // STAGE_GROUP_STEP. Distinct (stage, group) pairs get distinct slots only while 0 <= stage <
      // STAGE_GROUP_STEP.
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
      int newCount = 1;


      // Reads the same slot a second time through GetCardForCardSelect only to fetch the "new"
      // string, which int.Parse requires to be numeric.
      Hashtable data = GetCardForCardSelect(stage, stageGroup);
      if(data != null) {
        string newCountStr = data["new"] as string;
        newCount = int.Parse(newCountStr);
      }

      // Reusing the loaded table keeps any other keys already stored in the slot.
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["resName"] = resName;
      table["resNameEx"] = resNameEx;
      table["new"] = newCount.ToString();
      
      
      SaveData(GL_SAVEDATA_TYPE.CARD, index, table);
      Debug.Log("SetCardForCardSelect - " + stage + " / " + stageGroup + " resName:" + resName + " resNameEx:" + resNameEx);
    }

    /// <summary>
    /// True only when a card is registered for the slot and its stored resName equals resName;
    /// resNameEx is not compared.
    /// </summary>
    public static bool IsRegistCardForCardSelect(int stage, int stageGroup, string resName) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
      
      if(table == null) {
        return false;
      }
      
      // String.CompareTo(object) is culture-sensitive and treats a null stored name as smaller,
      // giving non-zero and so false; a slot without a "resName" key throws KeyNotFoundException
      // instead.
      if(resName.CompareTo(table["resName"]) == 0) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// Only checks that the slot has a table at all, whatever its fields hold.
    /// </summary>
    public static bool IsRegistCardForCardSelect(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
      
      if(table == null) {
        return false;
      }
      
      return true;
    }
    
    /// <summary>
    /// Sets the slot's "new" marker to "0" and keeps the image names. Requires a registered slot:
    /// for an empty one LoadData returns null and the indexer call below throws
    /// NullReferenceException.
    /// </summary>
    public static void ResetNewCardForCardSelect(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Debug.Log("ResetNewCardForCardSelect - stage : " + index + "(" + stageGroup + ")");
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
      table["new"] = "0";
      SaveData(GL_SAVEDATA_TYPE.CARD, index, table);
    }
    
    /// <summary>
    /// Copies the three card fields into a fresh Hashtable, so edits to the result do not reach
    /// storage unless something saves them. Returns null for an unregistered slot; a registered
    /// slot missing one of the three keys makes the indexer throw.
    /// </summary>
    public static Hashtable GetCardForCardSelect(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
      if(table == null) {
        return null;
      }

      string name = table["resName"] as string;
      string nameEx = table["resNameEx"] as string;
      string newStr = table["new"] as string;
      Hashtable data = new Hashtable();
      data["resName"] = name;
      data["resNameEx"] = nameEx;
      data["new"] = newStr;

      return data;
    }

    /// <summary>
    /// Scans stages 1 through Global.wallpaperMax of the group, stage 0 excluded, and reports
    /// whether at least one of those slots has a card.
    /// </summary>
    public static bool IsCardForCardSelect(int stageGroup) {
      int regCnt = 0;
      for(int stage = 1; stage <= Global.wallpaperMax; ++stage) {
        int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
        Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.CARD, index);
        if(table == null) {
          continue;
        }
        ++regCnt;
      }
      return (regCnt > 0) ? true : false;
    }

    /// <summary>
    /// Adds cnt to one item's stored count, creating the entry at "0" first. For example, a stored
    /// "2" with cnt 3 becomes "5". A negative cnt lowers the count with no floor at zero, unlike
    /// UseItem.
    /// </summary>
    public static void BuyItemBody(GL_ITEM_TYPE type, int cnt) {
      int index = (int)type;
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.ITEM, index);
      if(table == null) {
        //新規追加
        table = new Dictionary<string, object>();
        // GetItemList returns bare tables without their index, so this field is what identifies
        // each one there.
        table["type"] = index.ToString();
        table["cnt"] = "0";
      }

      string cntStr = table["cnt"] as string;
      int nowCnt = int.Parse(cntStr);
      nowCnt += cnt;
      
      table["cnt"] = nowCnt.ToString();
      
      SaveData(GL_SAVEDATA_TYPE.ITEM, (int)type, table);

      // GetItemCount reloads the slot just written, so the logged total is the saved value.
      Debug.Log("SaveManager - BuyItem [type:" + type + " cnt:" + cnt + "(" + GetItemCount(type) + ") ]");
    }
    
    /// <summary>
    /// Expands the item through ItemInfo.GetItemIdString into id strings and credits each id by
    /// cnt. When the list holds more than one id, the requested type itself is credited as well, so
    /// a list of three ids adds cnt to four counts. With exactly one id only that id is credited,
    /// and an empty list credits nothing.
    /// </summary>
    public static void BuyItem(GL_ITEM_TYPE type, int cnt=1) {
      ArrayList Id = ItemInfo.GetItemIdString((int)type);
      foreach(string idString in Id) {
        // Each id string must parse as an integer; the cast to GL_ITEM_TYPE does no range check.
        GL_ITEM_TYPE id = (GL_ITEM_TYPE)int.Parse(idString);
        BuyItemBody(id, cnt);
      }
      if(Id.Count > 1) {
        BuyItemBody(type, cnt);
      }
    }
    
    /// <summary>
    /// Subtracts cnt from the stored count and clamps at zero: a count of 1 used with cnt 3 gives
    /// -2, stored as "0". Returns false on every path, whether or not the item existed.
    /// </summary>
    public static bool UseItem(GL_ITEM_TYPE type, int cnt=1) {
      int index = (int)type;
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.ITEM, index);

      Debug.Log("SaveManager - UseItem [type:" + type + " cnt:" + cnt + " ]");
      // An item never bought leaves storage untouched.
      if(table == null) {
        return false;
      }

      string cntStr = table["cnt"] as string;
      int nowCnt = int.Parse(cntStr);
      nowCnt -= cnt;
      if(nowCnt <= 0) {
        table["cnt"] = "0";
      } else {
        table["cnt"] = nowCnt.ToString();
      }
      SaveData(GL_SAVEDATA_TYPE.ITEM, index, table);
      
      return false;
    }

    /// <summary>
    /// Collects the raw tables, each with string "type" and "cnt", for every item index from 0 to
    /// MAX - 1 that has ever been written, including ones whose count is now "0".
    /// </summary>
    public static ArrayList GetItemList() {
      ArrayList itemList = new ArrayList();
      for(int i = 0; i < (int)GL_ITEM_TYPE.MAX; ++i) {
        Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.ITEM, i);
        if(table == null) {
          continue;
        }
        itemList.Add(table);
      }
      return itemList;
    }

    /// <summary>
    /// Returns 0 for an item never stored or whose table has no count string.
    /// </summary>
    public static int GetItemCount(GL_ITEM_TYPE type) {
      int index = (int)type;
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.ITEM, index);
      if(table == null) {
        return 0;
      }
      string cnt = table["cnt"] as string;
      return (cnt == null) ? 0 : int.Parse(cnt);
    }

    /// <summary>
    /// Sums stored counts over all items whose ItemInfo consumableType matches the requested kind
    /// and reports whether the sum is positive. consumableType must be a string bool.Parse accepts,
    /// such as "true" or "False"; items without info are skipped. A type other than CONSUMABLE or
    /// NON_CONSUMABLE matches no item and yields false.
    /// </summary>
    public static bool IsItem(GL_ITEM_USE_TYPE type) {
      int cnt = 0;
      for(int i = 0; i < (int)GL_ITEM_TYPE.MAX; ++i) {
        Hashtable data = ItemInfo.GetInfo(i);
        if(data == null) {
          continue;
        }
        string isConsumeStr = data["consumableType"] as string;
        bool isConsume = bool.Parse(isConsumeStr);
        if(((type == GL_ITEM_USE_TYPE.CONSUMABLE) && isConsume)
        || ((type == GL_ITEM_USE_TYPE.NON_CONSUMABLE) && !isConsume)) {
          cnt += GetItemCount((GL_ITEM_TYPE)i);
        }
      }
      return (cnt > 0) ? true : false;
    }

    /// <summary>
    /// Records the settings of the puzzle being started as the single GAME_SETUP entry at index 0.
    /// Any previous setup is replaced entirely, so at most one setup is kept. Numbers are stored as
    /// their ToString strings.
    /// </summary>
    public static void SetupForMainGame(int stage, int stageGroup, int puzzleIndex, int level, int piecesW, int piecesH, string resName, string resNameEx, int placePrecision, int selfShining) {
      Dictionary<string, object> table = new Dictionary<string, object>();
      table.Add("stage", stage.ToString());
      table.Add("stageGroup", stageGroup.ToString());
      table.Add("puzzleIndex", puzzleIndex.ToString());
      table.Add("level", level.ToString());
      table.Add("piecesW", piecesW.ToString());
      table.Add("piecesH", piecesH.ToString());
      table.Add("resName", resName);
      table.Add("resNameEx", resNameEx);
      table.Add("placePrecision", placePrecision.ToString());
      table.Add("selfShining", selfShining.ToString());
      table.Add("version", Global.appVersion.ToString());  //アプリのシリアライズバージョン
      SaveData(GL_SAVEDATA_TYPE.GAME_SETUP, 0, table);
      Debug.Log("SetupForMainGame - Stage:" + stage + " StageGroup:" + stageGroup + " PuzzleIndex:" + puzzleIndex + " Level:" + level + " PiecesW:" + piecesW + " PiecesH:" + piecesH + " ResName:" + resName + " placePrecision:" + placePrecision + " selfShining:" + selfShining);
    }

    /// <summary>
    /// Abandons the recorded game: clears the save-scene flag of the stage named in the setup, then
    /// overwrites the setup with a table holding only stage "-1". A second call finds stage -1 and,
    /// with stageGroup absent, group 0, so it clears the flag at slot -1 + 0 = -1 before writing
    /// the marker again.
    /// </summary>
    public static void ResetSuspendedGame() {
      Dictionary<string, object> table = ReloadSetupForMainGame();
      if(table == null) {
        return;
      }
      // table["stage"] throws if the setup lacks that key; both table shapes written to GAME_SETUP
      // in this class contain it.
      string stageStr = table["stage"] as string;
      // Setups written without stageGroup fall back to group "0".
      string stageGroupStr = (table.ContainsKey("stageGroup")) ? table["stageGroup"] as string : "0";
      if((stageStr != null) && (stageGroupStr != null)) {
        int stage = int.Parse(stageStr);
        int stageGroup = int.Parse(stageGroupStr);
        Debug.Log("ResetSuspendedGame - Stage:" + stage + " StageGroup:" + stageGroup);
        ResetSaveSceneForMainGame(stage, stageGroup);
      }
      // The marker table drops every other setup field, so ReloadSetupForMainGame afterwards
      // returns a table with only stage "-1" rather than null.
      Dictionary<string, object> table2 = new Dictionary<string, object>();
      table2.Add("stage", "-1");
      SaveData(GL_SAVEDATA_TYPE.GAME_SETUP, 0, table2);
    }

    /// <summary>
    /// Returns the setup at GAME_SETUP index 0, or null if none was ever written.
    /// </summary>
    public static Dictionary<string, object> ReloadSetupForMainGame() {
      return LoadData(GL_SAVEDATA_TYPE.GAME_SETUP, 0);
    }

    /// <summary>
    /// Writes one piece under keys prefixed with its position in the list, so piece 3 gives "3-x",
    /// "3-y", "3-z" and "3-p". Coordinates are world positions as float strings. "p" is "0" when
    /// the piece's parent is piecesContainer and "1" for any other parent.
    /// </summary>
    public static void AddPieceForDictionary(int cnt, Dictionary<string, object> table, GameObject piece, GameObject piecesContainer, GameObject puzzleContainer) {
      string idx = cnt.ToString() + "-";

      table[idx + "x"] = piece.transform.position.x.ToString();
      table[idx + "y"] = piece.transform.position.y.ToString();
      table[idx + "z"] = piece.transform.position.z.ToString();
      table[idx + "p"] = (piece.transform.parent == piecesContainer.transform) ? "0" : "1";
    }

    /// <summary>
    /// Inverse of AddPieceForDictionary for entry cnt: restores the world position, then reparents
    /// the piece, with any "p" other than 0 choosing puzzleContainer. A missing key or malformed
    /// number throws, and LoadPiecesForMainGame catches it.
    /// </summary>
    public static void SetPieceForDictionary(int cnt, Dictionary<string, object> table, GameObject piece, GameObject piecesContainer, GameObject puzzleContainer) {
      string idx = cnt.ToString() + "-";
      string xStr = table[idx + "x"] as string;
      string yStr = table[idx + "y"] as string;
      string zStr = table[idx + "z"] as string;
      string pStr = table[idx + "p"] as string;
      Vector3 pos = new Vector3(float.Parse(xStr), float.Parse(yStr), float.Parse(zStr));

      piece.transform.position = pos;
      // Setting transform.parent keeps the world position assigned just above, so the piece stays
      // where it was placed.
      piece.transform.parent = (int.Parse(pStr) == 0) ? piecesContainer.transform : puzzleContainer.transform;
    }

    /// <summary>
    /// Saves every piece of the stage in list order into a fresh table, replacing the stage's
    /// previous piece data. Loading walks the list in the same order, so entry N must belong to the
    /// same piece both times.
    /// </summary>
    public static void SavePiecesForMainGame(int stage, int stageGroup, ArrayList pieces, GameObject piecesContainer, GameObject puzzleContainer) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = new Dictionary<string, object>();
      //piece x~x
      //      y~y
      //      z~z
      //      pidx ~pidx
      int cnt = 0;
      foreach(GameObject piece in pieces) {
        AddPieceForDictionary(cnt++, table, piece, piecesContainer, puzzleContainer);
      }
      SaveData(GL_SAVEDATA_TYPE.PIECES, index, table);
    }
    
    /// <summary>
    /// Restores pieces in list order from the stage's saved table and returns false when nothing is
    /// stored or any entry fails. Pieces handled before a failure keep their restored position and
    /// parent. Saved entries beyond the list length are ignored.
    /// </summary>
    public static bool LoadPiecesForMainGame(int stage, int stageGroup, ArrayList pieces, GameObject piecesContainer, GameObject puzzleContainer) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.PIECES, index);
      int cnt = 0;
      if(table == null) {
        return false;
      }
      // Catches missing keys, as when the list now holds more pieces than were saved, and parse
      // errors.
      try {
      foreach(GameObject piece in pieces) {
        SetPieceForDictionary(cnt++, table, piece, piecesContainer, puzzleContainer);
      }
      } catch {
      return false;
      }
      return true;
    }

    /// <summary>
    /// Overwrites the stage's turn-count entry with a fresh one-field table.
    /// </summary>
    public static void SaveTurnCountForMainGame(int stage, int stageGroup, int turnCount) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = new Dictionary<string, object>();
      table.Add("turncount", turnCount.ToString());
      SaveData(GL_SAVEDATA_TYPE.TURN_COUNT, index, table);
    }

    /// <summary>
    /// Writes turnCount only when a record exists; on false the caller's value is left unchanged. A
    /// record without "turncount" throws rather than returning false.
    /// </summary>
    public static bool LoadTurnCountForMainGame(int stage, int stageGroup, ref int turnCount) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.TURN_COUNT, index);
      if(table == null) {
        return false;
      }
      string turnCountStr = table["turncount"] as string;
      turnCount = int.Parse(turnCountStr);

      return true;
    }

    /// <summary>
    /// Pieces and turn count are written before the save-scene flag becomes true, so the flag is
    /// set only once both records exist.
    /// </summary>
    public static void SaveSceneForMainGame(int stage, int stageGroup, ArrayList pieces, int turnCount, GameObject piecesContainer, GameObject puzzleContainer) {
      SavePiecesForMainGame(stage, stageGroup, pieces, piecesContainer, puzzleContainer);
      SaveTurnCountForMainGame(stage, stageGroup, turnCount);
      SetSaveSceneForMainGame(stage, stageGroup, true);
    }

    /// <summary>
    /// Loads pieces, then turn count, stopping at the first failure; a turn-count failure comes
    /// after the pieces were already moved. With resetSaveState true, the save-scene flag is
    /// cleared only after both loads succeed, so a failed load leaves the flag as it was.
    /// </summary>
    public static bool LoadSceneForMainGame(int stage, int stageGroup, ArrayList pieces, ref int turnCount, GameObject piecesContainer, GameObject puzzleContainer, bool resetSaveState) {
      if(!LoadPiecesForMainGame(stage, stageGroup, pieces, piecesContainer, puzzleContainer)) {
        return false;
      }
      if(!LoadTurnCountForMainGame(stage, stageGroup, ref turnCount)) {
        return false;
      }
      if(resetSaveState) {
        ResetSaveSceneForMainGame(stage, stageGroup);
      }

      return true;
    }

    /// <summary>
    /// Stores the stage's saved-game flag as "1" or "0" in GAME_SCENE, keeping the slot's other
    /// keys.
    /// </summary>
    public static void SetSaveSceneForMainGame(int stage, int stageGroup, bool enable) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_SCENE, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["state"] = enable ? "1" : "0";
      SaveData(GL_SAVEDATA_TYPE.GAME_SCENE, index, table);
      Debug.Log("SetSaveSceneForMainGame - stage:" + index + " state:" + enable);
    }

    public static void ResetSaveSceneForMainGame(int stage, int stageGroup) {
      SetSaveSceneForMainGame(stage, stageGroup, false);
    }

    /// <summary>
    /// False when no flag was ever written; otherwise true only for a stored "1". int.Parse throws
    /// if the slot exists without a numeric "state".
    /// </summary>
    public static bool IsSaveSceneForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_SCENE, index);
      if(table == null) {
        return false;
      }
      string stateStr = table["state"] as string;
      bool state = (int.Parse(stateStr) == 1) ? true : false;
      Debug.Log("IsSaveSceneForMainGame - stage:" + index + " state:" + state);
      return state;
    }
    
    /// <summary>
    /// Same "1"/"0" scheme as the save-scene flag, kept in the GAME_COMPLETE_IMAGE category.
    /// </summary>
    public static void SetShowCompleteImageForMainGame(int stage, int stageGroup, bool enable) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_COMPLETE_IMAGE, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["state"] = enable ? "1" : "0";
      SaveData(GL_SAVEDATA_TYPE.GAME_COMPLETE_IMAGE, index, table);
    }

    public static void ResetShowCompleteImageForMainGame(int stage, int stageGroup) {
      SetShowCompleteImageForMainGame(stage, stageGroup, false);
    }

    /// <summary>
    /// False when nothing is stored for the stage.
    /// </summary>
    public static bool IsShowCompleteImageForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_COMPLETE_IMAGE, index);
      if(table == null) {
        return false;
      }
      string stateStr = table["state"] as string;
      bool state = (int.Parse(stateStr) == 1) ? true : false;
      return state;
    }
    
    /// <summary>
    /// Stores the moment as six integer strings at LIFE_STATE index 0. Milliseconds and
    /// DateTimeKind are not kept, so the value read back is in whole seconds with Kind Unspecified.
    /// </summary>
    public static void SaveCurrentTimeForLife(System.DateTime dateTime) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 0);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["dateTimeYear"] = dateTime.Year.ToString();
      table["dateTimeMonth"] = dateTime.Month.ToString();
      table["dateTimeDay"] = dateTime.Day.ToString();
      table["dateTimeHour"] = dateTime.Hour.ToString();
      table["dateTimeMinute"] = dateTime.Minute.ToString();
      table["dateTimeSecond"] = dateTime.Second.ToString();
      SaveData(GL_SAVEDATA_TYPE.LIFE_STATE, 0, table);
    }

    /// <summary>
    /// Rebuilds the stored moment, or returns midnight on 1 January of LifeManager._illegalYear
    /// when nothing is stored, a year by which a caller can tell the empty case. A missing
    /// component key throws KeyNotFoundException.
    /// </summary>
    public static System.DateTime GetCurrentTimeForLife() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 0);
      if(table == null) {
        return new System.DateTime(LifeManager._illegalYear, 1, 1, 0, 0, 0);
      }
      string year = table["dateTimeYear"] as string;
      string month = table["dateTimeMonth"] as string;
      string day = table["dateTimeDay"] as string;
      string hour = table["dateTimeHour"] as string;
      string minute = table["dateTimeMinute"] as string;
      string second = table["dateTimeSecond"] as string;
      
      System.DateTime dateTime = new System.DateTime(int.Parse(year), int.Parse(month), int.Parse(day), int.Parse(hour), int.Parse(minute), int.Parse(second));
      return dateTime;
    }
    
    /// <summary>
    /// LIFE_STATE packs four records into one PlayerPrefs key: index 0 is the time, 1 the available
    /// count, 2 the additional count and 3 the revival base time. Each setter rewrites the whole
    /// category through SaveData.
    /// </summary>
    public static void SetAvailableLifeCount(int availableLifeCount) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 1);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["availableLifeCount"] = availableLifeCount.ToString();
      SaveData(GL_SAVEDATA_TYPE.LIFE_STATE, 1, table);
    }

    /// <summary>
    /// Defaults to 1 when never set, while the additional count defaults to 0.
    /// </summary>
    public static int GetAvailableLifeCount() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 1);
      if(table == null) {
        return 1;
      }
      string availableLifeCountStr = table["availableLifeCount"] as string;
      return int.Parse(availableLifeCountStr);
    }

    public static void SetAdditionalLifeCount(int additionalLifeCount) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 2);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["additionalLifeCount"] = additionalLifeCount.ToString();
      SaveData(GL_SAVEDATA_TYPE.LIFE_STATE, 2, table);
    }
    
    public static int GetAdditionalLifeCount() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 2);
      if(table == null) {
        return 0;
      }
      string additionalLifeCountStr = table["additionalLifeCount"] as string;
      return int.Parse(additionalLifeCountStr);
    }

    /// <summary>
    /// The float goes through ToString and back through float.Parse, both under the current
    /// culture, so reading needs the same number format that was used when writing.
    /// </summary>
    public static void SetBaseTimeForRevival(float revivalTime) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 3);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["baseTimeForRevival"] = revivalTime.ToString();
      SaveData(GL_SAVEDATA_TYPE.LIFE_STATE, 3, table);
    }
    
    /// <summary>
    /// 0f when never set.
    /// </summary>
    public static float GetBaseTimeForRevival() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.LIFE_STATE, 3);
      if(table == null) {
        return 0f;
      }
      string baseTimeStr = table["baseTimeForRevival"] as string;
      return float.Parse(baseTimeStr);
    }

    /// <summary>
    /// Uses stageGroup directly as the GAME_LEVEL index, so the level is kept per group with no
    /// stage part.
    /// </summary>
    public static void SetLevelForMainGame(int level, int stageGroup) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_LEVEL, stageGroup);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["level"] = level.ToString();
      Debug.Log("SetLevelForMainGame - Level:" + level);
      SaveData(GL_SAVEDATA_TYPE.GAME_LEVEL, stageGroup, table);
    }
    
    /// <summary>
    /// -1 means no level is stored for the group; SetupForInit writes 1 for each group it covers.
    /// </summary>
    public static int GetLevelForMainGame(int stageGroup) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_LEVEL, stageGroup);
      if(table == null) {
        return -1;
      }
      string levelStr = table["level"] as string;
      return int.Parse(levelStr);
    }
    
    /// <summary>
    /// Compares the stored level with the one GameBalance.GetLevelForScore gives for score, true
    /// only when the score reaches a strictly higher level; nothing is saved here. Stored 2 and
    /// computed 3 gives true, computed 2 gives false. With no stored level the result is false.
    /// </summary>
    public static bool IsLevelUpdateForMainGame(long score, int stageGroup, int version = 0) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_LEVEL, stageGroup);
      if(table == null) {
        Debug.Log("IsLevelUpdateForMainGame:no data.");
        return false;
      }
      string levelStr = table["level"] as string;
      int level = int.Parse(levelStr);
      int nowLevel = GameBalance.GetLevelForScore(score, stageGroup, version);
      Debug.Log("IsLevelUpdateForMainGame - level:" + level + " nowLevel:" + nowLevel + " version:" + version);

      return (level < nowLevel) ? true : false;
    }
    
    /// <summary>
    /// Stores "1" or "0" at INIT index 0, keeping other keys of that entry.
    /// </summary>
    public static void SetInitState(bool enable) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.INIT, 0);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["state"] = enable ? "1" : "0";
      SaveData(GL_SAVEDATA_TYPE.INIT, 0, table);
    }
    
    /// <summary>
    /// Storage with no INIT record counts as the initial state, so this reports true until
    /// SetupForInit runs.
    /// </summary>
    public static bool IsInitState() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.INIT, 0);
      if(table == null) {
        return true;
      }
      string stateStr = table["state"] as string;
      bool state = (int.Parse(stateStr) == 1) ? true : false;
      return state;
    }
    
    /// <summary>
    /// Seeds level 1 for every stage group from 0 to GameBalanceInfo.Count - 1, then clears the
    /// init flag last, so IsInitState stays true until all levels are written.
    /// </summary>
    public static void SetupForInit() {
      Debug.Log("### SaveManager Init...");
      for(int i = 0; i < GameBalanceInfo.Count; ++i) {
        SetLevelForMainGame(1, i);
      }
      SetInitState(false);
    }

    /// <summary>
    /// Overwrites the stage's local score, keeping other keys in its GAME_LOCAL_SCORE slot.
    /// </summary>
    public static void SetLocalScoreForMainGame(int stage, int stageGroup, long score) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_LOCAL_SCORE, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["score"] = score.ToString();
      SaveData(GL_SAVEDATA_TYPE.GAME_LOCAL_SCORE, index, table);
    }
    
    //マイナスはデータ無し
    public static long GetLocalScoreForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_LOCAL_SCORE, index);
      if(table == null) {
        return -1;
      }
      string scoreStr = table["score"] as string;
      return long.Parse(scoreStr);
    }

    /// <summary>
    /// Stores the move count under "cnt" in the GAME_MOVE_PIECE slot, the same table
    /// SetValueFromStage writes its keys into, so a SetValueFromStage call with key "cnt" replaces
    /// this count.
    /// </summary>
    public static void SetMovePieceForMainGame(int stage, int stageGroup, long cnt) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["cnt"] = cnt.ToString();
      Debug.Log("SetMovePieceForMainGame - MovePiece:" + cnt);
      SaveData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index, table);
    }
    
    //マイナスはデータ無し
    public static long GetMovePieceForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index);
      if(table == null) {
        return -1;
      }
      string cntStr = table["cnt"] as string;
      Debug.Log("GetMovePieceForMainGame - MovePiece:" + cntStr);
      return long.Parse(cntStr);
    }

    /// <summary>
    /// Stores the flag via bool.ToString, i.e. "True" or "False", one table per GL_PLAY_STATE_TYPE
    /// index.
    /// </summary>
    public static void SetPlayStateForMainGame(bool enable, GL_PLAY_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_PLAY_STATE, (int)type);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["state"] = enable.ToString();
      Debug.Log("SetFirstPlayForMainGame - enable:" + enable);
      SaveData(GL_SAVEDATA_TYPE.GAME_PLAY_STATE, (int)type, table);
    }

    /// <summary>
    /// A type never stored counts as true, while a table that exists without "state" counts as
    /// false. bool.Parse reads the stored "True"/"False" ignoring case.
    /// </summary>
    public static bool IsPlayStateForMainGame(GL_PLAY_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_PLAY_STATE, (int)type);
      if(table == null) {
        return true;
      }
      string isFirstPlayStr = table.ContainsKey("state") ? table["state"] as string : "false";
      Debug.Log("IsPlayStateForMainGame - enable:" + isFirstPlayStr);
      return bool.Parse(isFirstPlayStr);
    }

    /// <summary>
    /// Stores the clear flag as "True" or "False" for the stage slot.
    /// </summary>
    public static void SetGameClearForMainGame(int stage, int stageGroup, bool clear) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["clearState"] = clear.ToString();
      Debug.Log("SetGameClearForMainGame - clear:" + clear);
      SaveData(GL_SAVEDATA_TYPE.GAME_CLEAR, index, table);
    }

    /// <summary>
    /// False with no record; otherwise bool.Parse of the stored string.
    /// </summary>
    public static bool IsGameClearForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR, index);
      if(table == null) {
        Debug.Log("IsGameClearForMainGame - stage:" + index + " clear:false(empty)");
        return false;
      }
      string clearStr = table["clearState"] as string;
      Debug.Log("IsGameClearForMainGame - stage:" + index + " clear:" + clearStr);
      return bool.Parse(clearStr);
    }

    /// <summary>
    /// GAME_CLEAR_TIME keeps up to four fields per stage: recordTime and localTime as long strings,
    /// recordTimeMMSec and localTimeMMSec as float strings. On first creation this setter seeds
    /// localTime "0", and SetGameLocalTimeForMainGame seeds recordTime "-1". The MMSec setters seed
    /// only the other MMSec field, so a slot may lack either the long fields or the float ones.
    /// </summary>
    public static void SetGameRecordTimeForMainGame(int stage, int stageGroup, long recordTime) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        table = new Dictionary<string, object>();
        table["localTime"] = "0";
      }
      table["recordTime"] = recordTime.ToString();
      Debug.Log("SetGameClearTimeForMainGame - recordTime:" + recordTime);
      SaveData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index, table);
    }
    
    
    /// <summary>
    /// On a new slot recordTime starts at "-1", the same value GetGameRecordTimeForMainGame returns
    /// with no record.
    /// </summary>
    public static void SetGameLocalTimeForMainGame(int stage, int stageGroup, long localTime) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        table = new Dictionary<string, object>();
        table["recordTime"] = "-1";
      }
      table["localTime"] = localTime.ToString();
      Debug.Log("SetGameLocalTimeForMainGame - localTime:" + localTime);
      SaveData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index, table);
    }
    
    /// <summary>
    /// On a new slot localTimeMMSec starts at "0" and the long fields are absent.
    /// </summary>
    public static void SetGameRecordTimeMMSecForMainGame(int stage, int stageGroup, float recordTime) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        table = new Dictionary<string, object>();
        table["localTimeMMSec"] = "0";
      }
      table["recordTimeMMSec"] = recordTime.ToString();
      SaveData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index, table);
    }
    
    /// <summary>
    /// On a new slot recordTimeMMSec starts at "-1", which GetGameRecordTimeMMSecForMainGame treats
    /// as unset.
    /// </summary>
    public static void SetGameLocalTimeMMSecForMainGame(int stage, int stageGroup, float localTime) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        table = new Dictionary<string, object>();
        table["recordTimeMMSec"] = "-1";
      }
      table["localTimeMMSec"] = localTime.ToString();
      Debug.Log("SetGameLocalTimeMMSecForMainGame - localTime:" + localTime);
      SaveData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index, table);
    }

    /// <summary>
    /// -1 without a slot; a slot created only by an MMSec setter has no "recordTime", and the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public static long GetGameRecordTimeForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        return -1;
      }
      string timeStr = table["recordTime"] as string;
      
      Debug.Log("GetGameRecordTimeForMainGame - time:" + timeStr);
      return long.Parse(timeStr);
    }

    /// <summary>
    /// Returns the float record time, migrating slots that hold only the long record. When the
    /// float value is absent or not positive, the long recordTime is read, saved as recordTimeMMSec
    /// and returned. A slot with recordTime "85" and no float field returns 85f and stores "85".
    /// </summary>
    public static float GetGameRecordTimeMMSecForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        return -1f;
      }
      //Old version
      string timeStr = null;
      try {
        timeStr = table["recordTimeMMSec"] as string;
      } catch {
        // This write changes only the loaded table, which is never saved; the fallback below saves
        // through SetGameRecordTimeMMSecForMainGame instead.
        table["recordTimeMMSec"] = "-1";
        timeStr = "-1";
      }

      // If the long lookup throws, the empty catch falls through and the float string itself is
      // parsed, giving -1 when the key was missing. A stored recordTime of -1 is copied as -1, so
      // later calls take this fallback again.
      if(timeStr == null || float.Parse(timeStr) <= 0f) {
        try {
          //gameRecordTimeMMSecがマイナスの場合はClear時間がLongで記録されている
          long curTime = GetGameRecordTimeForMainGame(stage, stageGroup);
          float curTimeMMSec = curTime;
          SetGameRecordTimeMMSecForMainGame(stage, stageGroup, curTimeMMSec);
          Debug.Log("GetGameRecordTimeMMSecForMainGame - use long type time:" + curTime);
          return curTimeMMSec;
        } catch {
        }
      }
      
      return float.Parse(timeStr);
    }

    /// <summary>
    /// 0 without a slot; a slot without "localTime" throws KeyNotFoundException.
    /// </summary>
    public static long GetGameLocalTimeForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        return 0;
      }
      string timeStr = table["localTime"] as string;
      
      Debug.Log("GetGameLocalTimeForMainGame - time:" + timeStr);
      return long.Parse(timeStr);
    }

    /// <summary>
    /// Returns the float local time, falling back to the long localTime when "localTimeMMSec" is
    /// missing. The fallback caps the value at 59999, so 75000 becomes 59999f. It stores the result
    /// only in the loaded table, which is not saved, so each call repeats the fallback until a
    /// setter writes the float field. A stored non-positive float is returned as it is.
    /// </summary>
    public static float GetGameLocalTimeMMSecForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_CLEAR_TIME, index);
      if(table == null) {
        return 0f;
      }

      string timeStr = null;
      try {
        timeStr = table["localTimeMMSec"] as string;
      } catch {
        //Old version
        long localTime = GetGameLocalTimeForMainGame(stage, stageGroup);
        if(localTime > 59999) {
          localTime = 59999;
        }
        
        float localTimeMMSec = localTime;
        table["localTimeMMSec"] = localTimeMMSec.ToString();
        return localTimeMMSec;
      }
      
      return float.Parse(timeStr);
    }

    /// <summary>
    /// Writes addCnt as the "cnt" string of the stage's GAME_COMPLETE_CNT slot, keeping the slot's
    /// other keys.
    /// </summary>
    public static void AddCompleteCntForMainGame(int stage, int stageGroup, int addCnt=1) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_COMPLETE_CNT, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["cnt"] = addCnt.ToString();
      Debug.Log("AddCompleteCntForMainGame - clear:" + addCnt);
      SaveData(GL_SAVEDATA_TYPE.GAME_COMPLETE_CNT, index, table);
    }

    /// <summary>
    /// 0 without a record.
    /// </summary>
    public static int GetCompleteCntForMainGame(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_COMPLETE_CNT, index);
      if(table == null) {
        return 0;
      }
      string cntStr = table["cnt"] as string;
      return int.Parse(cntStr);
    }

    /// <summary>
    /// One global flag at index 0, stored as "True" or "False".
    /// </summary>
    public static void SetFirstPlayForScrambleMode(bool firstPlay) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_FIRST_PLAY_FOR_SCRAMBLE, 0);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["firstPlay"] = firstPlay.ToString();
      Debug.Log("SetFirstPlayForScrambleMode - firstPlay:" + firstPlay);
      SaveData(GL_SAVEDATA_TYPE.GAME_FIRST_PLAY_FOR_SCRAMBLE, 0, table);
    }

    /// <summary>
    /// True until a flag has been stored.
    /// </summary>
    public static bool IsFirstPlayForScrambleMode() {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_FIRST_PLAY_FOR_SCRAMBLE, 0);
      if(table == null) {
        return true;
      }
      string isFirstPlayStr = table["firstPlay"] as string;
      Debug.Log("IsFirstPlayForScrambleMode - firstPlay:" + isFirstPlayStr);
      return bool.Parse(isFirstPlayStr);
    }


    /// <summary>
    /// Stores the game-balance version used by one stage slot.
    /// </summary>
    public static void SetGameBalanceVersion(int stage, int stageGroup, int version) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_BALANCE_VERSION, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["version"] = version.ToString();
      Debug.Log("SetGameBalanceVersion - Version:" + version + "stage:" + stage + " stageGroup:" + stageGroup);
      SaveData(GL_SAVEDATA_TYPE.GAME_BALANCE_VERSION, index, table);
    }

    /// <summary>
    /// Returns the stored version. With none stored, a stage whose save-scene flag is set reports
    /// version 1, and any other stage reports Global.gameBalanceNewVersion. That default is not
    /// saved, so it follows the save-scene flag until SetGameBalanceVersion is called.
    /// </summary>
    public static int GetGameBalanceVersion(int stage, int stageGroup) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_BALANCE_VERSION, index);
      if(table == null) {
        //クリア時にデータが存在しなければ新規追加と判断してアップデートする
        int newVersion = (IsSaveSceneForMainGame(stage, stageGroup)) ? 1 : Global.gameBalanceNewVersion;
        Debug.Log("GetGameBalanceVersion - Version:" + newVersion + "(empty) stage:" + stage + " stageGroup:" + stageGroup);
        return newVersion;
      }
      string versionStr = table["version"] as string;
      Debug.Log("GetGameBalanceVersion - Version:" + versionStr + " stage:" + stage + " stageGroup:" + stageGroup);
      return int.Parse(versionStr);
    }

    /// <summary>
    /// Writes -1, the same value GetVersionUpState returns when no record exists.
    /// </summary>
    public static void ResetVersionUpState(GL_VERSION_UP_STATE_TYPE type) {
      SetVersionUpState(-1f, type);
    }
    
    /// <summary>
    /// One float per GL_VERSION_UP_STATE_TYPE index, written and parsed with the current culture.
    /// </summary>
    public static void SetVersionUpState(float val, GL_VERSION_UP_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.VERSION_UP_STATE, (int)type);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["val"] = val.ToString();
      Debug.Log("SetVersionUpState - type:" + type + " value:" + val);
      SaveData(GL_SAVEDATA_TYPE.VERSION_UP_STATE, (int)type, table);
    }

    /// <summary>
    /// -1 with no record, 0 for a record without "val".
    /// </summary>
    public static float GetVersionUpState(GL_VERSION_UP_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.VERSION_UP_STATE, (int)type);
      if(table == null) {
        return -1f;
      }
      string valStr = table.ContainsKey("val") ? table["val"] as string : "0";
      Debug.Log("GetVersionUpState - type:" + type + " value:" + valStr);
      return float.Parse(valStr);
    }

    /// <summary>
    /// Same layout as the version-up state, holding int values per GL_SETUP_STATE_TYPE index.
    /// </summary>
    public static void SetSetupState(int val, GL_SETUP_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.SETUP_STATE, (int)type);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table["val"] = val.ToString();
      Debug.Log("SetSetupState - type:" + type + " value:" + val);
      SaveData(GL_SAVEDATA_TYPE.SETUP_STATE, (int)type, table);
    }

    /// <summary>
    /// -1 with no record, 0 for a record without "val".
    /// </summary>
    public static int GetSetupState(GL_SETUP_STATE_TYPE type) {
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.SETUP_STATE, (int)type);
      if(table == null) {
        return -1;
      }
      string valStr = table.ContainsKey("val") ? table["val"] as string : "0";
      Debug.Log("GetSetupState - type:" + type + " value:" + valStr);
      return int.Parse(valStr);
    }
    
    /// <summary>
    /// Stores an int under an arbitrary key in the stage's GAME_MOVE_PIECE slot, sharing that table
    /// with the move count and keeping its other keys.
    /// </summary>
    public static void SetValueFromStage(int stage, int stageGroup, string key, int val) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index);
      if(table == null) {
        table = new Dictionary<string, object>();
      }
      table[key] = val.ToString();
      Debug.Log("SetValueFromStage - Key:" + key + " Value:" + val);
      SaveData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index, table);
    }
    
    /// <summary>
    /// -1 when the slot or the key is absent, so a stored -1 reads the same as no value.
    /// </summary>
    public static int GetValueFromStage(int stage, int stageGroup, string key) {
      int index = stage + (stageGroup * (int)GL_DEF.STAGE_GROUP_STEP);
      Dictionary<string, object> table = LoadData(GL_SAVEDATA_TYPE.GAME_MOVE_PIECE, index);
      if(table == null || !table.ContainsKey(key)) {
        return -1;
      }
      string valStr = table[key] as string;
      Debug.Log("GetValueFromStage - Value:" + valStr);
      return int.Parse(valStr);
    }
    
    /// <summary>
    /// Flag kept under "shown" at ADS index 0: any nonzero integer reads as true, and no record
    /// reads as false. The setter writes a fresh table, dropping any other key at that index.
    /// </summary>
    public static bool hideAds { 
      get {
        Dictionary<string, object> shownTable = LoadData(GL_SAVEDATA_TYPE.ADS, 0);
        if(shownTable != null) {
          string hideStr = shownTable["shown"] as string;
          return (int.Parse(hideStr) == 0) ? false : true;
        }
        return false;
      }
      set {
        string hideStr = (value) ? "1" : "0";
        Dictionary<string, object> shownTable = new Dictionary<string, object>();
        shownTable.Add("shown", hideStr);
        SaveData(GL_SAVEDATA_TYPE.ADS, 0, shownTable);
      }
    }
    
    /// <summary>
    /// -1f means no stored version. The setter replaces the whole table at APP_VERSION index 0, and
    /// the float goes through current-culture ToString and Parse.
    /// </summary>
    public static float appVersion { 
      get {
        Dictionary<string, object> versionTable = LoadData(GL_SAVEDATA_TYPE.APP_VERSION, 0);
        if(versionTable != null) {
          string versionStr = versionTable["version"] as string;
          return float.Parse(versionStr);
        }
        return -1f;
      }
      set {
        float version = value;
        Dictionary<string, object> versionTable = new Dictionary<string, object>();
        versionTable.Add("version", (version).ToString());
        SaveData(GL_SAVEDATA_TYPE.APP_VERSION, 0, versionTable);
      }
    }
    
    /// <summary>
    /// 0 when never stored; each set replaces the score table with the new total rather than adding
    /// to it.
    /// </summary>
    public static long totalScore { 
      get {
      Dictionary<string, object> scoreTable = LoadData(GL_SAVEDATA_TYPE.SCORE, 0);
      if(scoreTable != null) {
        string scoreStr = scoreTable["score"] as string;
        return long.Parse(scoreStr);
      }
      return 0;
      }
      set {
        long score = value;
        Dictionary<string, object> scoreTable = new Dictionary<string, object>();
        scoreTable.Add("score", (score).ToString());
        SaveData(GL_SAVEDATA_TYPE.SCORE, 0, scoreTable);
      }
    }
    
    /// <summary>
    /// 0 when never stored; the setter replaces the table at ADS_CURRENT_INDEX index 0.
    /// </summary>
    public static int currentIndexForAds { 
      get {
      Dictionary<string, object> currentIndexTable = LoadData(GL_SAVEDATA_TYPE.ADS_CURRENT_INDEX, 0);
      if(currentIndexTable != null) {
        string currentIndexStr = currentIndexTable["index"] as string;
        return int.Parse(currentIndexStr);
      }
      return 0;
      }
      set {
        int index = value;
        Dictionary<string, object> currentIndexTable = new Dictionary<string, object>();
        currentIndexTable.Add("index", (index).ToString());
        SaveData(GL_SAVEDATA_TYPE.ADS_CURRENT_INDEX, 0, currentIndexTable);
      }
    }

    /// <summary>
    /// Scene kept as its integer enum value at NEXT_SCENE index 0, with TITLE when nothing is
    /// stored. A stored number outside the enum is cast without a check.
    /// </summary>
    public static GL_SCENE_TYPE sceneType { 
      get {
      Dictionary<string, object> sceneTable = LoadData(GL_SAVEDATA_TYPE.NEXT_SCENE, 0);
      if(sceneTable != null) {
        string sceneStr = sceneTable["scene"] as string;
        GL_SCENE_TYPE retScene = (GL_SCENE_TYPE)int.Parse(sceneStr);
        Debug.Log("SaveManager::sceneType - SaveScene:" + retScene);
        return retScene;
      }
        Debug.Log("SaveManager::sceneType - SaveScene:<empty>");
      return GL_SCENE_TYPE.TITLE;
      }
      set {
        GL_SCENE_TYPE scene = value;
        int curSceneNum = (int)scene;
        Dictionary<string, object> sceneTable = new Dictionary<string, object>();
        sceneTable.Add("scene", curSceneNum.ToString());
        SaveData(GL_SAVEDATA_TYPE.NEXT_SCENE, 0, sceneTable);
        Debug.Log("SaveManager::sceneType - SaveScene:" + scene);
      }
    }
    
    /// <summary>
    /// Same scheme as sceneType at NEXT_SCENE index 1, so both properties share one PlayerPrefs key
    /// and each setter rewrites the whole category.
    /// </summary>
    public static GL_SCENE_TYPE sceneTypeOfBack { 
      get {
      Dictionary<string, object> sceneTable = LoadData(GL_SAVEDATA_TYPE.NEXT_SCENE, 1);
      if(sceneTable != null) {
        string sceneStr = sceneTable["scene"] as string;
        GL_SCENE_TYPE retScene = (GL_SCENE_TYPE)int.Parse(sceneStr);
        Debug.Log("SaveManager::sceneTypeOfBack - SaveScene:" + retScene);
        return retScene;
      }
        Debug.Log("SaveManager::sceneTypeOfBack - SaveScene:<empty>");
      return GL_SCENE_TYPE.TITLE;
      }
      set {
        GL_SCENE_TYPE scene = value;
        int curSceneNum = (int)scene;
        Dictionary<string, object> sceneTable = new Dictionary<string, object>();
        sceneTable.Add("scene", curSceneNum.ToString());
        SaveData(GL_SAVEDATA_TYPE.NEXT_SCENE, 1, sceneTable);
        Debug.Log("SaveManager::sceneTypeOfBack - SaveScene:" + scene);
      }
    }
}
