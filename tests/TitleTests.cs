/*
 * Drives the title screen: Start with and without the ad splash, starting over or continuing a
 * suspended game, the wallpaper, help and ad wall buttons, and the back key's exit dialog.
 * SuspendedGame prepares a save holding stage 1 after one fit and returns its path. Scenes lists
 * the scene names from the log's scene lines in order.
 */
using Xunit;

public class TitleTests
{
	private static string SuspendedGame()
	{
		using (Game game = new Game())
		{
			// One fit is made so the suspended stage has a piece in place, and quit leaves the
			// stage to be continued.
			game.ToStage1().Move(0, Flows.Home(0)).Do("quit");
			return game.SaveFile;
		}
	}

	[Fact]
	public void StartOpensThePuzzleSelectDirectlyOrThroughTheAdSplash()
	{
		// Seed 2 is expected to skip the ad splash and seed 1 to show it.
		foreach (string seed in new[] { "2", "1" })
		{
			// A null save starts from a fresh one.
			using (Game game = new Game(null, "--seed", seed))
			{
				game.ToTitle().Tap("texBtnStartNormal").Wait(8);
				Assert.Contains("== scene SelectPuzzle", game.Log);
				Assert.Equal(seed == "1", game.Log.Contains("== scene AdSplash"));
			}
		}
	}

	[Fact]
	public void StartOverASuspendedGameAsksTwiceThenSpendsALifeAndClearsIt()
	{
		using (Game game = new Game(SuspendedGame()))
		{
			// Declining closes the dialog; accepting twice spends the only life and clears the
			// suspended stage.
			game.ToTitle().Tap("texBtnStartNormal").Wait(1).Tap("いいえ").Wait(1);
			Assert.DoesNotContain(game.Screen(), d => d.Text == "いいえ");
			game.Tap("texBtnStartNormal").Wait(1).Tap("はい").Wait(1).Tap("はい").Wait(8);
			Assert.Contains("DecrementLife After:0", game.Log);
			Assert.Contains("== scene SelectPuzzle", game.Log);
			Assert.DoesNotContain(game.Screen(), d => d.Texture == "Texture/Common/Number/02choose_life_heart01");
			game.Back().Wait(1).Tap("OK").Wait(4);
			// After the return to the title, no continue button is left.
			Assert.False(game.Shows("texBtnContinueNormal"));
		}
	}

	[Fact]
	public void ContinueResumesTheSuspendedGameWithItsPieces()
	{
		using (Game game = new Game(SuspendedGame()))
		{
			game.ToTitle().Tap("texBtnContinueNormal").Wait(8).Dismiss();
			Assert.Contains("== scene MainGame", game.Log);
			var pieces = game.Pieces();
			Assert.Equal(6, pieces.Count);
			// Piece 0 is back in the puzzle at its home, as placed by the suspended fit.
			Assert.Equal(("PuzzleContainer", Flows.Home(0).X), (pieces["Piece0"].In, pieces["Piece0"].X));
		}
	}

	[Fact]
	public void WallpaperAndHelpOpenTheirScenesWhoseBackLeadsToTitle()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Tap("texBtnWallPaperNormal").Wait(4);
			Assert.EndsWith("== scene SelectWallpaper", game.Log.Split("\n").Last(l => l.StartsWith("== scene")).Trim());
			game.Back().Wait(1).Tap("OK").Wait(4).Tap("texBtnHelpNormal").Wait(4);
			Assert.Equal(new[] { "SelectWallpaper", "Title", "Help" }, Scenes(game).TakeLast(3));
			game.Back().Wait(1).Tap("OK").Wait(4);
			Assert.Equal("Title", Scenes(game).Last());
		}
	}

	[Fact]
	public void AdWallShowsTheWallAndStaysOnTitle()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Tap("texBtnAdWallNormal").Wait(3);
			Assert.Contains("[ad] ad wall shown", game.Log);
			Assert.Equal("Title", Scenes(game).Last());
		}
	}

	[Fact]
	public void BackKeyTogglesTheExitDialogAndOkQuitsThroughExitWithTheSaveWritten()
	{
		using (Game game = new Game())
		{
			// The first back opens the exit dialog and the second closes it; the left button then
			// asks again, and OK ends the game through the Exit scene.
			game.ToTitle().Back().Wait(1);
			Assert.Contains(game.Screen(), d => d.Text == "ゲームを終了しますか？");
			game.Back().Wait(1);
			Assert.DoesNotContain(game.Screen(), d => d.Text == "ゲームを終了しますか？");
			game.Tap("texBtnLeftNormal").Wait(1).Tap("OK").Wait(4);
			Assert.True(game.Ended);
			Assert.Equal(new[] { "Title", "Exit" }, Scenes(game).TakeLast(2));
			// The written save is expected to hold the lifeState key.
			Assert.Contains("\"lifeState\"", game.Save);
		}
	}

	private static IEnumerable<string> Scenes(Game game)
	{
		// Substring(9) drops the "== scene " prefix of each scene line.
		return game.Log.Split('\n').Where(l => l.StartsWith("== scene ")).Select(l => l.Substring(9).Trim());
	}
}
