/*
 * Plays a frame-by-frame logo animation on a background, then moves to the Title scene. Update
 * loads one numbered frame sprite per call into arraySprite, while UpdateForPatternAnime steps
 * through the frames loaded so far on a timer. OnGUI starts LifeManager.Initialize when
 * IsInit(true) is true and draws the background and current frame each pass. Once the last loaded
 * frame is reached, a timer calls NextScene, which waits for LifeManager to finish initializing
 * before fading to Title.
 */
using UnityEngine;

[AddComponentMenu("Game/Title/LogoTalbeLia")]
public class LogoTalbeLia : CommonObject
{
	private System.Collections.ArrayList arraySprite=new System.Collections.ArrayList();	// 配列
	private Sprite	spriteCurrent=null;		// ImageView
	private Sprite	sprBG=null;		// ImageView
	private Sprite	sprLogo=null;		// ImageView
	/// <summary>
	/// Index of the frame shown; -1 means no frame has been picked yet.
	/// </summary>
	private int		valCnt						=-1;			// 現在のカウント
	/// <summary>
	/// The first frame appears after this 2.0 s delay; afterwards the tick is reset to
	/// valWaitTickMax, so frames change every 0.05 s.
	/// </summary>
	private float	valWaitTick					=2.0f;			// ウェイトティック
	private float	valWaitTickMax				=0.05f;			// ウェイトティック

	private int _currentAnimeIndex = 0;
	
	//***********************************************************
	// System
	//***********************************************************
	// 初期化
	void Start()
	{
		Debug.Log("#######Logo Start");
		
		// 画面の比率をFINAL値に合わせる--必ず最初にコールする事
		this.SetScreenRatioForShare();
		this.SetFontForShare();
	}

	void Update()
	{
		// Post-increment makes the index 0, 1, 2… so one frame is loaded per Update; once past the
		// last file, the load returns early.
		LoadForPatternAnime(_currentAnimeIndex++);
		
		// パターンアニメーション処理
		UpdateForPatternAnime();
	}

	// パターンアニメーション処理
	void UpdateForPatternAnime()
	{
		// With no frames loaded and Global.showLoading set, the countdown is held so the 2 s delay
		// starts only once frames exist.
		if ( this.arraySprite.Count == 0 && Global.showLoading ) { return; }

		this.valWaitTick -= Time.deltaTime;
		if ( this.valWaitTick <= 0.0f )
		{
			this.valWaitTick  = this.valWaitTickMax;
			// Frames can still be loading here, so the end is judged against the current Count,
			// not the full range.
			if ( this.valCnt < this.arraySprite.Count-1 ) { ++this.valCnt; }
			else if ( this.valCnt > 0 )
			{
				TimerManager.Add( new Timer(ResList_LogoTalbeLia.Next_Wait_Tick,this.NextScene,null, false, 0.0f,"No Name") );
				if ( !Global.IsInitializeLibrary() )
				{
					Global.SetInitializeLibrary(true);
					string _input	=
						"crgJ2tU8aZXca3c32kpVciLwo5ASvYN8gyKS/kZlDdnTmsRYXgwhhsgPp4vSeT8AYAn4sjKp85JDkH5qmR//7HhzUFoei3m7hesXAvyLfT3iFgOcIOvybb6M6s+GT/0rrW6YQNFBUaUhGCFbkkqsbGUInwDvWiB6O8GL7YSxF1iimAsndzGM+t5hvEoeOi/Qkz5NUlJO8vFjXrI+UMpcfu1nLCCYqFaR/4ymeJ+mYH/KTdfUwdlNgUryqjtxuQEOKRHw3HPp2p8LYZzK09ZeEZRtXiw+/0wTCQGuWln+RlNpMOW5ATXJE/m60M50sTp1wW+5vpjAAE9N4HIRiMedBkKSQwaMqFfu0TxqWId5fVZGvGmX44JMtriAwplGLBUSnmxKWPJbXUSefu9XruEv8M3SkM6nLcULZYx3GgF9LSt9KyEZa/Lkj808+AtnXWnbxRsRWLhREuOV0cBUgVlD8uJaWGq4kS9XYTQWjpRTe/Ff+bqbSh7TxNF50lCzdKXUMqcHToPmm9qXOJYUCJAl6g==";
					string _output	= Global.DecryptString(_input, "PASSWORD_PLACEHOLDER", "SALT_PLACEHOLDER");
				}
				// A large negative value keeps valCnt below zero for a very long time, so
				// spriteCurrent stays on the last frame and this branch does not schedule
				// NextScene again.
				this.valCnt = -100000000;
			}
			
			if ( this.valCnt >= 0 ) { this.spriteCurrent = this.arraySprite[this.valCnt] as Sprite; }
		}
	}
	
