/*
 * Plays stage 1 and a pack stage through taps and drags, then checks the screen, the saved values
 * and the scene log. The cases cover the countdown and clock, fits and misses with their turn
 * count, clearing a stage, running out of turns, and camera zoom and pan. MissUntilNoTurnLeft
 * drains the turns by dropping piece 0 next to where it lies. The running-out test then checks
 * what follows, including the buttons of the dialog.
 */
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Texture of the dialog shown when the turns run out; the add-turn case expects it to be
	/// absent.
	/// </summary>
	private const string Continue = "Texture/MainGame/03main_dialog_03";

	[Fact]
	public void StageStartsWithTheCountDownThenTheClockRuns()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Tap("texBtnStartNormal").Wait(8);
			game.Tap("Texture/SelectPuzzle/02choose_pic_01_01").Wait(2).Tap("OK").Wait(8).Dismiss();
			List<string> seen = new List<string>();
			// Twenty polls 0.3 apart cover about six seconds of the countdown. Except drops
			// textures already seen and any repeats within one poll, so seen keeps the order of
			// first appearance.
			for (int i = 0; i < 20; i++)
			{
				seen.AddRange(game.Wait(0.3).Screen().Select(d => d.Texture).Where(t => t.StartsWith("Texture/MainGame/03main_count_") || t == "Texture/MainGame/03main_start").Except(seen));
			}
			Assert.Equal(new[] { "Texture/MainGame/03main_count_3", "Texture/MainGame/03main_count_2", "Texture/MainGame/03main_count_1", "Texture/MainGame/03main_start" }, seen);
			// The clock (the first row of time digits) has left 00:00:00.
			Assert.Contains(game.Wait(2).Screen(), d => d.Y == 60 && d.Texture.StartsWith("Texture/Common/Number/02choose_time_") && !d.Texture.EndsWith("_0") && !d.Texture.EndsWith("colon"));
		}
	}

	[Fact]
	public void AFitScoresAndAMissUsesATurnWithTheLostTurnMark()
	{
		using (Game game = new Game())
		{
			game.ToStage1().Move(0, Flows.Home(0));
			// With 8 turns for 6 pieces, the fit leaves 7, so a fit also spends a turn; the miss
			// below takes it to 6 and leaves the score at 50.
			Assert.Equal((Flows.Home(0).X, "PuzzleContainer"), (game.Pieces()["Piece0"].X, game.Pieces()["Piece0"].In));
			Assert.Equal("50", game.Saved("gameLocalScore", 1, "score"));
			Assert.Equal("7", game.Saved("turncount", 1, "turncount"));

			// The score lands with its effect; the miss then saves the stage with it.
			game.Wait(4).Move(1, Flows.Home(2));
			Assert.Equal("PiecesContainer", game.Pieces()["Piece1"].In);
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/Common/Etc/lost_turn_mark");
			Assert.Equal(("50", "6"), (game.Saved("gameLocalScore", 1, "score"), game.Saved("turncount", 1, "turncount")));
		}
	}

	[Fact]
	public void TheLastPieceRegistersTheCardCountsTheClearLevelsUpAndReturnsToTheSelect()
	{
		using (Game game = new Game())
		{
			// After every piece is placed and the clear has played out, a tap at 320, 480 comes
			// before the select screen is checked.
			game.ToStage1().PlaceAll().Wait(18).Tap(320, 480).Wait(4);
			Assert.Equal("Texture/SelectPuzzle/02choose_pic_01_01", game.Saved("card", 1, "resName"));
			Assert.Equal("1", game.Saved("gameCompleteCnt", 1, "cnt"));
			// After the first clear the saved level is expected to be 2, and card 01_02 is
			// expected to appear as the next stage.
			Assert.Equal("2", game.Saved("gameLevel", 0, "level"));
			Assert.NotNull(game.Saved("gameClearTime", 1, "recordTimeMMSec"));
			Assert.Contains("== scene SelectPuzzle", game.Log.Substring(game.Log.LastIndexOf("== scene MainGame")));
			List<Game.Drawn> select = game.Screen();
			Assert.Contains(select, d => d.Texture == "Texture/Common/Etc/02choose_cleard");
			Assert.Contains(select, d => d.Texture == "Texture/SelectPuzzle/02choose_pic_01_02");
		}
	}

	[Fact]
	public void WinningAPackStageRecordsItsBalanceVersionUnderItsOwnPack()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "BuyItem", 5, 1);
			// SetGameBalanceVersion is called before the pack stage. After the win, key 1 reads
			// "0" and key 101 reads "2", so completion and version land under key 101 and not
			// under the first pack's key 1.
			game.Call("SaveManager", "SetGameBalanceVersion", 1, 0, 0);
			game.ToSelect().Tap("Texture/SelectPuzzle/02choose_add_tab_n").Wait(4);
			game.Tap("Texture/SelectPuzzle/02choose_pic_02_01").Wait(2).Tap("OK").Wait(8).Dismiss().Wait(6);
			game.PlaceAll().Wait(18).Tap(320, 480).Wait(4);
			Assert.Equal("1", game.Saved("gameCompleteCnt", 101, "cnt"));
			Assert.Equal(("0", "2"), (game.Saved("gameBalanceVersion", 1, "version"), game.Saved("gameBalanceVersion", 101, "version")));
		}
	}

	[Fact]
	public void RunningOutOfTurnsSpendsAnAddTurnItemElseOffersTurnsOrGivingUpForALife()
	{
		using (Game game = new Game())
		{
			game.ToStage1();
			// Item 11 is expected to be spent in place of the continue dialog, which leaves its
			// count at 0.
			game.Call("SaveManager", "BuyItem", 11, 1);
			MissUntilNoTurnLeft(game);
			Assert.DoesNotContain(game.Screen(), d => d.Texture == Continue);
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 11));
			// Ten turns are given; the next drop uses one of them.
			Assert.Equal("9", game.Dismiss().Move(0, Flows.Home(0)).Saved("turncount", 1, "turncount"));
		}
		using (Game game = new Game())
		{
			MissUntilNoTurnLeft(game.ToStage1());
			// The dialog's second button is expected to lead to the shop.
			game.Tap("Texture/MainGame/03main_dialog_btn02_n").Wait(4);
			// Only the last scene line is compared, trimmed of any trailing carriage return.
			Assert.EndsWith("== scene ShopForAndroid", game.Log.Split('\n').Last(l => l.StartsWith("== scene")).Trim());
		}
		using (Game game = new Game())
		{
			MissUntilNoTurnLeft(game.ToStage1());
			// The third button gives up: the select screen follows with no full heart left.
			game.Tap("Texture/MainGame/03main_dialog_btn03_n").Wait(8);
			Assert.Contains("== scene SelectPuzzle", game.Log.Substring(game.Log.LastIndexOf("== scene MainGame")));
			Assert.DoesNotContain(game.Screen(), d => d.Texture == "Texture/Common/Number/02choose_life_heart01");
		}
	}

	[Fact]
	public void DraggingOverEmptySpaceMovesNoPieceAndNoCamera()
	{
		using (Game game = new Game())
		{
			var before = game.ToStage1().Pieces();
			// The drag from 320, 740 to 100, 300 starts on no piece, so the camera stays at its
			// origin and no turn count is saved.
			game.Drag(320, 740, 100, 300).Wait(1);
			Assert.Equal(before, game.Pieces());
			Assert.Contains("Main Camera (0, 0, -10)", game.Objects());
			Assert.Null(game.Saved("turncount", 1, "turncount"));
		}
	}

	[Fact]
	public void TwoFingersZoomTheBoardThenOneFingerPansItAndAHeldPiecePansItOnlyAtTheEdge()
	{
		using (Game game = new Game())
		{
			// Before any zoom, a one-finger drag leaves the camera at its origin.
			game.ToStage1().Drag(320, 300, 250, 250).Wait(1);
			Assert.Contains("Main Camera (0, 0, -10)", game.Objects());
			// The pinch spreads the fingers from 40 apart to 240 apart on each axis. The drag
			// starting at 504.8, 530.4 holds a piece and moves it inward, and that does not pan.
			game.Do("pinch 300 300 340 340 200 200 440 440").Wait(1).Drag(504.8f, 530.4f, 400, 530.4f).Wait(1);
			Assert.Contains("Main Camera (0, 0, -10)", game.Objects());
			// Dragging the held piece to x 635, near the right end of the 0 to 640 range the tests
			// use for the screen, pans the camera to 0.85.
			game.Drag(400, 530.4f, 635, 530.4f).Wait(1);
			Assert.Contains("Main Camera (0.85, 0, -10)", game.Objects());
			// A one-finger drag of the zoomed board then pans on both axes.
			game.Drag(320, 300, 250, 250).Wait(1);
			Assert.Contains("Main Camera (1.62, -1.74, -10)", game.Objects());
		}
	}

	/// <summary>Drops a piece beside where it lies until no turn is left (8 turns for 6 pieces).</summary>
	private static void MissUntilNoTurnLeft(Game game)
	{
		// Eight drops use up eight turns. Alternating +0.05 and -0.05 keeps the piece from
		// drifting away from its spot, while each drop still misses.
		for (int i = 0; i < 8; i++)
		{
			var piece = game.Pieces()["Piece0"];
			game.Move(0, (piece.X, piece.Y + (i % 2 == 0 ? 0.05f : -0.05f)));
		}
		// The wait lets the result of running out of turns appear before the caller checks it.
		game.Wait(3);
	}
}
