/*
 * Measures elapsed Time.time against a duration as a progress value from 0 to 1, and fires a
 * finish callback once when progress reaches 1. Update must be called every frame; TimerManager
 * does this. The update callback receives the progress before it is recomputed, and the finish
 * callback receives the param given at construction. Reset restarts timing from the current time,
 * which is how looping timers repeat.
 */
using UnityEngine;

public class Timer {
	// ローカルコールバック判定用ハンドラ
	public delegate void TimerCallBackFunc(float param);

	public bool loop;
	
	float valCnt;
	
	float valDuration;
	float valCurrentTime;
	
	TimerCallBackFunc delegateFinishFunc;
	TimerCallBackFunc delegateUpdateFunc;
	
	float valParam;
	
	int valFuncCallCnt;

	/// <summary>
	/// This static counter is shared by all timers, so each timer gets a distinct, increasing
	/// index.
	/// </summary>
	static int indexCnt = 0;
	public int index;
	
	//------------------------------
	public Timer(float duration, TimerCallBackFunc finishCallBackFunc = null, TimerCallBackFunc updateCallBackFunc = null, bool _loop = false, float _param = 0.0f, string _name = "No Name") {
		
		valDuration = duration;
		
		loop = _loop;
		
		valParam = _param;
		
		index = indexCnt++;

		valFuncCallCnt = 0;
		
		SetCallBackFuncOfFinish(finishCallBackFunc);
		SetCallBackFuncOfUpdate(updateCallBackFunc);
		
		// Reset stamps the start time as now, so the duration counts from construction.
		Reset();
	}
	
	
	//----------------------------------------
	//リセット
	//----------------------------------------
	public void Reset() {
		valCnt = 0.0f;
		
		valCurrentTime = Time.time;
		
		valFuncCallCnt = 0;
	}
	
	
	//------------------------------
	public void Update() {
		
		if (delegateUpdateFunc != null ) {
			//Selectorに処理を移す
			delegateUpdateFunc(valCnt);
		}
		
		// Once progress is clamped to 1, nothing is recomputed until Reset; the update callback
		// keeps receiving 1.
		if (valCnt == 1.0f) {
			return;
		}
		
		// With a duration of 0.5 and 0.25 s elapsed, progress is 0.25 / 0.5 = 0.5.
		valCnt = (Time.time - valCurrentTime) / valDuration;
		
		// The call count ensures the finish callback runs once per cycle; Reset sets the count
		// back to 0 for looping timers.
		if (valCnt >= 1.0f && valFuncCallCnt == 0) {

			valCnt = 1.0f;
			
			if (delegateFinishFunc != null) {
				//Selectorに処理を移す
				delegateFinishFunc(valParam);
			}
			
			valFuncCallCnt++;
		}
	}
	
	
	//----------------------------------------
	//[完了]時のコールバック設定
	//----------------------------------------
	public void SetCallBackFuncOfFinish(TimerCallBackFunc callBackFunc) {
		delegateFinishFunc = callBackFunc;
	}
	
	
	//----------------------------------------
	//[Update]時のコールバック設定
	//----------------------------------------
	public void SetCallBackFuncOfUpdate(TimerCallBackFunc callBackFunc) {
		delegateUpdateFunc = callBackFunc;
	}

	
	
	//----------------------------------------
	//終了判定を返す
	//----------------------------------------
	public bool IsFinish() {
		
		// Returns true from the moment the finish callback has run, until Reset is called.
		if (valFuncCallCnt > 0) {
			return true;
		}else {
			return false;
		}
	}
	
	//----------------------------------------
	public void Destroy() {}
	

	//----------------------------------------
	public float duration {
		set {
			valDuration = value;
		}
		get {
			return valDuration;
		}
	}

}
