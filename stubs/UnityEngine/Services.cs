// Stand-in for the Unity engine: time, screen, input, application, logging, saved preferences,
// resources and web requests. Only the members the game calls; the host (player/) feeds them
// through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Simulated time: each frame is 1/30 s, whatever the machine's clock does.</summary>
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return Engine.frameCount * Engine.FrameTime; } }
		public static float realtimeSinceStartup { get { return Engine.frameCount * Engine.FrameTime; } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>
	/// Mouse button 0, its position (origin bottom-left) and the back key; touches mirror the mouse.
	/// A second finger, while down, is button 1 and the second touch.
	/// </summary>
	public static class Input
	{
		internal static bool held, down, up, back, second;
		internal static Vector3 position, position2;

		public static Vector3 mousePosition { get { return position; } }
		public static bool multiTouchEnabled { get { return true; } }
		public static int touchCount { get { return held || up ? (second ? 2 : 1) : 0; } }
		public static Touch[] touches { get { return new[] { position, position2 }.Take(touchCount).Select(p => new Touch { position = new Vector2(p.x, p.y) }).ToArray(); } }

		public static bool GetMouseButton(int button) { return button == 0 && held || button == 1 && second; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && back; }
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return Engine.online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; } }

		/// <summary>The scene's objects go at the end of the frame, then the host builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Write("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		/// <summary>A release build: the debug grants stay out of reach.</summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message)
		{
			Engine.Write(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Engine.Write("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Engine.Write(exception.GetType().Name + ": " + exception.Message);
			string trace = exception.StackTrace;
			if (trace != null)
			{
				Engine.Write(trace.Split('\n')[0].Trim());
			}
		}
	}

	/// <summary>Kept in a JSON file and written on every change, so the save survives a restart.</summary>
	public static class PlayerPrefs
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		private static Dictionary<string, string> values;
		private static string loadedFrom;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != Engine.playerPrefsPath)
				{
					loadedFrom = Engine.playerPrefsPath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		private static void Write()
		{
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values, options));
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Write();
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Write();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Resources/&lt;path&gt;.csv (or .txt) beside the game's assembly is a TextAsset; the game's art,
	/// sounds and fonts are missing, so any other path gives a blank texture named after the path.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				string found = File.Exists(file + ".csv") ? file + ".csv" : File.Exists(file + ".txt") ? file + ".txt" : null;
				asset = found != null ? new TextAsset { name = path, text = File.ReadAllText(found) } : new Texture2D(1, 1) { name = path };
				loaded[path] = asset;
			}
			return asset;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>A real HTTP GET. It completes before the constructor returns, so a frame waits for it
	/// while simulated time stands still.</summary>
	public sealed class WWW : YieldInstruction
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }

		public WWW(string url)
		{
			try
			{
				using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			Engine.Write("WWW " + url + " -> " + (error ?? text));
		}
	}
}
