using UnityEngine;

// App Store 決済プラグインへの要求
public enum ASP_REQUEST_TYPE
{
	NONE,			// 要求なし
	ITEM_ID,		// アイテム情報
	BUY,			// 購入
	RESTORE_PROCESS,	// リストア
};
