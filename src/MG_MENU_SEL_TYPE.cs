using UnityEngine;

// インゲームメニュー選択タイプ
public enum MG_MENU_SEL_TYPE
{
	/// <summary>
	/// NONE is -1, so ITEM is 0 and each later choice counts up from it; inserting a member
	/// renumbers all later ones.
	/// </summary>
	NONE = -1,

	// 項目
	ITEM,

	// メニュー
	SUSPENDED,		// 計画中止
	HELP,			// 遊びかた
	RETRY,			// やりなおす
	SELECT,			// 機種選択へ戻る
	TITLE,			// タイトルへ戻る
	EXIT,			// 終了
	SETUP_SOUND,	// サウンド設定
	SETUP_SELF_SHINNING, // 自動変更設定
	CONTINUE,		// つづける

	// サンドのみ
	ADD_TURN, // ターン追加

	SETUP,			// 環境設定

};
