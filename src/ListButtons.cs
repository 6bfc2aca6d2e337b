using System.Collections;
using UnityEngine;

/// <summary>One button of a ListButtons, as ListButtonTools.AddListButtonInfo builds it.</summary>
public class ListButtonInfo
{
	public CustomButton btn;
	public string nextScene;
	/// <summary>Share of a slow up-and-down sway done each frame; 0 keeps the button still.</summary>
	public float shiftModeButtonAxisY;
}

public static class ListButtonTools
{
	/// <summary>Adds a button at rect; with a scene name, pushing it changes to that scene.</summary>
	public static ListButtonInfo AddListButtonInfo(ArrayList list, Rect rect, Texture normal, Texture highlight, Texture select, Texture disable, float shiftModeButtonAxisY, string nextScene)
	{
		ListButtonInfo info = new ListButtonInfo();
		info.btn = new CustomButton(rect);
		info.btn.index = list.Count;
		info.btn.SetRes(normal, highlight, select, disable);
		info.btn.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
		info.nextScene = nextScene;
		info.shiftModeButtonAxisY = shiftModeButtonAxisY;
		list.Add(info);
		return info;
	}
}

/// <summary>
/// A column of buttons (Title's menu). Each push reaches pushedCallBackFunc with the button's
/// place in the list; a button with a scene name then changes to that scene.
/// </summary>
public class ListButtons : CommonBase
{
	// 揺れ幅 (基準ピクセル)
	private const float valShiftHeight = 4f;

	private ArrayList arrayList = new ArrayList();
	private float valShiftCnt;

	public void SetButtonList(ArrayList list)
	{
		arrayList = list;
	}

	public void Disp()
	{
		valShiftCnt += Global.frameRateForAddCnt;
		float ratioHeight = Global.GetHeightOfScreenRatio(true);
		foreach (ListButtonInfo info in arrayList)
		{
			info.btn.posOfs = new Vector2(0, Mathf.Sin(valShiftCnt * info.shiftModeButtonAxisY * 2 * Mathf.PI) * valShiftHeight * ratioHeight);
			info.btn.offsetPosX = offsetPosX;
			info.btn.offsetPosY = offsetPosY;
			info.btn.selectLocked = selectLocked;
			info.btn.delegateFirstPushedFunc = delegateFirstPushedFunc;
			info.btn.pushedCallBackFunc = pushedCallBackFunc;
			info.btn.Disp();
			if (info.btn.IsAction() && !string.IsNullOrEmpty(info.nextScene))
			{
				CommonObject.NextScreenForShare(info.nextScene, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
			}
		}
	}
}
