using UnityEngine;

// 数字タイプ
public enum ROLL_NUM_TYPE
{
	/// <summary>
	/// FIGURE is 0, so a digit's type defaults to a number rather than a hyphen.
	/// </summary>
	FIGURE,		// 数字
	HYPHEN,		// ハイフン
};
