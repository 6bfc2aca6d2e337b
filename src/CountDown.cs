/*
 * Plays a timed "3, 2, 1, start" sequence of sprites at the screen centre. The constructor builds
 * four sprites, all transparent, and schedules the first step with TimerManager. After that, each
 * Setup call changes one sprite and schedules the next step as a new Timer whose parameter carries
 * the next COUNT_DOWN_PROC_TYPE. The chain therefore advances only while TimerManager.Update runs
 * each frame. Disp must be called every frame to draw, and IsFinished and IsClosed report how far
 * the sequence has got.
 */
using UnityEngine;

public class CountDown : CommonBase {

	//縮尺
	float ratioWidth;
	float ratioHeight;
	
	float screenWidthHalf;
	float screenHeightHalf;
	
	//スプライト
	Sprite spriteCnt1;
	Sprite spriteCnt2;
	Sprite spriteCnt3;
	Sprite spriteStart;
	//CT演出完了フラグ
	bool flgFinished;
	
	
	//----------------------------------------
	//初期化
	//----------------------------------------
	//------------------------------
	public CountDown() {
		
		float _w = 0f;
		float _h = 0f;
		
		// The ratios are read once here; every size below is a resource design size multiplied by
		// them.
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
		
		screenWidthHalf = Screen.width / 2f;
		screenHeightHalf = Screen.height / 2f;
		
		//「1」
		_w = ResList_Common.Path_CntDown_1_w * ratioWidth;
		_h = ResList_Common.Path_CntDown_1_h * ratioHeight;
		spriteCnt1 = new Sprite(ResList_Common.Path_CntDown_1);
		spriteCnt1.scaleMode = ScaleMode.StretchToFill;
		// Centres the sprite on screen: with Screen.width 640 and _w 200, x = 320 - 100 = 220, so
		// it spans 220 to 420; the same holds vertically with the height.
		spriteCnt1.rect = new Rect(screenWidthHalf - _w / 2f, screenHeightHalf - _h / 2f, _w, _h);
		// Starts fully transparent, so nothing shows until its step sets alpha to 1;
		// ResetAnimeForAlpha runs after alpha and fineness are set.
		spriteCnt1.alphaColor = 0f;
		spriteCnt1.animeFinenessForAlpha = 20f;
		spriteCnt1.animeFinenessForScale = 20f;
		spriteCnt1.ResetAnimeForAlpha();
		

		//「2」
		_w = ResList_Common.Path_CntDown_2_w * ratioWidth;
		_h = ResList_Common.Path_CntDown_2_h * ratioHeight;
		spriteCnt2 = new Sprite(ResList_Common.Path_CntDown_2);
		spriteCnt2.scaleMode = ScaleMode.StretchToFill;
		spriteCnt2.rect = new Rect(screenWidthHalf - _w / 2f, screenHeightHalf - _h / 2f, _w, _h);
		spriteCnt2.alphaColor = 0f;
		spriteCnt2.animeFinenessForAlpha = 20f;
		spriteCnt2.animeFinenessForScale = 20f;
		spriteCnt2.ResetAnimeForAlpha();

		//「3」
		_w = ResList_Common.Path_CntDown_3_w * ratioWidth;
		_h = ResList_Common.Path_CntDown_3_h * ratioHeight;
		spriteCnt3 = new Sprite(ResList_Common.Path_CntDown_3);
		spriteCnt3.scaleMode = ScaleMode.StretchToFill;
		spriteCnt3.rect = new Rect(screenWidthHalf - _w / 2f, screenHeightHalf - _h / 2f, _w, _h);
		spriteCnt3.alphaColor = 0f;
		spriteCnt3.animeFinenessForAlpha = 20f;
		spriteCnt3.animeFinenessForScale = 20f;
		spriteCnt3.ResetAnimeForAlpha();

		//「はじめ」
		_w = ResList_Common.Path_CntDown_Start_w * ratioWidth;
		_h = ResList_Common.Path_CntDown_Start_h * ratioHeight;
		spriteStart = new Sprite(ResList_Common.Path_CntDown_Start);
		spriteStart.scaleMode = ScaleMode.StretchToFill;
		spriteStart.rect = new Rect(screenWidthHalf - _w / 2f, screenHeightHalf - _h / 2f, _w, _h);
		spriteStart.alphaColor = 0f;
		spriteStart.animeFinenessForAlpha = 20f;
		spriteStart.animeFinenessForScale = 20f;
		spriteStart.ResetAnimeForAlpha();

		// The first step runs 1.0 s after construction; the enum travels as the Timer's float
		// param and is cast back in Setup.
		TimerManager.Add(new Timer(1.0f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_3_INIT));
	}
	//------------------------------
	public void Disp() {
		// All four are drawn on every call; the ones not in play stay hidden because their alpha
		// is 0.
		spriteCnt1.Disp ();
		spriteCnt2.Disp ();
		spriteCnt3.Disp ();
		spriteStart.Disp ();
	}
	
