using UnityEngine;

/// <summary>An invisible button over the whole screen: a tap anywhere calls pushedCallBackFunc.</summary>
public class ScreenButton : CommonBase
{
	public void Disp()
	{
		UpdatePush(new Rect(0, 0, Screen.width, Screen.height), 0);
	}
}
