// Stand-in for the game's Android wallpaper saver (PrivilegeImageUtil); the device is not
// rebuilt. It writes a placeholder file named after the picture into the activity's pictures
// folder and answers true, or false where the folder cannot be written.
using System;
using System.IO;
using com.unity3d.player;
using UnityEngine;

namespace jp.co.talbelia.evajigsaw.wallpaper
{
	public static class PrivilegeImageUtil
	{
		public static bool saveImage(object activity, int group, int file, string resName)
		{
			try
			{
				Directory.CreateDirectory(UnityPlayerActivity.picturesDirectory);
				string path = Path.Combine(UnityPlayerActivity.picturesDirectory, resName + ".png");
				File.WriteAllBytes(path, new byte[0]);
				Debug.Log("PrivilegeImageUtil: saved " + path);
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				Debug.Log("PrivilegeImageUtil: not saved, " + e.Message);
				return false;
			}
		}
	}
}
