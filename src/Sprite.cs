/*
 * Disp is called each frame. The first call shows the set values as they are; later calls move
 * each shown value a Step toward its target. It then scales the shown rect about its centre, adds
 * posShift, copies what to draw into locals and queues a drawing closure at its depth with
 * SpriteRender.Add, which GUI draws later. IsAnime* compares the shown values with their targets,
 * and ResetAnime* jumps them there.
 */
using System;
using UnityEngine;

/// <summary>
/// A picture (or, with a null path, only a text) at a rect. Each Disp moves the shown position,
/// size, alpha, scale and angle a step toward the values set, then queues the sprite for
/// SpriteRender. The first Disp shows the values as they are.
/// </summary>
public class Sprite : CommonBase
{
	// 位置が落ち着いたとみなす差 (ピクセル) と、その他の値の差
	private const float SettleForPos = 0.5f;
	/// <summary>
	/// These floors make a move end exactly on target, so IsAnime* finally reports false.
	/// </summary>
	private const float SettleForValue = 0.002f;

	public Rect rect = new Rect(0, 0, 0, 0);
	/// <summary>The part of the texture shown, in texture coordinates.</summary>
	public Rect rectCoords = new Rect(0, 0, 1, 1);
	public ScaleMode scaleMode = ScaleMode.StretchToFill;
	public float rotAngle;
	public float animeFinenessForRot;
	/// <summary>Draws at a depth that grows with the shown scale, so an enlarged sprite comes to the front.</summary>
	public bool scaleFromDepth;
	public GUIStyle textStyle;
	public int id;

	protected Texture texture;
	protected Vector2 posShift = new Vector2(0, 0);

	private Rect rectCurrent;
	private float valAlpha;
	private float valScaleWidth;
	private float valScaleHeight;
	private float valRot;

	public Sprite(string path)
	{
		if (path != null)
		{
			texture = Resources.Load(path) as Texture;
		}
	}

	public long scaleFromDepthValue
	{
		// Example: depth 100 at a shown scale of 1.5 draws at 150.
		get { return (long)(depth * Math.Max(valScaleWidth, valScaleHeight)); }
	}

	private Rect targetRect
	{
		get { return new Rect(rect.x + offsetPosX, rect.y + offsetPosY, rect.width, rect.height); }
	}

	public virtual void Disp()
	{
		if (flgInit)
		{
			ResetAnimeForPos();
			ResetAnimeForAlpha();
			ResetAnimeForScale();
			ResetAnimeForRot();
		}
		else
		{
			Rect target = targetRect;
			float settlePos = Math.Max(animeEarlyFinishForPos, SettleForPos);
			// The early finish for scale and alpha is in hundredths and is never below the floor.
			float settleScale = Math.Max(animeEarlyFinishForScale / 100f, SettleForValue);
			rectCurrent = new Rect(
				Step(rectCurrent.x, target.x, animeFineness, settlePos),
				Step(rectCurrent.y, target.y, animeFineness, settlePos),
				Step(rectCurrent.width, target.width, animeFineness, settlePos),
				Step(rectCurrent.height, target.height, animeFineness, settlePos));
			valAlpha = Step(valAlpha, alphaColor, animeFinenessForAlpha, Math.Max(animeEarlyFinishForAlpha / 100f, SettleForValue));
			valScaleWidth = Step(valScaleWidth, scaleWidth, animeFinenessForScale, settleScale);
			valScaleHeight = Step(valScaleHeight, scaleHeight, animeFinenessForScale, settleScale);
			valRot = Step(valRot, rotAngle, animeFinenessForRot, SettleForValue);
		}
		// Cleared after the first Disp, so later changes are animated.
		ResetInit();

		// 中心を基準に拡大
		float w = rectCurrent.width * valScaleWidth;
		float h = rectCurrent.height * valScaleHeight;
		// Example: width 100 at scale 0.5 gives w 50 and x moved right by 25, keeping the centre
		// in place.
		Rect shown = new Rect(rectCurrent.x + (rectCurrent.width - w) / 2 + posShift.x, rectCurrent.y + (rectCurrent.height - h) / 2 + posShift.y, w, h);
		// The closure draws these copies, so it shows this frame's values even if the fields
		// change before SpriteRender runs.
		Texture tex = texture;
		Rect coords = rectCoords;
		ScaleMode mode = scaleMode;
		float alpha = valAlpha;
		float rot = valRot;
		string str = text;
		GUIStyle style = textStyle ?? new GUIStyle();
		Vector2 textOfs = textOffsetPosition;
		SpriteRender.Add(scaleFromDepth ? scaleFromDepthValue : depth, delegate
		{
			if (alpha <= 0)
			{
				return;
			}
			GUI.color = new Color(1, 1, 1, alpha);
			Vector2 pivot = new Vector2(shown.x + shown.width / 2, shown.y + shown.height / 2);
			GUIUtility.RotateAroundPivot(rot, pivot);
			// scaleMode applies only when the whole texture is shown; a part of it is drawn with
			// its coordinates.
			if (tex != null && coords.x == 0 && coords.y == 0 && coords.width == 1 && coords.height == 1)
			{
				GUI.DrawTexture(shown, tex, mode);
			}
			else if (tex != null)
			{
				GUI.DrawTextureWithTexCoords(shown, tex, coords);
			}
			if (!string.IsNullOrEmpty(str))
			{
				GUI.Label(new Rect(shown.x + textOfs.x, shown.y + textOfs.y, shown.width, shown.height), str, style);
			}
			// The rotation is undone, so later GUI drawing is not turned.
			GUIUtility.RotateAroundPivot(-rot, pivot);
		});
	}

	private static float Step(float current, float target, float fineness, float settle)
	{
		// Fineness is divided by frameRateForAddCnt. With a result of 4, going from 10 toward 0
		// gives 7.5.
		fineness /= Global.frameRateForAddCnt;
		if (fineness <= 1)
		{
			return target;
		}
		float next = current + (target - current) / fineness;
		// Within the settle distance the value jumps to its target.
		return Math.Abs(target - next) <= settle ? target : next;
	}

	public bool IsAnimeForPos()
	{
		Rect target = targetRect;
		return rectCurrent.x != target.x || rectCurrent.y != target.y || rectCurrent.width != target.width || rectCurrent.height != target.height;
	}

	public bool IsAnimeForAlpha()
	{
		return valAlpha != alphaColor;
	}

	public bool IsAnimeForScale()
	{
		return valScaleWidth != scaleWidth || valScaleHeight != scaleHeight;
	}

	public void ResetAnimeForPos()
	{
		rectCurrent = targetRect;
	}

	public void ResetAnimeForAlpha()
	{
		valAlpha = alphaColor;
	}

	public void ResetAnimeForScale()
	{
		valScaleWidth = scaleWidth;
		valScaleHeight = scaleHeight;
	}

	public void ResetAnimeForRot()
	{
		valRot = rotAngle;
	}
}
