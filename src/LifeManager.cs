/*
 * Tracks the player's lives: a count of usable lives, a cap and a realtime timer. The cap is a
 * level-based base plus extra slots bought as heart items, and never exceeds ten; the timer
 * restores one life per revival period. Initialize or setupTimeFromTimerServer restores saved
 * state through LoadTime, fetches the current time from a time server with a fallback, and credits
 * lives for the time spent away; SaveTime writes the state back. _baseTimeForRevival is the
 * realtime mark the next revival is measured from, and zero means no timer is running.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;

public static class LifeManager {
	private enum LIFE_TYPE {
		ALIVE,
		USED,
		NOT_AVAILABLE,
	}
	private static int _maxLifeCount = 10;
	private static int _availableLifeCount = 1;
	private static int _additionalLifeCount = 0;

	private static float _baseTimeForRevival = 0;
	private static float _lappedTimeOrigin = 0;
	private static DateTime _dateTime;
	public static int _illegalYear = 2000;
	private static bool _dateTimeIsAvailable;
	
	private static bool _isFinInitialize = false;

	//=====================================================
	// [Act] Get Can Play
	//=====================================================
	public static bool HasAvailableLife() {
		if (_availableLifeCount > 0) {
			return true;
		}
		return false;
	}
	public static int GetAdditionalLifeCount() {
		return _additionalLifeCount;
	}
	
	public static int GetFullLifeCount() {
		return _availableLifeCount;
	}
	
	//===================================================
	// [Act] Lost Life
	//===================================================
	public static void DecrementLifeCount() {
		_availableLifeCount--;
		if (_availableLifeCount < 0) {
			_availableLifeCount = 0;
		}
	}
	
	public static int CheckLifeCountUpdated() {
		int amount = 0;
		int overAmount = 0;
		amount += SaveManager.GetItemCount(GL_ITEM_TYPE.ADD_HEART_1);
		amount += SaveManager.GetItemCount(GL_ITEM_TYPE.ADD_HEART_3)*3;
		amount += SaveManager.GetItemCount(GL_ITEM_TYPE.ADD_HEART_6)*6;
		
		// Caps the extra slots so base plus extra stays within ten. At level 8 (base 2), one 6
		// pack and one 3 pack give 9, which is cut to 8.
		if (amount + GetLifeCountByLevel() > _maxLifeCount) {
			amount = _maxLifeCount - GetLifeCountByLevel();
		}
		
		// Only growth is credited, so going from 6 to 8 extra slots adds 2 lives. AddLifeCount
		// runs before the field is updated, so it still measures the old cap.
		if (amount > _additionalLifeCount) {
			overAmount = amount - _additionalLifeCount;
			AddLifeCount(overAmount);
			_additionalLifeCount = amount;
			
			SaveManager.SetAdditionalLifeCount(_additionalLifeCount);
		}
		
		return overAmount;
	}
	
	//////////////////////////////////////////
	// 達成思考のレベルによるライフ最大値変更
	//////////////////////////////////////////
	public static int GetLifeCountByLevel() {
		int level = SaveManager.GetLevelForMainGame(0);
		if (level >= 21) {
			return 4;
		} else if (level >= 12) {
			return 3;
		} else if (level >= 7) {
			return 2;
		} else {
			return 1;
		}
	}
	
	public static int GetCurrentMaxLifeCount() {
		int count = _additionalLifeCount + GetLifeCountByLevel();
		if (count > _maxLifeCount) {
			count = _maxLifeCount;
		}
		return count;
	}
	
	public static int GetMaxLifeCount() {
		return _maxLifeCount;
	}
	
	public static bool IsLifeIncrementLevel(int newLevel) {
		// These are the levels where GetLifeCountByLevel steps up, so reaching one also grants the
		// new life at once.
		if (newLevel == 7 || newLevel == 12 || newLevel == 21) {
			return true;
		}
		return false;
	}
	
	public static void NotifyLevelUp(int newLevel) {
		if (IsLifeIncrementLevel(newLevel)) {
			_availableLifeCount += 1;
		}
		int max = GetCurrentMaxLifeCount();
		if (_availableLifeCount > max) {
			_availableLifeCount = max;
		}
	}

	public static void AddLifeCount(int addCount) {
		int max = GetCurrentMaxLifeCount();
		// addCount is trimmed so the raised cap stays within ten; reaching a full count stops the
		// timer.
		if (max + addCount > _maxLifeCount) {
			addCount = _maxLifeCount - max;
		}
		max += addCount;

		_availableLifeCount += addCount;
		if (_availableLifeCount > max) {
			_availableLifeCount = max;
		}
		if (_availableLifeCount == max) {
			_baseTimeForRevival = 0;
		}
	}
	
	public static void RevivalLifeCountFull() {
		_availableLifeCount = GetCurrentMaxLifeCount();
		SaveManager.SetAvailableLifeCount(_availableLifeCount);
	}

	public static void RevivalLifeCount() {
		if (_availableLifeCount < GetCurrentMaxLifeCount()) {
			_availableLifeCount++;
		}
	}

	public static void LostLifeCount() {
		_availableLifeCount--;
		if (_baseTimeForRevival == 0) {
			_baseTimeForRevival = Time.realtimeSinceStartup;
		}
	}
	
	
	/// <summary>
	/// Reads a fixed yyyyMMddHHmmss layout by position; shorter or non-numeric text makes Substring
	/// or int.Parse throw, hence the IsValidTimeString check before the call.
	/// </summary>
	public static DateTime StringToDateTime(string currentTime) {
		int year = int.Parse(currentTime.Substring(0,4));
		int month = int.Parse(currentTime.Substring(4,2));
		int day = int.Parse(currentTime.Substring(6,2));
		int hour = int.Parse(currentTime.Substring(8,2));
		int min = int.Parse(currentTime.Substring(10,2));
		int sec = int.Parse(currentTime.Substring(12,2));
		return new DateTime(year, month, day, hour, min, sec);
	}
	
	private static bool IsValidTimeString(string currentTime) {
		DateTime parsed;
		return currentTime != null && currentTime.Length >= 14
			&& DateTime.TryParseExact(currentTime.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed);
	}
	
	public static bool IsFinInitialize() {
		return _isFinInitialize;
	}
	
	public static IEnumerator Initialize() {
		WWW www = new WWW("http://clock.example/current_time.php");
		yield return www;
		
		// LoadTime must run before RefreshLifesAtStart, since it restores the saved timer and
		// counts that the refresh adjusts.
		DateTime loadTime = LoadTime();
		string currentTime;
		if(www.error != null || !IsValidTimeString(www.text)) {
			DateTime dt = DateTime.Now;
			currentTime = dt.ToString("yyyyMMddHHmmss");
		} else{
			currentTime = www.text;
		}
		
		DateTime currentDateTime = StringToDateTime(currentTime);
		// A result in _illegalYear is not used, so no wall time is kept and no offline lives are
		// credited.
		if (currentDateTime.Year != _illegalYear) {
			_dateTime = currentDateTime;
			RefreshLifesAtStart(loadTime, currentDateTime);
		}
		_lappedTimeOrigin = Time.realtimeSinceStartup;
		
		_isFinInitialize = true;
	}
	
	public static void StartInternalTime() {
		Debug.Log("StartInternalTime StartInternalTime StartInternalTime StartInternalTime Start Start Start ");
		// Needs a scene object named "Main Camera" with a MonoBehaviour to host the coroutine.
		GameObject.Find("Main Camera").GetComponent<MonoBehaviour>().StartCoroutine(setupTimeFromTimerServer());
	}
	
	public static void StopInternalTime() {
		UpdateTime();
		SaveTime();
	}
	
	public static void RefreshLifesAtStart(DateTime loadTime, DateTime curTime) {
		if (loadTime.Year == _illegalYear) {
			return;
		}
		if (loadTime >= curTime) {
			return;
		}
		// LoadTime left the saved progress (realtime minus the mark, written by SaveTime) in this
		// field. Subtracting it from the current realtime turns it back into a mark, and
		// subtracting the seconds spent away moves the mark further back. Saved progress 100 at
		// realtime 5 with 1000 seconds away gives a mark of -1095, so UpdateLifeCount sees 1100
		// seconds.
		float prevBaseTime = _baseTimeForRevival;
		_baseTimeForRevival = Time.realtimeSinceStartup;
		
		
		_baseTimeForRevival -= prevBaseTime;
		
		TimeSpan timeSpan = curTime - loadTime;
		_baseTimeForRevival -= ((float)timeSpan.TotalSeconds);
	
		UpdateLifeCount();
	}
	
	public static void UpdateTime() {
		if (GetCurrentMaxLifeCount() > _availableLifeCount) {
			UpdateLifeCount();
		}
	}
	
	private static void UpdateLifeCount() {
		float curTime = Time.realtimeSinceStartup;
		int maxCount = GetCurrentMaxLifeCount();
		// Each full revival period since the mark restores a life and moves the mark on by one
		// period, which keeps any leftover progress. With 1100 seconds and a 420-second period,
		// two lives come back and 260 seconds carry over.
		for (int i = _availableLifeCount; i <= maxCount; i++) {
			if (curTime - _baseTimeForRevival >= GetLifeRevivalTime()) {
				RevivalLifeCount();
				_baseTimeForRevival += GetLifeRevivalTime();
			} else {
				break;
			}
		}
		
		if (_availableLifeCount == maxCount) {
			_baseTimeForRevival = 0;
		}
	}
	
	public static float GetCurrentRevivalTime() {
		if (_availableLifeCount == GetCurrentMaxLifeCount()) {
			return 0f;
		}
		float curTime = Time.realtimeSinceStartup;
		return GetLifeRevivalTime() - (curTime - _baseTimeForRevival);
	}
	
	public static float GetLifeRevivalTime() {
		int level = SaveManager.GetLevelForMainGame(0);
		if (level >= 21) {
			// Each life-step level already passed is taken off, so the period is 420 seconds minus
			// 10 per remaining level. Level 1 gives 420; level 12 counts as 10 and gives 330.
			level = level - 3;
		} else if (level >= 12) {
			level = level - 2;
		} else if (level >= 7) {
			level = level - 1;
		}
		return 60 * 7 - (level - 1) * 10;
	}
	
	public static IEnumerator setupTimeFromTimerServer() {
		Debug.Log("StartInternalTime StartInternalTime StartInternalTime StartInternalTime Start Start Start ");
		WWW www = new WWW("http://clock.example/current_time.php");
		yield return www;
		
		DateTime loadTime = LoadTime();
		string currentTime;
		if(www.error != null || !IsValidTimeString(www.text)) {
			// Without a valid server time, the saved time is reused, so RefreshLifesAtStart sees
			// no time passed and credits nothing.
			currentTime = loadTime.ToString("yyyyMMddHHmmss");
		} else{
			currentTime = www.text;
		}
		
		Debug.Log("StartInternalTime StartInternalTime StartInternalTime StartInternalTime currentTime: " + currentTime);
		
		
		DateTime currentDateTime = StringToDateTime(currentTime);
		
		if (currentDateTime.Year != _illegalYear) {
			_dateTime = currentDateTime;
			RefreshLifesAtStart(loadTime, currentDateTime);
		}
		_lappedTimeOrigin = Time.realtimeSinceStartup;
		Debug.Log("StartInternalTime StartInternalTime StartInternalTime StartInternalTime End End End ");
		
		_isFinInitialize = true;
	}

	// 中断時間
	public static DateTime LoadTime() {
		_baseTimeForRevival = SaveManager.GetBaseTimeForRevival();
		_availableLifeCount = SaveManager.GetAvailableLifeCount();
		_additionalLifeCount = SaveManager.GetAdditionalLifeCount();
		
		if (_availableLifeCount < GetCurrentMaxLifeCount() && _baseTimeForRevival == 0) {
			_baseTimeForRevival = Time.realtimeSinceStartup;
		}
		
		return SaveManager.GetCurrentTimeForLife();
	}
	
	public static void SaveTime() {
		float passedSeconds = Time.realtimeSinceStartup - _lappedTimeOrigin;
		// Wall time is advanced by the whole seconds of realtime since it was last set.
		_dateTime = _dateTime.AddSeconds((int)passedSeconds);
		SaveManager.SaveCurrentTimeForLife(_dateTime);
		SaveManager.SetBaseTimeForRevival(Time.realtimeSinceStartup - _baseTimeForRevival);
		SaveManager.SetAvailableLifeCount(_availableLifeCount);
		SaveManager.SetAdditionalLifeCount(_additionalLifeCount);
	}	
}
