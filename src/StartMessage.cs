/*
 * Runs the game-start message and the privilege screen. StartMessage registers Setup as a timer
 * callback, and Setup casts its float argument to START_MSG_PROC_TYPE, scheduling another timer
 * for the label step and creating a CountDown for the count step. Its Disp marks it finished once
 * the countdown reports finishing, then closed once the countdown has closed and been released.
 * Privilege redraws its screen in OnGUI: background, footer buttons and ad line between
 * SpriteRender.Clear and SpriteRender.Render, then two text fields.
 */
using UnityEngine;

/* ゲームスタートのメッセージ */
public class StartMessage : CommonBase
{
	// 定数
	private float ratioWidth;
	private float ratioHeight;

	// 変数
	private bool flgFinished = false; // カウント終了フラグ

	// インスタンス
	private CountDown countDown = null;
	private StartNumber startNumber = null;

	private int valLevel = 0;


	/* コンストラクタ */
	public StartMessage(int level)
	{
        /* ラベル記号類の座標を求める */
		ratioWidth = Global.GetWidthOfScreenRatio();
    	ratioHeight = Global.GetHeightOfScreenRatio();
		
    	/* ラベル表示までのタイマーを設定 */
		valLevel = level;
		// The level is stored before the first Setup timer is registered.
		TimerManager.Add(new Timer(1.0f, new Timer.TimerCallBackFunc(Setup), null));
	}

	/* ラベルか数字の表示設定 */
	public void Setup(float param)
	{
		// The argument, whether it comes from a timer or from Disp, is cast to the enum;
		// FADEOUT_LABEL does nothing here.
		START_MSG_PROC_TYPE procType = (START_MSG_PROC_TYPE)param;
		switch(procType)
		{
		case START_MSG_PROC_TYPE.SHOW_LABEL: // ラベルの設定
			// The label step only schedules another Setup timer.
			TimerManager.Add(new Timer(0, new Timer.TimerCallBackFunc(Setup), null, false, 1f));
			break;
		case START_MSG_PROC_TYPE.SHOW_COUNT: // カウントの設定
			countDown = new CountDown();
			break;
		case START_MSG_PROC_TYPE.FADEOUT_LABEL:
			break;
		}
	}

	/* ゲームのスタート時の演出の表示処理 */
	public void Disp()
	{
		if (startNumber != null)
			startNumber.Disp();
		if (countDown != null)
		{
			countDown.Disp();
			// Released once closed, which IsClosed tests.
			if (countDown.IsClosed())
				countDown = null;
		}

		/* ラベルの設定 */
		if (countDown != null && !flgFinished && countDown.IsFinished())
		{
			// flgFinished makes this branch run once, and Setup(2f) goes through the same enum
			// cast as the timer calls.
			flgFinished = true;
			Setup(2f);
			return;
		}
	}

	/* カウント終了チェック */
	public bool IsFinished()
	{
		return flgFinished;
	}

	/* 全て終了チェック */
	public bool IsClosed()
	{
		// Closed requires being finished first and the countdown being released.
		if (!flgFinished) return false;
		return (countDown == null) ? true : false;
	}
}



/* 特典画面用背景 */
public class Privilege : CommonObject
{
	// テクスチャを入れる変数
	public Texture texBtnRightNormal = null;
	public Texture texBtnRightHighlight = null;
	public Texture texBtnRightSelect = null;
	public Texture texBtnRightDisable = null;

	public Texture texBtnLeftNormal = null;
	public Texture texBtnLeftHighlight = null;
	public Texture texBtnLeftSelect = null;
	public Texture texBtnLeftDisable = null;

	// グローバル変数
	private FooterButtons btnFooter;
	private AdLIne adLine = null;
	/// <summary>
	/// These fields keep the text fields' contents between frames, because GUI.TextField returns
	/// the edited text.
	/// </summary>
	private string strTextField1 = "";
	private string strTextField2 = "";

    private Sprite sprBG = null;

	/* 開始処理 */
	void Start ()
	{
	}

	/* 更新処理 */
	void Update ()
	{
	}

