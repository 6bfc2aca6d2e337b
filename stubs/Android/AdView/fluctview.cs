// Stand-in for the game's Android ad view (jp.co.talbelia.evaJigsaw.fluctview); the ad network is
// not rebuilt. Banner, icon banner and ad wall keep a shown/hidden state, logged as it changes;
// the full-screen ad shows for a few seconds of the game's time after it is started, then closes.
using System;
using UnityEngine;

namespace jp.co.talbelia.evaJigsaw
{
	public static class fluctview
	{
		private const float BeadAdSeconds = 3f;
		private const int UpdateIntervalSeconds = 30;

		private static bool banner;
		private static bool bannerPaused;
		private static bool iconBanner;
		private static bool wallAd;
		private static float beadAdUntil = -1f;

		private static void Set(ref bool state, bool value, string what)
		{
			state = value;
			Debug.Log("[ad] " + what + (value ? " shown" : " hidden"));
		}

		public static void initBeadAd(object activity) { }
		public static void initWallAd(object activity) { }

		public static void startBeadAd(object activity)
		{
			beadAdUntil = Time.realtimeSinceStartup + BeadAdSeconds;
			Debug.Log("[ad] full-screen ad shown");
		}

		public static bool isShownBeadAd(object activity)
		{
			return Time.realtimeSinceStartup < beadAdUntil;
		}

		public static void startWallAd(object activity)
		{
			Set(ref wallAd, true, "ad wall");
		}

		public static bool isShownWallAd(object activity) { return wallAd; }
		public static int getUpdateInterval(object activity) { return UpdateIntervalSeconds; }

		public static void startBanner(object activity)
		{
			Set(ref banner, true, "banner");
		}

		public static void stopBanner(object activity)
		{
			Set(ref banner, false, "banner");
		}

		public static void pauseBanner(object activity)
		{
			bannerPaused = true;
			Debug.Log("[ad] banner paused");
		}

		public static void resumeBanner(object activity)
		{
			bannerPaused = false;
			Debug.Log("[ad] banner resumed");
		}

		public static bool isShownBanner(object activity) { return banner && !bannerPaused; }

		public static void startIconBanner(object activity)
		{
			Set(ref iconBanner, true, "icon banner");
		}

		public static void stopIconBanner(object activity)
		{
			Set(ref iconBanner, false, "icon banner");
		}

		public static string getCurrentTime(object activity)
		{
			return DateTime.Now.ToString("yyyyMMddHHmmss");
		}
	}
}
