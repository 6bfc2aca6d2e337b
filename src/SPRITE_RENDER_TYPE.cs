using UnityEngine;

// レンダータイプ
public enum SPRITE_RENDER_TYPE
{
	/// <summary>
	/// NORMAL is 0, the default value for a field of this type.
	/// </summary>
	NORMAL,			// 通常
	GROUP_START,	// グループ開始
	GROUP_END,		// グループ終了
};
