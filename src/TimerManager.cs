/*
 * A static registry that drives every added Timer from one Update call per frame. Looping timers
 * are restarted, and finished one-shot timers are removed.
 */
using UnityEngine;
using System.Collections;

public static class TimerManager {
	
	static ArrayList arrayList = new ArrayList();


	//------------------------------
	public static void Reset() {
		
		Debug.Log("TimerManager:Reset");
		
		// Replaces the list, dropping all pending timers without calling their callbacks.
		arrayList = new ArrayList();

	}

	
	/**
	 * Timerを追加
	 */
	public static void Add(Timer timer) {
		
		if (arrayList == null) {
			arrayList = new ArrayList();
			Debug.Log("TimerManager:Add");
		}
		
		arrayList.Add(timer);
	}
	
	//------------------------------
	public static void Update() {
		
		ArrayList destroyList = new ArrayList();
		
		// Count is re-read on each pass, so timers added from a finish callback, as CountDown's
		// chain does, are updated in the same pass.
		for (int i=0; i<arrayList.Count; i++) {
			
			Timer timer = (Timer)arrayList[i];
			
			timer.Update();
			
			if (timer.IsFinish() == true) {
				
				if (timer.loop == true) {
					
					timer.Reset();
					
				}else {
					
					destroyList.Add(timer);
				}
			}
		}
		
		// Removal happens after the loop, so the indexes used above do not shift mid-iteration.
		foreach (Timer timer in destroyList) {
			
			timer.Destroy();
			
			arrayList.Remove(timer);
		}
	}
	
	public static int Count {
		get { 
			return arrayList.Count;
		}
	}
} //[Class]
