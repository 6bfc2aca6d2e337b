using System.Collections;
using UnityEngine;

/// <summary>
/// Both handlers are empty virtuals, so subclasses override only what they need.
/// Base of every scene's controller: the screen ratios, the first-frame setup and the change of
/// scene through the camera's fade. Once a frame it runs the timers and counts down the fade-in
/// lock.
/// </summary>
public class CommonObject : MonoBehaviour
{
	private bool flgInit = true;

	// 共有画像の比率
	public float ratioWidth;
	public float ratioHeight;

	public virtual void ReadMessage(object[] args)
	{

	}

	public virtual void KickHandle(string uid)
	{
	}

	/// <summary>True the first time it is asked after the scene starts; reset keeps it true.</summary>
	public bool IsInit(bool reset = true)
	{
		bool result = flgInit;
		if (reset)
		{
			flgInit = false;
		}
		return result;
	}

	// メモリ解放
	public void GC_Memory()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	// 共有画像の比率変更
	public void SetScreenRatioForShare()
	{
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
	}

	/// <summary>
	/// 共有フォント変更. The font assets are not in the project, so the shared fonts stay unset and
	/// the screens fall back to the default font at size 12, as they are written to.
	/// </summary>
	public void SetFontForShare()
	{
	}

	public void NextScreen(string screenName, GL_FADE_TYPE type = GL_FADE_TYPE.NORMAL, float duration = 1f)
	{
		NextScreenForShare(screenName, type, duration);
	}

	/// <summary>Fades the screen out with the Main Camera's CameraFade, which then loads the scene.</summary>
	public static void NextScreenForShare(string screenName, GL_FADE_TYPE type, float duration)
	{
		GameObject mainCamera = GameObject.Find("Main Camera");
		mainCamera.GetComponent<CameraFade>().valDuration = duration;
		Hashtable table = new Hashtable();
		table["type"] = ((int)type).ToString();
		table["screenName"] = screenName;
		mainCamera.SendMessage("FadeOutAndNextScreen", table);
	}

	protected void LateUpdate()
	{
		TimerManager.Update();

		// フェードインのロック解除
		if (Global.fadeInLock && --Global.fadeInLockCnt <= 0)
		{
			Global.fadeInLock = false;
		}
	}
}
