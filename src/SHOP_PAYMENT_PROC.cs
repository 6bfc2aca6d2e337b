using UnityEngine;

// 処理
public enum SHOP_PAYMENT_PROC
{
	/// <summary>
	/// IDLE is 0, so a new field of this type starts idle.
	/// </summary>
	IDLE, // 待機
	BUY, // 購入
	RESTORE, // リストア
	GET_ITEM_INFO, // アイテム情報取得
};
