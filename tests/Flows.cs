using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>The ways through the game that the tests share, done as a user does them.</summary>
public static class Flows
{
	// The camera sees 10 world units over the screen's 960 pixels, centred on the origin.
	private const float PixelsPerUnit = 96f;

	/// <summary>A save that has been through its first start (so the next start keeps it as it is).</summary>
	public static string StartedSave()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Do("quit");
			return game.SaveFile;
		}
	}

	/// <summary>From the title to the puzzle select (seed 0 skips the ad splash).</summary>
	public static Game ToSelect(this Game game)
	{
		return game.ToTitle().Tap("texBtnStartNormal").Wait(8);
	}

	public static Game ToTitle(this Game game)
	{
		return game.Wait(15);
	}

	/// <summary>Taps every "OK" of the dialogs that come up (first-play guides and hints).</summary>
	public static Game Dismiss(this Game game)
	{
		for (int i = 0; i < 6 && game.Screen().Any(d => d.Text == "OK"); i++)
		{
			game.Tap("OK").Wait(2);
		}
		return game;
	}

	/// <summary>From the title: Start, the first card, OK, the guides, the count-down.</summary>
	public static Game ToStage1(this Game game)
	{
		game.ToSelect().Tap("Texture/SelectPuzzle/02choose_pic_01_01").Wait(2).Tap("OK").Wait(8);
		return game.Dismiss().Wait(6);
	}

	public static string LastScene(this Game game)
	{
		return game.Log.Split('\n').Last(l => l.StartsWith("== scene ")).Substring(9).Trim();
	}

	/// <summary>Whether a text is drawn on the visible screen.</summary>
	public static bool ShowsText(this Game game, string text)
	{
		return game.Screen().Any(d => d.Text == text && d.X >= 0 && d.X < 640);
	}

	/// <summary>The pieces as `objects` lists them: world position and container.</summary>
	public static Dictionary<string, (float X, float Y, string In)> Pieces(this Game game)
	{
		Regex piece = new Regex(@"^(Piece\d+) \((-?[\d.]+), (-?[\d.]+), (-?[\d.]+)\) in (\S+)");
		return game.Objects().Select(l => piece.Match(l)).Where(m => m.Success).ToDictionary(
			m => m.Groups[1].Value,
			m => (float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), m.Groups[5].Value));
	}

	/// <summary>The place of a piece on the board of a stage of w x h pieces (the first stages are 2 x 3).</summary>
	public static (float X, float Y) Home(int index, int w = 2, int h = 3)
	{
		float size = Math.Min(4.0f / w, 4.2f / h);
		return (-w * size / 2 + (index % w + 0.5f) * size, 0.3f + h * size / 2 - (index / w + 0.5f) * size);
	}

	/// <summary>Places every loose piece of the first stage, closing the hints that come up.</summary>
	public static Game PlaceAll(this Game game)
	{
		foreach (var piece in game.Pieces().Where(p => p.Value.In == "PiecesContainer").ToList())
		{
			int index = int.Parse(piece.Key.Substring(5));
			game.Move(index, Home(index)).Dismiss();
		}
		return game;
	}

	/// <summary>Drags a piece from where it lies to a point of the world.</summary>
	public static Game Move(this Game game, int index, (float X, float Y) to)
	{
		var from = game.Pieces()["Piece" + index];
		return game.Drag(320 + from.X * PixelsPerUnit, 480 - from.Y * PixelsPerUnit, 320 + to.X * PixelsPerUnit, 480 - to.Y * PixelsPerUnit).Wait(1);
	}
}
