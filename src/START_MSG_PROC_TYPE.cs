using UnityEngine;

// 処理タイプ
public enum START_MSG_PROC_TYPE
{
	/// <summary>
	/// SHOW_LABEL is 0, so a new field of this type starts at the label step.
	/// </summary>
	SHOW_LABEL,			// ラベル表示
	SHOW_COUNT,			// カウント表示
	FADEOUT_LABEL,		// ラベルフェードアウト
};
