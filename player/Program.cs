// The host example: it plays Unity's part for the game in src/ and no more. It builds each scene
// as its scene file would (Main Camera with Camera, AudioSource, CameraFade and the scene's
// controller; MainGame's named objects), fills the inspector's asset fields with blank
// placeholders, runs the frames and passes the input it reads, one command a line:
//   wait S | tap X Y | drag X1 Y1 X2 Y2 | pinch X1 Y1 X2 Y2 X3 Y3 X4 Y4 | back | pause | resume | screen | objects | quit
// Points are in the draw list's coordinates (origin top-left).
//   dotnet run --project player -- [Scene] [--prefs FILE] [--seed N] [--pictures DIR] [--offline]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;

public static class Program
{
	private const int DragFrames = 10;

	private static readonly string[] MainGameObjects = { "Wallboard1", "Wallboard2", "Wallboard3", "Wallboard4", "Wallboard5", "Wallboard6", "RedAlarm", "RedAlarm2" };
	private static readonly string[] MainGameLights = { "RoomLight", "Point1", "Point2", "Point2_1", "Point2_2" };
	private static readonly string[] MainGameSounds = { "SoundPlayerSeSlot1", "SoundPlayerSeSlot2", "SoundPlayerSeSlot3", "SoundPlayerSeMenu", "SoundPlayerSeBg" };

	private static TextWriter log;

	public static int Main(string[] args)
	{
		return Run(args, Console.In, Console.Out);
	}

	public static int Run(string[] args, TextReader input, TextWriter output)
	{
		log = output;
		string scene = "LogoColor";
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--prefs": Engine.playerPrefsPath = args[++i]; break;
				case "--seed": UnityEngine.Random.InitState(int.Parse(args[++i])); break;
				case "--pictures": UnityPlayerActivity.picturesDirectory = args[++i]; break;
				case "--offline": Engine.internetReachable = false; break;
				default: scene = args[i]; break;
			}
		}
		Engine.output = output.WriteLine;
		Engine.sceneBuilder = BuildScene;
		Engine.LoadScene(scene);

		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
			{
				continue;
			}
			float[] n = word.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
			switch (word[0])
			{
				case "wait": Frames((int)Math.Round(n[0] / Engine.FrameTime)); break;
				case "tap": Drag(n[0], n[1], n[0], n[1], 0); break;
				case "drag": Drag(n[0], n[1], n[2], n[3], DragFrames); break;
				case "pinch": Pinch(n); break;
				case "back": Engine.PressBack(); Frames(1); break;
				case "pause": Engine.Pause(true); break;
				case "resume": Engine.Pause(false); break;
				case "screen": Print("screen", Engine.drawList.Select(e => e.ToString())); break;
				case "objects": Print("objects", Engine.activeObjects.Select(Describe)); break;
				case "quit": Engine.Quit(); return 0;
				default: output.WriteLine("Unknown command: " + line); break;
			}
		}
		if (Engine.quit)
		{
			Engine.Quit();
			output.WriteLine("== quit");
		}
		return 0;
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>Presses at the first point, moves to the second over some frames, lets go there.</summary>
	private static void Drag(float x1, float y1, float x2, float y2, int steps)
	{
		Engine.Pointer(x1, y1, true);
		Frames(1);
		for (int i = 1; i <= steps; i++)
		{
			Engine.Pointer(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true);
			Frames(1);
		}
		Engine.Pointer(x2, y2, false);
		Frames(1);
	}

	/// <summary>Two fingers press at the first two points, move together to the last two as Drag does, and let go.</summary>
	private static void Pinch(float[] n)
	{
		for (int i = 0; i <= DragFrames + 1; i++)
		{
			float t = Math.Min(i, DragFrames) / (float)DragFrames;
			Engine.SecondPointer(n[2] + (n[6] - n[2]) * t, n[3] + (n[7] - n[3]) * t, i <= DragFrames);
			Engine.Pointer(n[0] + (n[4] - n[0]) * t, n[1] + (n[5] - n[1]) * t, i <= DragFrames);
			Frames(1);
		}
	}

	private static void Print(string title, System.Collections.Generic.IEnumerable<string> lines)
	{
		log.WriteLine("== " + title);
		foreach (string line in lines)
		{
			log.WriteLine(line);
		}
		log.WriteLine("== end");
	}

	private static string Describe(GameObject go)
	{
		Transform parent = go.transform.parent;
		return go.name + " " + go.transform.position + (parent == null ? string.Empty : " in " + parent.gameObject.name);
	}

	/// <summary>Builds the named scene as its scene file would.</summary>
	private static void BuildScene(string scene)
	{
		Type controller = typeof(CommonObject).Assembly.GetType(scene);
		if (controller == null || !typeof(MonoBehaviour).IsAssignableFrom(controller))
		{
			log.WriteLine("== no scene " + scene);
			return;
		}
		log.WriteLine("== scene " + scene);
		GameObject mainCamera = new GameObject("Main Camera");
		Camera camera = mainCamera.AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<AudioSource>();
		CameraFade fade = Fill(mainCamera.AddComponent<CameraFade>());
		fade.valDuration = 1f;
		Fill(mainCamera.AddComponent(controller));
		if (scene == "MainGame")
		{
			// JigsawPuzzle updates first: CameraPinch reads the flag it sets while a piece is held.
			Fill(new GameObject("Puzzle").AddComponent<JigsawPuzzle>());
			Fill(mainCamera.AddComponent<CameraPinch>()).camControl = camera;
			foreach (string name in MainGameObjects)
			{
				new GameObject(name);
			}
			foreach (string name in MainGameLights)
			{
				new GameObject(name).AddComponent<Light>();
			}
			foreach (string name in MainGameSounds)
			{
				new GameObject(name).AddComponent<AudioSource>();
			}
		}
	}

	/// <summary>Fills the inspector's asset fields with blank placeholders named after the field.</summary>
	private static T Fill<T>(T component) where T : Component
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(component) != null)
			{
				continue;
			}
			if (typeof(Texture).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(component, new Texture2D(1, 1) { name = field.Name });
			}
			else if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(component, new AudioClip { name = field.Name });
			}
		}
		return component;
	}
}
