/*
 * Shows one centered logo for 3.5 seconds, then fades to the LogoTalbeLia scene. Start schedules
 * the timer, OnGUI does one-time memory, screen and font setup when IsInit(true) is true, then
 * redraws the logo every pass.
 */
using UnityEngine;

[AddComponentMenu("Game/Title/LogoValravik")]
public class LogoValravik : CommonObject
{
	private Sprite	sprLogo=null;		// ImageView
	
	//***********************************************************
	// System
	//***********************************************************
	// 初期化
	void Start()
	{
		// The logo stays up 3.5 s before moving to LogoTalbeLia.
		TimerManager.Add( new Timer(3.5f,this.NextScene,null, false, 0.0f,"No Name") );
	}

	void Update(){}
	
	// シーン遷移
	void NextScene(float param)
	{
		NextScreen("LogoTalbeLia",GL_FADE_TYPE.NORMAL,Global.fadeDuration);
	}
	
	// 描画処理
	void OnGUI()
	{
		if(IsInit(true))
		{
			GC_Memory();
			SetScreenRatioForShare();
			SetFontForShare();
		}
		SpriteRender.Clear();
		
		// LOGOの表示
		this.DispLogo();
		SpriteRender.Render();
	}

	// LOGOの表示
	void DispLogo()
	{
		// The first call only builds the sprite and draws nothing; from the next OnGUI pass on,
		// the logo is displayed.
		if ( this.sprLogo == null )
		{		
			// 画面サイズにあわせて大きく表示
			float	w	= ResList_LogoValravik.Path_Logo_w * this.ratioWidth;
			float	h	= ResList_LogoValravik.Path_Logo_h * this.ratioHeight;
			
			this.sprLogo							= new Sprite( ResList_LogoValravik.Path_Logo );
			this.sprLogo.rect						= new Rect( (Screen.width-w)/2,(Screen.height-h)/2, w,h );
			this.sprLogo.scaleMode					= ScaleMode.StretchToFill;
		}
		else{ this.sprLogo.Disp(); }
	}
	
	void SceneChangeNotification()
	{
		Debug.Log("## SceneChangeNotification. ##");
		TimerManager.Reset();
	}	
}
