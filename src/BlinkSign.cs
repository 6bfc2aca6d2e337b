/*
 * The constructor places the sprite 90 scaled units lower than centre at alpha 0, then retargets
 * it to 40 units lower at alpha 1, so it slides and fades in. Once the slide ends, Disp steps
 * alpha by valAlphaAdd every call, bouncing between 0 and 1. FadeOut moves it to exact centre with
 * a smoothed fade to 0, after which Disp drops the sprite and IsFinished turns true.
 */
using UnityEngine;

/// <summary>
/// Blinking sign that drops into the middle of a target rect, then blinks until FadeOut fades it
/// away.
/// </summary>
public class BlinkSign : CommonBase {

	private Sprite sprite;
	private float ratioWidth, ratioHeight;
	private float valSizeWidth;
	private float valSizeHeight;
	private Rect frameRect = new Rect(0,0,0,0);
	private bool flgAnimeDir;
	private bool flgBlinking;
	private float valAlphaAdd;

	//*****************************
	// publics.
	//*****************************
	public BlinkSign(string resName,
					float sizeWidth,
					float sizeHeight,
					Rect targetRect,
					float alphaAdd=0.2f,
		            float waitSec = 0)
	{
		frameRect = targetRect;
		ratioWidth = Global.GetWidthOfScreenRatio();
		ratioHeight = Global.GetHeightOfScreenRatio();
		valSizeWidth = sizeWidth;
		valSizeHeight = sizeHeight;
		valAlphaAdd = alphaAdd;

		float width = sizeWidth * ratioWidth;
		float height = sizeHeight * ratioHeight;
		float posX = frameRect.x + (frameRect.width/2) - (width/2);
		float posY = frameRect.y + (frameRect.height/2) - (height/2) + 40.0f * ratioHeight;
		float posSrcY = frameRect.y + (frameRect.height/2) - (height/2) + 90.0f * ratioHeight;

		sprite = new Sprite (resName);
		sprite.rect = new Rect (posX, posSrcY, width, height);
		sprite.scaleMode = ScaleMode.StretchToFill;
		sprite.alphaColor = 0.0f;
		sprite.animeFineness = 10.0f;
		sprite.animeFinenessForAlpha = 10.0f;
		sprite.ResetAnimeForPos();
		sprite.ResetAnimeForAlpha();

		// The draw at the start rect and alpha 0 comes before the final rect and alpha are set,
		// giving the position and alpha animations their starting point.
		sprite.Disp();
		sprite.alphaColor = 1.0f;
		sprite.rect = new Rect (posX, posY, width, height);

		flgBlinking = true;

		// With waitSec 0 the sign blinks until FadeOut is called from outside.
		if (waitSec > 0) {
			TimerManager.Add (new Timer (waitSec, FadeOut, null));
		}
	}

	public void Disp()
	{
		if (sprite != null)
        {
			sprite.Disp ();
			if (!sprite.IsAnimeForPos() && 
				flgBlinking) {
				if (flgAnimeDir == false)
                {
					// Fineness 0 is set on every blink step; with the default 0.2 step one full
					// blink takes roughly ten Disp calls.
					sprite.animeFinenessForAlpha = 0;
					sprite.alphaColor = sprite.alphaColor - valAlphaAdd;
					if (sprite.alphaColor <= 0.0f)
                    {
						sprite.alphaColor = 0.0f;
						flgAnimeDir = true;
					}
				}
                else
                {
					sprite.animeFinenessForAlpha = 0;
					sprite.alphaColor = sprite.alphaColor + valAlphaAdd;
					if (sprite.alphaColor >= 1.0f)
                    {
						sprite.alphaColor = 1.0f;
						flgAnimeDir = false;
					}
				}
			}
			// Blinking always leaves fineness at 0, so this release fires only after FadeOut
			// restores a nonzero fineness and the fade reaches zero.
			if (sprite.animeFinenessForAlpha != 0 &&
			    	sprite.alphaColor == 0.0f &&
			    	!sprite.IsAnimeForAlpha()) {
			    sprite = null;
			}
		}
	}

	/// <summary>
	/// The float parameter lets this serve as a Timer callback; calling it after the sprite is gone
	/// does nothing.
	/// </summary>
	public void FadeOut(float param=0)
	{
		if (sprite == null) {
			return;
		}

		flgBlinking = false;

		float width = valSizeWidth * ratioWidth;
		float height = valSizeHeight * ratioHeight;
		float posX = frameRect.x + (frameRect.width/2) - (width/2);
		// The fade ends at the exact centre of the target rect, without the 40-unit offset used
		// while blinking.
		float posY = frameRect.y + (frameRect.height/2) - (height/2);

		sprite.alphaColor = 1.0f;
		sprite.ResetAnimeForAlpha ();
		sprite.animeFinenessForAlpha = 10;
		sprite.alphaColor = 0.0f;
		sprite.rect = new Rect (posX, posY, width, height);
	}

	public bool IsFinished()
	{
		if (sprite == null) {
			return true;
		}
		return false;
	}
}
