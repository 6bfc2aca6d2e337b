/*
 * Shows a full-screen Android ad once and moves to the next scene when it closes. Each OnGUI pass
 * runs global and scene setup, clears and renders sprites, asks AdBannerObserver to show the ad on
 * the first pass, then polls IsShownBeadAd. On the first pass that reports false it loads
 * Global.nextSceneAfterAdSplash, or SelectPuzzle when that is null or empty.
 */
using UnityEngine;

public class AdSplash : CommonObject
{
	private Sprite sprBG;
	private bool _moveToNextScene;
	private bool _showAd;
	private static int _loadCount;

	//*********************************/
	// MonoBehaviour overrided method.
	//*********************************/


	// Use this for initialization
	void Start ()
    {
		Debug.LogError("AdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplash  ");
        _loadCount = 0;
		_showAd = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

	// Window処理が回った時に呼ばれる
	void OnGUI ()
	{
		//***************************/	
		// 初期化処理.
		//***************************/	
		if (Global.IsInit()) {
			Global.SetupForInit();
		}
		if (IsInit()) {
			GC_Memory();
			SetScreenRatioForShare();
			SetFontForShare();
		}
		
		//***************************/
		// Objectとかをdispする前に呼ぶ処理
		//***************************/
		SpriteRender.Clear();
		SpriteRender.Render();
		
		//***************************/	
		// Object表示.
		//***************************/
		if (!_showAd)
        {
			Debug.LogError("3AdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplashAdSplash  ");
			AdBannerObserver.ShowBeadAd();
			_showAd = true;
		}
		// _moveToNextScene keeps NextScene from being called again on later passes before the
		// switch happens. With Global.hideAds set, IsShownBeadAd returns false, so the scene moves
		// on during the very first pass.
		if (!_moveToNextScene &&
			!AdBannerObserver.IsShownBeadAd())
        {
            _moveToNextScene = true;
            
            if (Global.nextSceneAfterAdSplash == null || Global.nextSceneAfterAdSplash.Length == 0) {
				Debug.Log("next schene is not foundec");
				Global.NextScene("SelectPuzzle");
			}
            else {
                Global.NextScene(Global.nextSceneAfterAdSplash);
			}
		}
	}

	private void DispBG()
	{
		if (sprBG == null) {
			// The background is scaled by the reverse screen ratios and centred on the screen.
			float ratio_width = Global.GetWidthOfScreenRatioRev();
			float ratio_height = Global.GetHeightOfScreenRatioRev();
			float width = ResList_Title.Path_Bg_w * ratio_width;
			float height = ResList_Title.Path_Bg_h * ratio_height;

			sprBG = new Sprite (ResList_Title.Path_Bg);
			sprBG.rect = new Rect ((Screen.width-width)/2, (Screen.height-height)/2, width, height);
			sprBG.scaleMode = ScaleMode.StretchToFill;
		}
		if (sprBG != null) {
			sprBG.Disp ();
		}
	}

}