	// シーン遷移
	void NextScene(float param)
	{
		// Polls once per second until LifeManager reports its initialization is finished.
		if(LifeManager.IsFinInitialize())
			NextScreen("Title",GL_FADE_TYPE.NORMAL,Global.fadeDuration);
		else
			TimerManager.Add( new Timer(1.0f,this.NextScene,null, false, 0.0f,"No Name") );
	}
	
	// 描画処理
	void OnGUI()
	{
		SpriteRender.Clear();
		if(IsInit(true))
		{
			StartCoroutine(LifeManager.Initialize());
		}
		
		// BGの表示
		this.DispBG(); 
		
		// パターンアニメーション表示処理
		this.DispForPatternAnime(); 
		
		SpriteRender.Render();
	}
	
	// パターンアニメーション表示処理
	void DispForPatternAnime()
	{
		if ( this.spriteCurrent != null ) { this.spriteCurrent.Disp(); }
	}
		
	void SceneChangeNotification()
	{
		TimerManager.Reset();
	}
	
	// ロゴのロード
	void LoadForPatternAnime(int index)
	{
		// Indexes are offsets from Path_Logo_Start; stopping past Path_Logo_End leaves arraySprite
		// holding every frame in order.
		if ( (index + ResList_LogoTalbeLia.Path_Logo_Start) > ResList_LogoTalbeLia.Path_Logo_End ) { return; }
				
		float w	= ResList_LogoTalbeLia.Path_Logo_w * this.ratioWidth;
		float h	= ResList_LogoTalbeLia.Path_Logo_h * this.ratioHeight;
		// The frame number is zero-padded to four digits, e.g. 12 becomes "0012".
		string path = ResList_LogoTalbeLia.Path_Logo + string.Format( "{0:D4}", index+ResList_LogoTalbeLia.Path_Logo_Start );
		Sprite	sprTemp	= new Sprite( path );
		// Centers the scaled frame: the left edge is half the leftover screen width, and likewise
		// for the top.
		sprTemp.rect		= new Rect( (Screen.width-w)/2,(Screen.height-h)/2, w,h );
		sprTemp.scaleMode	= ScaleMode.StretchToFill;
		this.arraySprite.Add( sprTemp );
	}
	
	/// <summary>
	/// Loads the whole Path_Logo_Start..Path_Logo_End range in a single loop instead of one frame
	/// per Update.
	/// </summary>
	void LoadForPatternAnime()
	{
		float w	= ResList_LogoTalbeLia.Path_Logo_w * this.ratioWidth;
		float h	= ResList_LogoTalbeLia.Path_Logo_h * this.ratioHeight;
		for ( int i=ResList_LogoTalbeLia.Path_Logo_Start;i<=ResList_LogoTalbeLia.Path_Logo_End;++i )
		{
			string path = ResList_LogoTalbeLia.Path_Logo + string.Format( "{0:D4}", i );
			Sprite	sprTemp	= new Sprite( path );
			sprTemp.rect		= new Rect( (Screen.width-w)/2,(Screen.height-h)/2, w,h );
			sprTemp.scaleMode	= ScaleMode.StretchToFill;
			this.arraySprite.Add( sprTemp );
		}
	}
	
	// 背景BGの表示
	void DispBG()
	{
		// 途中で出てくる黒BGを消すため、ここで先に生成しました
		if ( this.sprBG == null )
		{		
			float width=Screen.width;
			float height=Screen.height;
			
			this.sprBG = new Sprite("Texture/Common/Bg/dot_white");
			// Because width and height equal the screen size, this rect works out to the full
			// screen from (0,0).
			this.sprBG.rect				= new Rect( (Screen.width-width)/2,(Screen.height-height)/2, width,height );
			this.sprBG.scaleMode		= ScaleMode.StretchToFill;
			
			Debug.Log("DispBG DispBGDispBGDispBGDispBGDispBGDispBGDispBG DispBG DispBG DispBGDispBG");
		}
		
		// BGの表示
		if ( this.sprBG != null ) { this.sprBG.Disp(); }
	}
}
