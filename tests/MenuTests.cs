/*
 * Drives the in-game menu opened by the left button: its switches and the saved setup values,
 * suspend and continue across a restart, retire, and exit. Menu opens the menu on a running stage.
 * SuspendAndContinue chains suspend, quit and a new Game on the same save file, and returns that
 * second game, which the caller disposes next to the first.
 */
using Xunit;

public class MenuTests
{
	private static Game Menu(Game game)
	{
		return game.Tap("texBtnLeftNormal").Wait(2);
	}

	[Fact]
	public void TheSoundSelfShiningAndAutoSaveSwitchesAreKeptInTheSave()
	{
		using (Game game = new Game())
		{
			game.ToStage1().Wait(3);
			// The first two on-switches in draw order are toggled; tapping 10 units past each
			// drawn origin lands inside it.
			List<Game.Drawn> switches = Menu(game).Screen().Where(d => d.Texture == "Texture/Common/Button/03main_onoff_on").ToList();
			game.Tap(switches[0].X + 10, switches[0].Y + 10).Wait(1).Tap(switches[1].X + 10, switches[1].Y + 10).Wait(1);
			// Each toggled switch is expected to be saved as "0" under setupState entries 0 and 1.
			Assert.Equal(("0", "0"), (game.Saved("setupState", 0, "val"), game.Saved("setupState", 1, "val")));
			game.Tap("環境設定").Wait(2);
			// Last takes the final on/off switch drawn in either state, which is treated as the
			// auto-save switch of the settings page.
			Game.Drawn autoSave = game.Screen().Last(d => d.Texture.StartsWith("Texture/Common/Button/03main_onoff_"));
			game.Tap(autoSave.X + 10, autoSave.Y + 10).Wait(1);
			Assert.Equal("0", game.Saved("setupState", 2, "val"));
			// With auto-save off a drop no longer saves the stage.
			game.Tap("texBtnLeftNormal").Wait(1).Move(0, Flows.Home(0));
			Assert.Null(game.Saved("turncount", 1, "turncount"));
		}
	}

	/// <summary>Suspends from the menu, restarts the player and continues from the title.</summary>
	private static Game SuspendAndContinue(Game game)
	{
		Menu(game).Tap("ゲーム中断").Wait(2).Tap("OK").Wait(5);
		Assert.Equal("Title", game.LastScene());
		// The first player is quit before a second one opens the same save file.
		game.Do("quit");
		Game again = new Game(game.SaveFile);
		again.ToTitle().Tap("texBtnContinueNormal").Wait(8);
		return again;
	}

	[Fact]
	public void SuspendReturnsToTitleAndContinueAfterARestartRestoresTheStage()
	{
		using (Game game = new Game(Flows.StartedSave(), "--seed", "7"))
		{
			// Seed 7 raffles a scramble on the first move; a slot payout in it places more pieces.
			game.ToStage1().Move(0, Flows.Home(0)).Wait(12).Dismiss().Wait(6).Dismiss().Wait(6);
			// Pieces, turns and score are captured before suspending so the restored game can be
			// compared with them.
			var pieces = game.Pieces();
			string turns = game.Saved("turncount", 1, "turncount");
			string score = game.Saved("gameLocalScore", 1, "score");
			using (Game again = SuspendAndContinue(game))
			{
				Assert.Equal(pieces, again.Pieces());
				Assert.Equal(("1", turns, score), (again.Saved("gameMovePiece", 1, "ScrambleMode"), again.Saved("turncount", 1, "turncount"), again.Saved("gameLocalScore", 1, "score")));
				// Only the log after the last MainGame scene line is searched, so the score roll
				// has to come from the restored stage and not from the first run.
				Assert.Contains("RollNumberString - number:" + score, again.Log.Substring(again.Log.LastIndexOf("== scene MainGame")));
			}
		}
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "BuyItem", 0, 1);
			// Item 0 is bought and then used through the item menu, with two confirmations, before
			// suspending.
			game.ToStage1().Wait(3).Tap("texBtnLeftNormal").Wait(2).Tap("アイテム").Wait(2).Tap("Texture/Common/Button/06item_use_n").Wait(2).Tap("OK").Wait(2).Tap("OK").Wait(1);
			using (Game again = SuspendAndContinue(game))
			{
				// The bar texture shown after using the item is expected again after the continue.
				Assert.Contains(again.Screen(), d => d.Texture == "Texture/MainGame/03main_bar_02");
			}
		}
	}

	[Fact]
	public void RetireCostsALifeAndReturnsToTheSelectAndExitQuits()
	{
		using (Game game = new Game())
		{
			// A fresh save is used; after retiring, no full heart is left on the select screen.
			Menu(game.ToStage1().Wait(3)).Tap("リタイア").Wait(2).Tap("OK").Wait(10);
			Assert.Equal("SelectPuzzle", game.LastScene());
			Assert.DoesNotContain(game.Screen(), d => d.Texture == "Texture/Common/Number/02choose_life_heart01");
		}
		using (Game game = new Game())
		{
			Menu(game.ToStage1().Wait(3)).Tap("ゲーム終了").Wait(2).Tap("OK").Wait(5);
			Assert.True(game.Ended);
			Assert.Equal("Exit", game.LastScene());
		}
	}
}
