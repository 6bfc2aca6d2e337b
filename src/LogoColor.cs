using UnityEngine;

/// <summary>
/// ロゴ画面の単色版
/// </summary>
public class LogoColor : CommonObject
{
	// -------------------------------------------
	// Sprite
	// -------------------------------------------
	/// <summary>
	/// ロゴのSprite
	/// </summary>
	private Sprite sprLogo;
	
	// -------------------------------------------
	// Unity Function
	// -------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
		// タイマー起動
		TimerManager.Add(new Timer(3.0f, NextScene));
	}
	
	/// <summary>
	/// アップデート
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// 次の画面へ
	/// </summary>
	/// <param name="param"></param>
	private void NextScene(float param)
	{                                
		// Runs once, from the 3-second timer set in Start. param is not used.
		NextScreen("LogoTalbeLia", GL_FADE_TYPE.NORMAL, Global.fadeDuration);
	}

	/// <summary>
	/// OnGUI
	/// </summary>
	void OnGUI()
	{
		// 初期化処理
		if (IsInit(true)) {
			GC_Memory();	// メモリ解放
			
			// 共有画像の比率変更
			SetScreenRatioForShare();

			// 共有フォント変更
			SetFontForShare();
		}
		
		// アフィンのクリア
		SpriteRender.Clear();
		
		// ロゴ
		DispLogo();

		// 描画
		SpriteRender.Render();
	}
	
	// -------------------------------------------
	// Logic Function
	// -------------------------------------------
	/// <summary>
	/// ロゴの表示
	/// </summary>
	private void DispLogo()
	{
		// The sprite is created on the first pass and drawn only from the next pass on, so the
		// first frame shows no logo.
		if (null == sprLogo) {
			float w = ResList_LogoColor.Path_Logo_w * ratioWidth;	// 画像の横幅
			float h = ResList_LogoColor.Path_Logo_h * ratioHeight;	// 画像の縦幅
			
			sprLogo = new Sprite(ResList_LogoColor.Path_Logo);	// ロゴ
			// Centres the scaled logo: for example, screen width 1280 and w 400 give x =
			// (1280-400)/2 = 440.
			sprLogo.rect = new Rect((UnityEngine.Screen.width-w)/2, (UnityEngine.Screen.height-h)/2, w, h);	// 位置を決定
		}else{
			sprLogo.Disp();
		}
	}

	/// <summary>
	/// シーン変更通知
	/// </summary>
	new private void SceneChangeNotification()
	{
		// The timers are reset here so that no pending timer fires after the scene changes.
		Debug.Log("## SceneChangeNotification. ##");
		
		// タイマーシステムリセット
		TimerManager.Reset();
	}


}
