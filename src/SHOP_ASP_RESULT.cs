using UnityEngine;

// 結果
public enum SHOP_ASP_RESULT
{
	/// <summary>
	/// NONE (0) is the default before any result is set; success is NO_ERR (1), not zero.
	/// </summary>
	NONE,			// なし
	NO_ERR,			// 成功

	ERR_ITEM_ID,	// アイテムID不正
	ERR_PAY,		// 支払いエラー
	ERR_CANCELLED,	// キャンセルされた
	ERR_UNKNOWN,	// 不明なエラー
	ERR_CLIENT_INVALID, // クライアントが不正(App Storeへのログイン中に出る)
	ERR_PAY_INVALID,	// 支払いが不正(ID/Passが間違っている) 
	ERR_PAY_NOT_ALLOWED, //  デバイスがアプリ内支払いを許可していない
	ERR_TIMEOUT,	// AppStoreに繋がらない
	ERR_RESTORE,	// リストアのエラー

	ERR_OTHER,	   // その他のエラー
};
