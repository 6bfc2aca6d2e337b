global using CallBackFunc = CommonBase.CallBackFunc;

using UnityEngine;

/// <summary>
/// Base of the game's widgets: the offset, depth, alpha, scale and text settings that a widget
/// hands on to the sprites it draws, the animation fineness of each property, and the touch
/// handling of an area (UpdatePush) with its two callbacks.
/// </summary>
public class CommonBase
{
	// 押された時のコールバック (ボタンのインデックス)
	public delegate void CallBackFunc(int index);

	public float offsetPosX;
	public float offsetPosY;
	/// <summary>Draw order: a greater depth is drawn over a smaller one (see GL_DEPTH_LAYER_TYPE).</summary>
	public long depth;
	public float alphaColor = 1f;
	public float scaleWidth = 1f;
	public float scaleHeight = 1f;
	public float scaleWidthForText = 1f;
	public float scaleHeightForText = 1f;
	public Vector2 textOffsetPosition = new Vector2(0, 0);
	public string text;
	/// <summary>While locked the widget takes no touch.</summary>
	public bool selectLocked;

	/// <summary>
	/// Each frame a property moves by 1/fineness of the way left to its target; 1 or less jumps at
	/// once. The early finish ends a move when it is that close (pixels for positions, hundredths
	/// for alpha and scale).
	/// </summary>
	public float animeFineness;
	public float animeFinenessForAlpha;
	public float animeFinenessForScale;
	public float animeEarlyFinishForPos;
	public float animeEarlyFinishForAlpha;
	public float animeEarlyFinishForScale;

	/// <summary>Called with the index when a press on the area is let go on it.</summary>
	public CallBackFunc pushedCallBackFunc;
	/// <summary>Called with the index as soon as the area is pressed.</summary>
	public CallBackFunc delegateFirstPushedFunc;

	// 初期化モード: 最初の表示では目標値にそのまま合わせる
	protected bool flgInit = true;
	protected bool flgPushed;
	protected bool flgAction;

	// 初期化モードを解除
	public void ResetInit()
	{
		flgInit = false;
	}

	public void UpdatePush(Rect rect)
	{
		UpdatePush(rect, 0);
	}

	/// <summary>
	/// Follows a touch of the area (moved by the offsets): a press calls delegateFirstPushedFunc,
	/// and letting go on the area calls pushedCallBackFunc and marks the action for this frame.
	/// </summary>
	public void UpdatePush(Rect rect, int index)
	{
		flgAction = false;
		if (selectLocked)
		{
			flgPushed = false;
			return;
		}
		Rect area = new Rect(rect.x + offsetPosX, rect.y + offsetPosY, rect.width, rect.height);
		Vector2 touch = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0) && area.Contains(touch))
		{
			flgPushed = true;
			if (delegateFirstPushedFunc != null)
			{
				delegateFirstPushedFunc(index);
			}
		}
		else if (flgPushed && Input.GetMouseButtonUp(0))
		{
			flgPushed = false;
			if (area.Contains(touch))
			{
				Action(index);
			}
		}
		else if (!Input.GetMouseButton(0))
		{
			flgPushed = false;
		}
	}

	protected void Action(int index)
	{
		flgAction = true;
		if (pushedCallBackFunc != null)
		{
			pushedCallBackFunc(index);
		}
	}
}
