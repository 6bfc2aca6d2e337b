// Stand-in for the Unity engine: the frame loop the host drives. Behaviours get their messages as
// Unity sends them: Awake on creation, Start before the first Update, then each frame Update,
// coroutines, LateUpdate and OnGUI (once a frame); OnApplicationPause and OnApplicationQuit when
// the host says so. An exception thrown out of a message is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		private static readonly object NoArgument = new object();
		private static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static int frameCount;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyList = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string levelToLoad;
		internal static bool quitRequested;
		internal static bool online = true;
		private static bool pointerHeld;

		/// <summary>Where PlayerPrefs keeps its JSON file.</summary>
		public static string playerPrefsPath = "PlayerPrefs.json";

		/// <summary>Where log lines go.</summary>
		public static Action<string> output = Console.WriteLine;

		/// <summary>The host builds the named scene: Application.LoadLevel ends here.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>What OnGUI drew in the last frame, back to front.</summary>
		public static IReadOnlyList<DrawEntry> drawList = new List<DrawEntry>();

		public static bool quit { get { return quitRequested; } }

		public static bool internetReachable { get { return online; } set { online = value; } }

		public static IEnumerable<GameObject> activeObjects
		{
			get { return objects.Where(o => o.activeInHierarchy).ToList(); }
		}

		internal static void Write(string line)
		{
			output(line);
		}

		/// <summary>Sets the pointer for the next frame: a point in draw-list coordinates (origin top-left), pressed or not.</summary>
		public static void Pointer(float x, float y, bool pressed)
		{
			Input.position = new Vector3(x, Screen.height - y, 0);
			Input.down = pressed && !pointerHeld;
			Input.up = !pressed && pointerHeld;
			Input.held = pressed;
			pointerHeld = pressed;
		}

		/// <summary>Sets the second finger for the next frame, as Pointer sets the first.</summary>
		public static void SecondPointer(float x, float y, bool pressed)
		{
			Input.position2 = new Vector3(x, Screen.height - y, 0);
			Input.second = pressed;
		}

		/// <summary>The Android back key goes down in the next frame.</summary>
		public static void PressBack()
		{
			Input.back = true;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				Remove(go);
			}
			sceneBuilder(name);
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit", NoArgument);
		}

		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					if (Send(behaviour, "Start") is IEnumerator routine)
					{
						behaviour.StartCoroutine(routine);
					}
				}
			}
			Broadcast("Update", NoArgument);
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				coroutine.Step();
			}
			coroutines.RemoveAll(c => c.finished);
			Broadcast("LateUpdate", NoArgument);

			GUI.drawn = new List<DrawEntry>();
			foreach (MonoBehaviour behaviour in Live())
			{
				GUI.depth = 0;
				GUI.color = Color.white;
				GUI.rotation = 0;
				Send(behaviour, "OnGUI");
			}
			drawList = GUI.drawn.OrderByDescending(e => e.depth).ToList();

			frameCount++;
			Input.down = Input.up = Input.back = false;
			foreach (GameObject go in destroyList.ToArray())
			{
				Remove(go);
			}
			destroyList.Clear();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		private static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
			go.transform.parent = null;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == go);
		}

		private static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToArray();
		}

		private static void Broadcast(string method, object argument)
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (behaviour.started || method.StartsWith("OnApplication"))
				{
					Send(behaviour, method, argument);
				}
			}
		}

		/// <summary>Calls the named method, whatever its access, with the argument when it takes one.</summary>
		internal static object Send(MonoBehaviour behaviour, string method, object argument = null)
		{
			if (argument == null)
			{
				argument = NoArgument;
			}
			MethodInfo[] found = Lookup(behaviour.GetType(), method);
			MethodInfo withArgument = found.FirstOrDefault(m => m.GetParameters().Length == 1);
			MethodInfo without = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			try
			{
				if (withArgument != null && (argument != NoArgument || without == null))
				{
					return withArgument.Invoke(behaviour, new[] { argument == NoArgument ? null : argument });
				}
				return without?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		private static MethodInfo[] Lookup(Type type, string method)
		{
			MethodInfo[] found;
			if (!methodCache.TryGetValue((type, method), out found))
			{
				found = new MethodInfo[0];
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && found.Length == 0; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
				}
				methodCache[(type, method)] = found;
			}
			return found;
		}
	}
}
