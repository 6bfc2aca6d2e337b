using UnityEngine;

/// <summary>
/// A sprite that reacts to touch, and to the Android back key when hardKeyType is BACK. It shows
/// its normal, highlight (while pressed), select (while selected) or disable picture.
/// </summary>
public class CustomButton : Sprite
{
	private Texture texNormal;
	private Texture texHighlight;
	private Texture texSelect;
	private Texture texDisable;
	private float valBlinkCnt;

	/// <summary>Blinks the shown alpha; the value is the share of a blink done each frame.</summary>
	public float alphaBlink;
	public bool disabled;
	public int index;
	/// <summary>Moves the picture, not the touch area.</summary>
	public Vector2 posOfs = new Vector2(0, 0);
	public bool selected;
	/// <summary>Widens the touch area above and below the picture.</summary>
	public float touchOfsH;
	public GL_HARD_KEY_TYPE hardKeyType = GL_HARD_KEY_TYPE.NONE;

	public CustomButton(Rect rect) : base(null)
	{
		this.rect = rect;
	}

	public void LoadRes(string normal, string highlight, string select, string disable)
	{
		SetRes(Resources.Load(normal) as Texture, Resources.Load(highlight) as Texture, Resources.Load(select) as Texture, Resources.Load(disable) as Texture);
	}

	public void SetRes(Texture normal, Texture highlight, Texture select, Texture disable)
	{
		texNormal = normal;
		texHighlight = highlight;
		texSelect = select;
		texDisable = disable;
	}

	public override void Disp()
	{
		texture = disabled ? texDisable : flgPushed ? texHighlight : selected ? texSelect : texNormal;
		posShift = posOfs;

		// 点滅
		float alpha = alphaColor;
		if (alphaBlink > 0)
		{
			valBlinkCnt += alphaBlink;
			alphaColor = alpha * (0.75f + 0.25f * Mathf.Cos(valBlinkCnt * 2 * Mathf.PI));
		}
		base.Disp();
		alphaColor = alpha;

		if (disabled)
		{
			flgPushed = false;
			flgAction = false;
			return;
		}
		UpdatePush(new Rect(rect.x, rect.y - touchOfsH, rect.width, rect.height + touchOfsH * 2), index);
		if (hardKeyType == GL_HARD_KEY_TYPE.BACK && !selectLocked && Input.GetKeyDown(KeyCode.Escape))
		{
			if (delegateFirstPushedFunc != null)
			{
				delegateFirstPushedFunc(index);
			}
			Action(index);
		}
	}

	/// <summary>True while the button is held down.</summary>
	public bool IsPush()
	{
		return flgPushed;
	}

	/// <summary>True in the frame the button was let go on (or the back key pressed); reset clears it at once.</summary>
	public bool IsAction(bool reset = false)
	{
		bool result = flgAction;
		if (reset)
		{
			flgAction = false;
		}
		return result;
	}
}
