using UnityEngine;

/// <summary>
/// The two buttons at the foot of a screen. A button set with a scene name changes to that scene
/// when it acts; the scene reads IsAction for everything else.
/// </summary>
public class FooterButtons : CommonBase
{
	// フッターの高さ (基準ピクセル)
	private const float valBaseWidth = 160f;
	private const float valBaseHeight = 80f;

	public CustomButton btnLeft;
	public CustomButton btnRight;
	/// <summary>Leaves each button's own lock alone instead of handing on the footer's.</summary>
	public bool disableSelectLocked;

	private string strNextSceneLeft;
	private string strNextSceneRight;

	public void SetLeftButton(Texture normal, Texture highlight, Texture select, Texture disable, string nextScene)
	{
		btnLeft = NewButton(0, normal, highlight, select, disable);
		strNextSceneLeft = nextScene;
	}

	public void SetRightButton(Texture normal, Texture highlight, Texture select, Texture disable, string nextScene)
	{
		float w = valBaseWidth * Global.GetWidthOfScreenRatio(true);
		btnRight = NewButton(Screen.width - w, normal, highlight, select, disable);
		strNextSceneRight = nextScene;
	}

	private CustomButton NewButton(float x, Texture normal, Texture highlight, Texture select, Texture disable)
	{
		float w = valBaseWidth * Global.GetWidthOfScreenRatio(true);
		float h = valBaseHeight * Global.GetHeightOfScreenRatio(true);
		CustomButton button = new CustomButton(new Rect(x, Screen.height - h, w, h));
		button.SetRes(normal, highlight, select, disable);
		button.depth = (long)GL_DEPTH_LAYER_TYPE.MENU_TOP;
		return button;
	}

	public void Disp()
	{
		DispButton(btnLeft, strNextSceneLeft);
		DispButton(btnRight, strNextSceneRight);
	}

	private void DispButton(CustomButton button, string nextScene)
	{
		if (button == null)
		{
			return;
		}
		if (!disableSelectLocked)
		{
			button.selectLocked = selectLocked;
		}
		button.Disp();
		if (button.IsAction() && !string.IsNullOrEmpty(nextScene))
		{
			CommonObject.NextScreenForShare(nextScene, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
		}
	}

	/// <summary>True while either button is held down.</summary>
	public bool IsPush()
	{
		return (btnLeft != null && btnLeft.IsPush()) || (btnRight != null && btnRight.IsPush());
	}
}
