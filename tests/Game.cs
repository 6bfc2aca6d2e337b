using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One run of the player, as a user drives it: commands go in one at a time and the log and draw
/// list come back. Each run loads the player and the game into a load context of its own, so the
/// game's statics start fresh as in a new process, and keeps its save in its own file.
/// </summary>
public sealed class Game : IDisposable
{
	private static readonly string[] OwnAssemblies = { "player", "Assembly-CSharp", "UnityEngine", "AndroidPlugins" };
	private static readonly Regex Entry = new Regex(@"^(\S+) \((-?\d+), (-?\d+), (-?\d+), (-?\d+)\) a=([\d.]+)(?: rot=\S+)?(?: ""(.*)"")?$");

	private readonly Feed feed = new Feed();
	private readonly StringWriter output = new StringWriter();
	private readonly Thread thread;
	private readonly Context context = new Context();

	public readonly string SaveFile;
	public readonly string Folder;

	/// <summary>Starts the player (at LogoColor, or the scene named in the arguments) with the save file given or a new one.</summary>
	public Game(string saveFile = null, params string[] args)
	{
		Folder = Directory.CreateTempSubdirectory("game").FullName;
		SaveFile = saveFile ?? Path.Combine(Folder, "PlayerPrefs.json");
		Assembly player = context.LoadFromAssemblyName(new AssemblyName("player"));
		string[] all = new[] { "--prefs", SaveFile, "--pictures", Path.Combine(Folder, "Pictures") }.Concat(args).ToArray();
		MethodInfo run = player.GetType("Program").GetMethod("Run");
		TextWriter writer = TextWriter.Synchronized(output);
		thread = new Thread(() => run.Invoke(null, new object[] { all, feed, writer }));
		thread.Start();
		Do(null);
	}

	public string Log { get { return output.ToString(); } }

	public bool Ended { get { return !thread.IsAlive; } }

	/// <summary>Sends one command and waits until the player has done it (or has ended).</summary>
	public Game Do(string command)
	{
		if (command != null)
		{
			Ready();
			feed.Lines.Add(command);
		}
		Ready();
		feed.Asked.Release();
		return this;
	}

	private void Ready()
	{
		while (!feed.Asked.Wait(20))
		{
			if (Ended)
			{
				return;
			}
		}
	}

	public Game Wait(double seconds) { return Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	public Game Back() { return Do("back"); }

	/// <summary>What the last frame drew: texture (or "-" for text only), rect, alpha and text.</summary>
	public List<Drawn> Screen()
	{
		Do("screen");
		string log = Log;
		int start = log.LastIndexOf("== screen");
		return log.Substring(start).Split('\n').Skip(1).TakeWhile(l => !l.StartsWith("== end"))
			.Select(l => Entry.Match(l.TrimEnd('\r'))).Where(m => m.Success).Select(m => new Drawn(m)).ToList();
	}

	public Drawn Find(string texture)
	{
		Drawn found = Screen().LastOrDefault(d => d.Texture == texture);
		Assert.True(found != null, texture + " is not on the screen");
		return found;
	}

	public bool Shows(string texture)
	{
		return Screen().Any(d => d.Texture == texture);
	}

	/// <summary>Taps the middle of the last thing drawn with this texture, or with this text.</summary>
	public Game Tap(string textureOrText)
	{
		List<Drawn> screen = Screen();
		Drawn found = screen.LastOrDefault(d => d.Texture == textureOrText) ?? screen.LastOrDefault(d => d.Text == textureOrText);
		Assert.True(found != null, textureOrText + " is not on the screen");
		return Tap(found.X + found.W / 2, found.Y + found.H / 2);
	}

	public Game Tap(float x, float y) { return Do(FormattableString.Invariant($"tap {x} {y}")); }

	public Game Drag(float x1, float y1, float x2, float y2) { return Do(FormattableString.Invariant($"drag {x1} {y1} {x2} {y2}")); }

	/// <summary>Active objects as the player lists them: name, position, container.</summary>
	public List<string> Objects()
	{
		Do("objects");
		string log = Log;
		return log.Substring(log.LastIndexOf("== objects")).Split('\n').Skip(1).TakeWhile(l => !l.StartsWith("== end")).ToList();
	}

	public string Save { get { return File.Exists(SaveFile) ? File.ReadAllText(SaveFile) : string.Empty; } }

	/// <summary>One field of the save as SaveManager keeps it: a type's record (by index) of string fields; null when absent.</summary>
	public string Saved(string type, int index, string field)
	{
		using JsonDocument prefs = JsonDocument.Parse(Save == string.Empty ? "{}" : Save);
		if (!prefs.RootElement.TryGetProperty(type, out JsonElement text))
		{
			return null;
		}
		using JsonDocument records = JsonDocument.Parse(text.GetString());
		return records.RootElement.TryGetProperty(index.ToString(), out JsonElement record) && record.TryGetProperty(field, out JsonElement value) ? value.GetString() : null;
	}

	/// <summary>
	/// Calls a static method of the run (the game's own SaveManager, or a stand-in's test-only
	/// call) while the player waits for its next command; numbers passed for enums become them.
	/// </summary>
	public object Call(string type, string method, params object[] args)
	{
		MethodInfo found = context.Assemblies.Select(a => a.GetType(type)).First(t => t != null).GetMethod(method);
		ParameterInfo[] parameters = found.GetParameters();
		object[] values = parameters.Select((p, i) => i >= args.Length ? p.DefaultValue : p.ParameterType.IsEnum ? Enum.ToObject(p.ParameterType, args[i]) : args[i]).ToArray();
		return found.Invoke(null, values);
	}

	public void Dispose()
	{
		feed.Lines.CompleteAdding();
		thread.Join();
		context.Unload();
	}

	public sealed class Drawn
	{
		public readonly string Texture;
		public readonly float X, Y, W, H, Alpha;
		public readonly string Text;

		public Drawn(Match m)
		{
			Texture = m.Groups[1].Value;
			X = float.Parse(m.Groups[2].Value);
			Y = float.Parse(m.Groups[3].Value);
			W = float.Parse(m.Groups[4].Value);
			H = float.Parse(m.Groups[5].Value);
			Alpha = float.Parse(m.Groups[6].Value, System.Globalization.CultureInfo.InvariantCulture);
			Text = m.Groups[7].Success ? m.Groups[7].Value : null;
		}
	}

	/// <summary>Standard input for the player: a line at a time, and a signal each time it asks.</summary>
	private sealed class Feed : TextReader
	{
		public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
		public readonly SemaphoreSlim Asked = new SemaphoreSlim(0);

		public override string ReadLine()
		{
			Asked.Release();
			try
			{
				return Lines.Take();
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}
	}

	private sealed class Context : AssemblyLoadContext
	{
		public Context() : base(isCollectible: true)
		{
		}

		protected override Assembly Load(AssemblyName name)
		{
			return OwnAssemblies.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
		}
	}
}
