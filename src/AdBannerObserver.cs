using UnityEngine;


public class AdBannerObserver : MonoBehaviour
{
#if	UNITY_ANDROID
	public static void InitBeadAd() {
		if (Global.hideAds) {
			return;
		}
		Debug.LogError("AdBannerObserver startBeadAd");
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("initBeadAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static bool IsShownBeadAd() {
		if (Global.hideAds) {
			return false;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		return javaClass_.CallStatic<bool>("isShownBeadAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void ShowBeadAd() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("startBeadAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void InitWallAd() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("initWallAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static bool IsShownWallAd() {
		if (Global.hideAds) {
			return false;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		return javaClass_.CallStatic<bool>("isShownWallAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void ShowWallAd() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("startWallAd", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static int GetUpdateBannerInterval() {
		if (Global.hideAds) {
			return int.MaxValue;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		return javaClass_.CallStatic<int>("getUpdateInterval", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void PauseBanner() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("pauseBanner", javaObj);
	}
#endif

#if	UNITY_ANDROID
	public static void UpdateBanner() {
	}
#endif

#if	UNITY_ANDROID
	public static void ResumeBanner() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("resumeBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void ShowBanner() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("startBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void HideBanner() {
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("stopBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void ShowIconBanner() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("startIconBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static void HideIconBanner() {
		if (Global.hideAds) {
			return;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		javaClass_.CallStatic("stopIconBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static bool IsShownBanner() {
		if (Global.hideAds) {
			return false;
		}
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		return javaClass_.CallStatic<bool>("isShownBanner", javaObj);
	}
#endif
#if	UNITY_ANDROID
	public static string GetCurrentTime() {
		// インスタンスを生成
		AndroidJavaClass javaClass_ = new AndroidJavaClass ("jp.co.talbelia.evaJigsaw.fluctview");
		AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObj = javaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		// メソッド呼び出し
		return javaClass_.CallStatic<string>("getCurrentTime", javaObj);
	}
#endif
}
