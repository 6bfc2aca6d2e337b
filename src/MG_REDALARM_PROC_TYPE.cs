using UnityEngine;

// 処理タイプ
public enum MG_REDALARM_PROC_TYPE
{
	/// <summary>
	/// NONE is 0, the default of an unset field. Values follow declaration order, so adding a phase
	/// renumbers all later phases wherever they are stored or compared as numbers.
	/// </summary>
	NONE = 0,
	INIT,						// 初期化
	DARKEN,						// 暗転

	// 通常
	WAIT,						// 待機
	WAIT_DISP,					// 表示待機
	WAIT_SHOW_MESSAGE_WARNING,	// メッセージ警告の待機
	SET_SHOW_MESSAGE_WARNING,	// メッセージ警告の設定
	SET_HIDE_MESSAGE_WARNING,	// メッセージ警告の消去設定
	SHOW_MESSAGE_WARNING,		// メッセージ警告の表示
	SET_SHOW_MESSAGE_SCRAMBLE,	// メッセージスクランブルの設定
	SET_HIDE_MESSAGE_SCRAMBLE,	// メッセージスクランブルの消去設定
	SHOW_MESSAGE_SCRAMBLE,		// メッセージスクランブルの表示
	SET_RUNNING,				// 稼動の設定
	RESTART,					// リスタート

	// 稼動
	RUNNING,					// 稼働
	SET_FADEOUT_RED_ROTATE,		// フェードアウト赤回転の設定
	FADEOUT_RED_ROTATE,			// フェードアウト赤回転
	SET_FADEOUT_RED_BG,			// フェードアウト赤BGの設定
	FADEOUT_RED_BG,				// フェードアウト赤BG

	// ハズレ
	SET_BRIGHTEN,				// 明転の設定
	BRIGHTEN,					// 明転
};
