/*
 * Draws a full-screen texture over the scene, moves its alpha toward a target on each GUI pass,
 * and links the background music volume to that alpha. FadeIn and FadeOut set the target,
 * duration, step size and direction; the Hashtable wrappers also record a scene name. OnGUI
 * advances the alpha and draws the overlay and an optional loading label. When the alpha reaches 0
 * or 1 it stops and asks Global for the stored scene. At the end of every OnGUI pass, UpdateForBGM
 * sets the volume to a ramped value times a gain taken from the alpha.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraFade : MonoBehaviour {
	public Texture2D texFade = null;
	public float valDuration;
	public float valStartAlpha = 1f;
	public int valGuiDepth = -1000;
	public bool fadeIntoScene = true;

	/// <summary>
	/// Tint for the overlay. OnGUI writes the current opacity into its alpha channel and leaves the
	/// other channels as set.
	/// </summary>
	public Color colAlpha = new Color(1, 1, 1, 0);
	public Color colLoading = new Color(1, 1, 1, 1);

	public AudioClip audioBGM = null;
	public AudioClip audioSpecial = null;

	private float valCurrentDuration;
	private float valTargetAlpha;
	private float valAlphaDifference;

	public GL_FADE_TYPE enumType = GL_FADE_TYPE.NORMAL;
	private GL_FADE_TYPE enumCurrentType;
	private float valCurrentAlpha = 1;
	/// <summary>
	/// Sign of each alpha step: -1 moves toward clear, 1 toward opaque, and 0 means idle.
	/// </summary>
	private int valDirection = -1;
	private GUIStyle styleBackground = new GUIStyle();
	private GUIStyle styleLoading = new GUIStyle();
	private string strNextScene = null;
	private Sprite sprLoading = null;
	private Texture2D texDummy = null;
	/// <summary>
	/// The final volume is valCurrentVolume, a 0 to 1 ramp moved by valAddVolume on each call,
	/// times valOfsVolume, the gain derived from the overlay alpha.
	/// </summary>
	private float valCurrentVolume = 1;
	private float valOfsVolume = 0;
	private float valAddVolume = 0;

	/**
	* フェードイン＆次シーン
	*/
	public void FadeInAndNextScreen(Hashtable table)
	{
		// The "type" entry must be a string holding the integer of a GL_FADE_TYPE, or int.Parse
		// throws. The duration always comes from valDuration, not from the table.
		GL_FADE_TYPE valType = (GL_FADE_TYPE)int.Parse(table["type"] as string);
		float valDur = valDuration;

		// 次のスクリーン
		strNextScene = table["screenName"] as string;

		// Reset
		FadeIn(valType, valDur, 0);
	}

	/**
	* フェードアウト＆次シーン
	*/
	public void FadeOutAndNextScreen(Hashtable table)
	{
		// Parses the table the same way as the fade-in wrapper. This fade runs to full opacity, so
		// the scene change comes once the screen is covered.
		GL_FADE_TYPE valType = (GL_FADE_TYPE)int.Parse(table["type"] as string);
		float valDur = valDuration;

		// 次のスクリーン
		strNextScene = table["screenName"] as string;

		// Reset
		FadeOut(valType, valDur, 1);
	}

	/**
	* フェードイン開始
	*/
	public void FadeIn(GL_FADE_TYPE type, float duration, float to = 0)
	{
		enumCurrentType = type;
		valCurrentDuration = duration;
		valTargetAlpha = to;

		// Clamp01 turns a negative gap into 0, so a fade in toward a target above the current
		// alpha takes zero-sized steps. OnGUI adds gap × deltaTime / duration per pass, so the
		// fade lasts about duration seconds. For example, going from 1 to 0 over 2 s lowers the
		// alpha by 0.5 per second.
		valAlphaDifference = Mathf.Clamp01(valCurrentAlpha - valTargetAlpha);
		valDirection = -1;

		Debug.Log("FadeIn - duration:" + duration);
	}

	/**
	* フェードアウト開始
	*/
	public void FadeOut(GL_FADE_TYPE type, float duration, float to = 0)
	{
		enumCurrentType = type;
		valCurrentDuration = duration;
		valTargetAlpha = to;

		// Clamp01 turns a negative gap into zero, so a fade out requested while alpha is already
		// at or above the target makes no progress and ends on its next step.
		valAlphaDifference = Mathf.Clamp01(valTargetAlpha - valCurrentAlpha);
		valDirection = 1;

		Debug.Log("FadeOut - duration:" + duration);
	}

	/**
	* 初期化＆開始
	*/
	public void Start()
	{
		// This clear 1×1 texture is only the label content. What appears on screen is
		// styleBackground's background, texFade, tinted by GUI.color.
		texDummy = new Texture2D(1, 1);
		texDummy.SetPixel(0, 0, Color.clear);

		styleBackground.normal.background = texFade;

		GUIStyleState gsState = new GUIStyleState();
		gsState.textColor = new Color(1, 1, 1, 1);
		styleLoading.normal = gsState;

		// The overlay starts at the inspector alpha. With fadeIntoScene set, it then clears to 0
		// over valDuration.
		valCurrentAlpha = valStartAlpha;

		if (fadeIntoScene)
		{
			FadeIn(enumType, valDuration, 0);
		}

		if (audioBGM != null)
		{
			// The music starts silent. Because valOfsVolume is 0, it stays silent until OnGUI
			// derives the gain from the overlay alpha.
			audio.volume = 0;
			audio.clip = audioBGM;
			audio.loop = true;
			audio.Play();

			valOfsVolume = 0;
		}
	}

	/**
	* OnGUI
	*/
	public void OnGUI()
	{
		// Fade-outs always advance. Fade-ins wait while Global.fadeInLock is set, and direction 0
		// skips stepping entirely.
		if (valDirection == 1 || (valDirection == -1 && !Global.fadeInLock))
		{
			// Steps only while the alpha is still on the approach side of the target.
			if (valDirection == -1 && valCurrentAlpha >= valTargetAlpha ||
				valDirection == 1 && valCurrentAlpha <= valTargetAlpha)
			{
				// Fade
				valCurrentAlpha += valDirection * valAlphaDifference * (Time.deltaTime / valCurrentDuration);

				// Check
				valCurrentAlpha = Mathf.Clamp01(valCurrentAlpha);

				// Completion tests the ends of the range, 0 and 1, not valTargetAlpha.
				if (valDirection == -1 && valCurrentAlpha == 0 ||
					valDirection == 1 && valCurrentAlpha == 1)
				{
					// When a fade-in finishes, the loading label and the black-out suppression
					// flag are cleared.
					if (valDirection == -1)
					{
						Global.showLoading = false;
						Global.disabledFadeBlackOut = false;
					}

					// Reset
					valDirection = 0;
					// The screen is snapped to the exact target, and the zero direction stops
					// further steps until FadeIn or FadeOut is called again. The music gain
					// follows, so a clear screen gives full volume.
					valCurrentAlpha = valTargetAlpha;
					valOfsVolume = 1 - valCurrentAlpha;

					// 次のScreenへ
					if (strNextScene != null)
					{
						Global.NextScene(strNextScene);
					}
				}
			}
		}

		// Drawing happens whenever any alpha remains, even when no fade is running. The NONE type
		// draws nothing.
		if (valCurrentAlpha > 0f)
		{
			switch (enumCurrentType)
			{
				case GL_FADE_TYPE.NONE:
					break;
				
				case GL_FADE_TYPE.NORMAL:
					// The music gain tracks the overlay: an alpha of 0.25 gives a gain of 0.75.
					valOfsVolume = 1 - valCurrentAlpha;
					// While disabledFadeBlackOut is set, colAlpha keeps its last written alpha, so
					// the overlay stays at that opacity.
					if (!Global.disabledFadeBlackOut)
					{
						colAlpha.a = valCurrentAlpha;
					}

					GUI.color = colAlpha;
					GUI.depth = valGuiDepth;

					// The rect starts 10 pixels off-screen at the left and top and ends at the
					// right and bottom edges.
					GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), texDummy, styleBackground);

					if (Global.showLoading)
					{
						// The loading sprite is built on the first pass that shows loading, and is
						// drawn only from the next pass on.
						if (sprLoading == null)
						{
							float valWidth = Global.GetWidthOfScreenRatio(true);
							float valHeight = Global.GetHeightOfScreenRatio(true);

							GUIStyle gsState = new GUIStyle();
							GUIStyleState gsStateWhite = new GUIStyleState();
							gsStateWhite.textColor = new Color(1, 1, 1, 1);
							gsState.normal = gsStateWhite;
							gsState.alignment = TextAnchor.MiddleLeft;

							if (Global.fontForMessage != null)
							{
								gsState.font = Global.fontForMessage;
							}
							else
							{
								gsState.fontSize = 12;
							}

							sprLoading = new Sprite(null);
							sprLoading.rect = new Rect(30f * valWidth, 30f * valHeight, Screen.width, 30f);
							sprLoading.text = "Now Loading...";
							sprLoading.textStyle = gsState;
							sprLoading.scaleWidthForText = valWidth;
							sprLoading.scaleHeightForText = valHeight;
						}
						else
						{
							SpriteRender.Clear();

							if (!Global.disabledFadeBlackOut)
							{
								sprLoading.alphaColor = valCurrentAlpha;
								sprLoading.Disp();
							}

							SpriteRender.Render();
						}
					}

					break;
			}
		}

		// ローディング中フラグ
		Global.fadingForCameraFade = IsBlackOut();

		UpdateForBGM();
	}

	/**
	* BGM
	*/
	public void UpdateForBGM()
	{
		// The ramp moves 0.05 per call, so a full ramp takes 20 calls. Because it runs once per
		// OnGUI pass, and OnGUI can run several times per frame, the ramp is not tied to elapsed
		// time.
		if (valAddVolume > 0)
		{
			valCurrentVolume += valAddVolume;
			if (valCurrentVolume >= 1)
			{
				valCurrentVolume = 1;
				valAddVolume = 0;
			}
		}
		else if (valAddVolume < 0)
		{
			valCurrentVolume += valAddVolume;
			if (valCurrentVolume <= 0)
			{
				valCurrentVolume = 0;
				valAddVolume = 0;
			}
		}
		// Example: a ramp of 0.5 with an overlay alpha of 0.2 gives a volume of 0.5 × 0.8 = 0.4.
		// When Global.enabledSoundForSetup is off, the volume is 0.
		audio.volume = Global.enabledSoundForSetup ? valCurrentVolume * valOfsVolume : 0;
	}

	public void FadeOutForBGM()
	{
		valAddVolume = -0.05f;

		Debug.Log("### FadeOutForBGM ###");
	}

	public void FadeInForBGM(Hashtable hash)
	{
		string str = hash["type"] as string;
		// The "type" entry must parse as a BGM_PLAY integer. A value matching neither case keeps
		// the current clip and restarts it from silence.
		BGM_PLAY play = (BGM_PLAY)(int.Parse(str));

		switch (play)
		{
			case BGM_PLAY.SPECIAL:
				audio.clip = audioSpecial;
				break;

			case BGM_PLAY.NORMAL:
				audio.clip = audioBGM;
				break;
		}

		audio.volume = 0;
		audio.loop = true;
		audio.Play();

		valCurrentVolume = 0;
		valAddVolume = 0.05f;
		Debug.Log("### FadeInForBGM ###");
	}

	/**
	* BlackOut
	*/
	public bool IsBlackOut()
	{
		if (valCurrentAlpha != 0)
		{
			return true;
		}

		return false;
	}
	
	/**
	* フェード中
	*/
	public bool IsAction()
	{
		// Returns true during any fade, including a fade-in held by Global.fadeInLock.
		if (valDirection == 0)
		{
			return false;
		}

		return true;
	}

	/**
	* Wait Next Scene.
	*/
	public IEnumerator NextSceneWait(float time)
	{
		// Must run as a coroutine. After the wait it requests whatever scene the last wrapper call
		// stored.
		yield return new WaitForSeconds(time);

		Global.NextScene(strNextScene);
	}
}