	/* 描画処理 */
	void OnGUI()
	{
		// 初期化も含めた全画面サイズ変更対応
		// 全てのシーンのOnGUIの先頭に実装する
		if (Global.IsInit())
			Global.SetupForInit();

		SetFontForShare ();

		// Sprites from the Disp helpers are drawn between Clear and Render, and the text fields
		// are issued after Render.
		SpriteRender.Clear();

		DispBG();

		DispFooterButtons(); // 特典画面下部表示

		DispAd();

		SpriteRender.Render();

		DispTextField();
	}

	/// <summary>
	/// Draws rect as a label whose background is a 1x1 red texture.
	/// </summary>
	void DispRect(Rect rect)
	{
		Texture2D texture = new Texture2D(1,1);
		texture.SetPixel(0, 0, Color.red);
		GUIStyle style = new GUIStyle();
		style.normal.background = texture;
		GUI.Label(rect, texture, style);
	}

	void DispTextField()
	{
		float width = Global.GetWidthOfScreenRatio();
		float height = Global.GetHeightOfScreenRatio();

		float twidth = 280 * width;
		float theight = 40f * height;
		// Centers each field on the screen and then offsets it by scaled amounts: the first 60
		// right and 100 up, the second 120 right and 120 down.
		float toffseX = (Screen.width - twidth)/2; // Screenの中心に表示する
		float toffseY = (Screen.height - theight)/2;
		
		float offseX = 60f * width;
		float offseY = -100f * height;
		
		Rect rect = new Rect(0, 0, 0, 0);
		GUIStyle style = new GUIStyle();
		GUIStyleState state = new GUIStyleState();
		state.textColor = new Color(1, 1, 1, 1);
		style.normal = state;
		style.alignment = TextAnchor.MiddleLeft;
		
		rect = new Rect(toffseX+offseX, toffseY+offseY, twidth, theight);
		strTextField1 = GUI.TextField(rect, strTextField1, style);

		twidth = 280 * width;
		theight = 40f * height;
		toffseX = (Screen.width - twidth)/2; // Screenの中心に表示する
		toffseY = (Screen.height - theight)/2;		
		offseX = 120f * width;
		offseY = 120f * height;

		rect = new Rect(toffseX+offseX, toffseY+offseY, twidth, theight);
		strTextField2 = GUI.TextField(rect, strTextField2, style);
	}

	void DispBG()
	{
		
		// Built once: a 640x1280 image scaled by the screen ratios and centered, overhanging
		// equally on each side when it is larger than the screen.
		if (sprBG == null) // 初期値設定
		{
			float width = Global.GetWidthOfScreenRatio();
    		float height = Global.GetHeightOfScreenRatio();
			float imgWidth = 640 * width;
		    float imgHeight = 1280 * height;
			sprBG = new Sprite("Texture/Privilege/07pri_bg");
			sprBG.rect = new Rect((Screen.width-imgWidth) / 2, (Screen.height-imgHeight) / 2, imgWidth, imgHeight);
		}
    	
    	if (sprBG != null)
        	sprBG.Disp();
	}
	
	/* 特典画面下部表示 */
	void DispFooterButtons()
	{
		// Built once, so the button textures are read only then; selectLocked is refreshed every
		// frame from Global.showLoading.
		if (btnFooter == null){
			btnFooter = new FooterButtons();
			btnFooter.SetRightButton(texBtnRightNormal, texBtnRightHighlight, texBtnRightSelect, texBtnRightDisable, "Title");
			btnFooter.btnRight.hardKeyType = GL_HARD_KEY_TYPE.BACK;
		}
		if(btnFooter != null){
			btnFooter.selectLocked = Global.showLoading;
			btnFooter.Disp();
		}
	}

	/* 景品ラインを表示する */
	void DispAd()
	{
		if (adLine == null)
		{
			adLine = new AdLIne();
		}

		if (adLine != null)
			adLine.Disp();
	}
	
	/* シーンが変わったときに発生するコールバック */
	void SceneChangeNotification()
	{
		Debug.Log ("## SceneChangeNotification. ##");

		// Resets TimerManager, then saves adLine's current index if adLine exists.
		TimerManager.Reset();
	
		if (adLine != null)
			adLine.SaveCurrentIndex();
	}
}
