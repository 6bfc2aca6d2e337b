using UnityEngine;

// メッセージタイプ
public enum MG_MESSAGE_TYPE
{
	/// <summary>
	/// NONE is 0, the default; inserting a member renumbers every later message type.
	/// </summary>
	NONE = 0,

	START,				// スタート
	COMPLETE,			// コンプリート
	NEW_CHALLENGE,		// チャレンジ挑戦
	LEVEL_UP,			// レベルアップ挑戦

	SLOT_BAR,			// バー絵柄
	SLOT_SEVEN,			// 7絵柄
	BEGIN_GIVEUP,		// 諦めた

	COUNTDOWN,			// カウントダウン
	EXIT_AT_GIVEUP,		// 諦めから終了
	EXIT,				// 終了
};