	//------------------------------
	public void Setup(float param) {
		
		// Timer hands back the float param given at construction, so it is cast through int to
		// recover the enum value.
		COUNT_DOWN_PROC_TYPE chgType = (COUNT_DOWN_PROC_TYPE)(int)param;
		
		switch(chgType) {
			//----- 3 -----
		case COUNT_DOWN_PROC_TYPE.CNT_3_INIT:
			// Each appear step sets fineness 5 before raising alpha, and the following fade step
			// puts it back to 20.
			spriteCnt3.animeFinenessForAlpha = 5f;
			spriteCnt3.alphaColor = 1.0f;
			TimerManager.Add(new Timer(0.3f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_3_FADEOUT));
			break;
		case COUNT_DOWN_PROC_TYPE.CNT_3_FADEOUT:
			spriteCnt3.animeFinenessForAlpha = 20f;
			spriteCnt3.alphaColor = 0f;
			// The digit fades to 0 while its scale is set to 5 at the same time.
			spriteCnt3.scaleWidth = 5f;
			spriteCnt3.scaleHeight = 5f;
			// Each digit gets 0.3 s of appearing and 0.5 s of fading; from construction to
			// START_FADEOUT takes 1.0 + 4×0.3 + 3×0.5 = 3.7 s.
			TimerManager.Add(new Timer(0.5f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_2_INIT));
			break;
			//----- 2 -----
		case COUNT_DOWN_PROC_TYPE.CNT_2_INIT:
			spriteCnt2.animeFinenessForAlpha = 5f;
			spriteCnt2.alphaColor = 1.0f;
			TimerManager.Add(new Timer(0.3f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_2_FADEOUT));
			break;
		case COUNT_DOWN_PROC_TYPE.CNT_2_FADEOUT:
			spriteCnt2.animeFinenessForAlpha = 20f;
			spriteCnt2.alphaColor = 0f;
			spriteCnt2.scaleWidth = 5f;
			spriteCnt2.scaleHeight = 5f;
			TimerManager.Add(new Timer(0.5f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_1_INIT));
			break;
			//----- 1 -----
		case COUNT_DOWN_PROC_TYPE.CNT_1_INIT:
			spriteCnt1.animeFinenessForAlpha = 5f;
			spriteCnt1.alphaColor = 1.0f;
			TimerManager.Add(new Timer(0.3f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.CNT_1_FADEOUT));
			break;
		case COUNT_DOWN_PROC_TYPE.CNT_1_FADEOUT:
			spriteCnt1.animeFinenessForAlpha = 20f;
			spriteCnt1.alphaColor = 0f;
			spriteCnt1.scaleWidth = 5f;
			spriteCnt1.scaleHeight = 5f;
			TimerManager.Add(new Timer(0.5f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.START_INIT));
			break;
			//----- はじめ -----
		case COUNT_DOWN_PROC_TYPE.START_INIT:
			spriteStart.animeFinenessForAlpha = 5f;
			spriteStart.alphaColor = 1.0f;
			TimerManager.Add(new Timer(0.3f, Setup, null, false, (int)COUNT_DOWN_PROC_TYPE.START_FADEOUT));
			break;
		case COUNT_DOWN_PROC_TYPE.START_FADEOUT:
			// The final fade uses 40 for both alpha and scale, unlike the digits' 20.
			spriteStart.animeFinenessForAlpha = 40f;
			spriteStart.animeFinenessForScale = 40f;
			spriteStart.alphaColor = 0f;
			spriteStart.scaleWidth = 5f;
			spriteStart.scaleHeight = 5f;
			// The flag is set when the last fade begins, not when it ends; IsClosed is what waits
			// for the fade.
			flgFinished = true;
			break;
		} //[Switch]
	}
	
	//完了判定
	public bool IsFinished ()
	{
		return flgFinished;
	}
	
	//演出の終了情報を返す
	public bool IsClosed ()
	{
		//終了しているなら終了判定を返す
		if (!flgFinished)
		{
			// Before the last step the start sprite's alpha is also 0 from the constructor, so the
			// flag check keeps that early state from counting as closed.
			return false;
		}
		// Closed only once the start sprite's alpha has reached 0 and IsAnimeForAlpha returns
		// false.
		return spriteStart.alphaColor == 0f && !spriteStart.IsAnimeForAlpha() ? true : false;
	}

}
