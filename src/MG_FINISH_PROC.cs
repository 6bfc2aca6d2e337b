using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// NONE is the first member, so it is 0 and the default value of this type.
/// </summary>
public enum MG_FINISH_PROC
{
	NONE,			// なし
	
	FLASH_WAIT,		// フラッシュ待ち
	FLASH_SHOW,		// フラッシュ表示

	SETUP_WAIT,		// 設定メニュー待ち
	CHALLENGE_WAIT,	// チャレンジ抽選メニュー待ち
	
	EXIT_WAIT,		// ゲーム終了待ち
	EXIT,			// ゲーム終了
};
