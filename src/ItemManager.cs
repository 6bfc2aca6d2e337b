/*
 * Keeps a lazily built static catalogue of shop items, each a Hashtable of string values: index,
 * message, price, item type, count, product id, consumable flag, id string and kind. The first
 * read through GetItemList fills it from ItemShopListInfo rows, joined with ItemInfo rows for
 * names and consumable flags. Later calls filter it by kind and stock, look items up by product
 * id, and patch titles and prices in place. Name and message lookups cache ItemInfo in two lists
 * indexed by item type.
 */
using UnityEngine;
using System.Collections;

public static class ItemManager {
	private static ArrayList arrayItemName;
	private static ArrayList arrayItemMessage;
	
	private static ArrayList arrayItemList = null;
	
	public static void AddItemForItemList(string strMessage, string strPrice, GL_ITEM_TYPE itemType, int cnt, string productId, string consumableType, string idString, string itemKind) {
		if (arrayItemList == null) {
			arrayItemList = new ArrayList();
		}
		
		Hashtable table = new Hashtable();
		// The index is the row's position in the list, which SetItem later uses to put a
		// replacement table back in the same slot.
		table["index"] = arrayItemList.Count.ToString();
		table["strMessage"] = strMessage;
		table["strPrice"] = strPrice;
		table["itemType"] = ((int)itemType).ToString();
		table["cnt"] = cnt.ToString();
		table["productId"] = productId;
		table["consumableType"] = consumableType;
		table["idString"] = idString;
		table["itemKind"] = itemKind;
		arrayItemList.Add(table);
	}
	
	public enum ITEM_KIND {
		ITEM_KIND_NORMAL,
		ITEM_KIND_TURN_COUNT_10,
	}

	public static void InitRegist() {
		int num = ItemShopListInfo.Count;
		for (int i = 0; i < num; i++) {
			Hashtable table = ItemShopListInfo.GetInfo(i);
			string itemId = table["itemId"] as string;
			int itemInfokey = int.Parse(table["itemInfoId"] as string);
			
			string itemIdDebug = table["itemIdDebug"] as string;

			// CompareTo(false) is positive only when isDebugBuild is true, so a non-empty debug id
			// replaces the store id only in debug builds.
			string productId = 0 < Debug.isDebugBuild.CompareTo(false) && 0 < itemIdDebug.Length ? itemIdDebug : itemId; // デバッグ用の情報があれば上書き
			
			string priceStr = table["priceStr"] as string;
			string cntStr = table["cntStr"] as string;
			string cntForMessage = table["cnt"] as string;
			int cnt = int.Parse(cntForMessage);
			// itemInfoId is read a second time here as the item type, so it serves as both the
			// ItemInfo key and the GL_ITEM_TYPE value.
			string itemType = table["itemInfoId"] as string;
			string itemKind = table["itemKind"] as string;
			GL_ITEM_TYPE type = (GL_ITEM_TYPE)(int.Parse(itemType));
			
			Hashtable itemTable = ItemInfo.GetInfo(itemInfokey);
			string consumableType = itemTable["consumableType"] as string;
			string idString = itemTable["idString"] as string;

			string itemName = ItemManager.GetItemName(type);
			
			ItemManager.AddItemForItemList(itemName + cntStr, priceStr, type, cnt, productId, consumableType, idString, itemKind);
			
			Debug.Log(">>> " + itemId + " - " + itemName + cntStr + " - " + priceStr + " - " + type + " - " + cnt + " - " + productId + " - Consumable:" + consumableType);
		}
	}
	
	public static ArrayList GetItemList() {
		if (arrayItemList == null) {
			InitRegist();
		}
		return arrayItemList;
	}

	public static ArrayList GetItemListWithItemKind(ItemManager.ITEM_KIND itemKind) {
		ArrayList items = GetItemList();
		ArrayList itemsWithKind = new ArrayList();

		// Kinds are stored as strings, so the enum is turned into its number text, "0" or "1", for
		// the comparison.
		string itemKindStr = ((int)itemKind).ToString();
		Debug.LogError("ITEMKIND STR [" + itemKindStr + "]");
		foreach (Hashtable itemTable in items) {
			if (itemTable["itemKind"].Equals(itemKindStr)) {
				string itemTypeStr = itemTable["itemType"] as string;
				bool available = true;
				GL_ITEM_TYPE itemType = (GL_ITEM_TYPE)(int.Parse(itemTypeStr));
				// Heart packs are hidden once owned extra lives exceed a limit: any at all hides
				// the 6 pack, more than 3 hides the 3 pack, and more than 5 hides the 1 pack. With
				// 4 extra lives, only the 1 pack stays listed.
				if (itemType == GL_ITEM_TYPE.ADD_HEART_6) {
					if (LifeManager.GetAdditionalLifeCount() + Global.temporaryAdditionalLifeCount > 0) {
						available = false;
					}
				}
				else if (itemType == GL_ITEM_TYPE.ADD_HEART_3) {
					if (LifeManager.GetAdditionalLifeCount() + Global.temporaryAdditionalLifeCount > 3) {
						available = false;
					}
				}
				else if (itemType == GL_ITEM_TYPE.ADD_HEART_1) {
					if (LifeManager.GetAdditionalLifeCount() + Global.temporaryAdditionalLifeCount > 5) {
						available = false;
					}
				}

				if (available == true) {
					itemsWithKind.Add(itemTable);
				}
			}
		}
		
		return itemsWithKind;
	}

	public static string GetItemName(GL_ITEM_TYPE type) {
		if (arrayItemName == null) {
			arrayItemName = new ArrayList();
			int num = ItemInfo.Count;
			for(int i = 0; i < num; i++) {
				Hashtable table = ItemInfo.GetInfo(i);
				string itemName = table["itemName"] as string;
				Debug.Log("GetItemName - cnt:" + i + "itemName:" + itemName);
				arrayItemName.Add(itemName);
			}
		}
		// The cast type is used as a list position, so enum values must follow ItemInfo row order.
		return arrayItemName[(int)type] as string;
	}
	
	// Get Message From ItemInfo
	public static string GetWasUsedItemMessage(GL_ITEM_TYPE type) {
		if (arrayItemMessage == null) {
			arrayItemMessage = new ArrayList();
			int num = ItemInfo.Count;
			for (int i = 0; i < num; i++) {
				Hashtable table = ItemInfo.GetInfo(i);
				string message = table["message"] as string;
				arrayItemMessage.Add(message);
			}
		}
		return arrayItemMessage[(int)type] as string;
	}

	// Productから対象のアイテムを返す
	public static Hashtable GetItem(string productId) {
		ArrayList items = GetItemList();

		foreach (Hashtable itemTable in items) {
			// The first match wins; the result is null when no row has that product id.
			if (itemTable["productId"].Equals(productId)) {
				return itemTable;
			}
		}
		
		return null;
	}
	
	public static bool SetItem(Hashtable table) {
		int index = int.Parse(table["index"] as string);
		// An index outside the current list is rejected and the list is left unchanged.
		if (index < 0 || arrayItemList.Count <= index) {
			Debug.Log("SetItem:" + index + " << not found");
			return false;
		}
		
		arrayItemList[index] = table;
		
		Debug.Log("SetItem:" + index + " >> ok.");
		
		return true;
	}
	
	public static bool SetTitle(string productId, string newTitle) {
		Hashtable table = GetItem(productId);
		if (table == null) {
			Debug.Log("SetTitle:" + productId + " << not found");
			return false;
		}
		// This table is the one held in the list, so every later reader sees the change.
		table["strMessage"] = newTitle;
		
		Debug.Log("SetTitle:" + productId + " >> " + newTitle);
		
		return true;
	}
	
	public static bool SetPrice(string productId, string newStrPrice) {
		Hashtable table = GetItem(productId);
		if (table == null) {
			Debug.Log("SetPrice:" + productId + " << not found");
			return false;
		}
		table["strPrice"] = newStrPrice;
		
		Debug.Log("SetPrice:" + productId + " >> " + newStrPrice);
		
		return true;
	}
	
	public static void ClearPrice() {
		ArrayList items = GetItemList();
		foreach (Hashtable table in items) {
			table["strPrice"] = string.Empty;
		}
	}
	
	public static string[] GetItemIdStrList() {
		ArrayList items = GetItemList();
		ArrayList list = new ArrayList();
		foreach (Hashtable table in items) {
			list.Add(table["productId"]);
		}
		return ((string[])(list.ToArray(typeof(string))));
	}
}
