/*
 * Checks the Help scene: paging by the arrows, a swipe and the page dots, and the Back dialog,
 * whose question depends on the scene that opened Help. OK returns to that scene.
 */
using Xunit;

public class HelpTests
{
	/// <summary>The page dot drawn as selected, counted from the left.</summary>
	private static int Page(Game game)
	{
		// The selected dot's texture is exactly the prefix and the others only start with it.
		// Sorting by X makes the index a page number, and it is -1 when no dot is selected.
		List<Game.Drawn> dots = game.Screen().Where(d => d.Texture.StartsWith("Texture/Help/08help_page")).OrderBy(d => d.X).ToList();
		return dots.FindIndex(d => d.Texture == "Texture/Help/08help_page");
	}

	[Fact]
	public void TheCardsPageWithTheArrowsASwipeAndThePageDots()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Tap("texBtnHelpNormal").Wait(4);
			Assert.Equal(0, Page(game));
			Assert.Equal(1, Page(game.Tap("Texture/Help/08help_next_n").Wait(2)));
			// A drag from x 500 to x 100 at one height is a leftward swipe and moves one page on,
			// from 1 to 2.
			Assert.Equal(2, Page(game.Drag(500, 400, 100, 400).Wait(2)));
			Assert.Equal(1, Page(game.Tap("Texture/Help/08help_back_n").Wait(2)));
			Game.Drawn last = game.Screen().Where(d => d.Texture.StartsWith("Texture/Help/08help_page")).OrderBy(d => d.X).Last();
			// Tapping the rightmost dot jumps straight to the last page, index 3.
			Assert.Equal(3, Page(game.Tap(last.X + last.W / 2, last.Y + last.H / 2).Wait(2)));
			Assert.True(game.ShowsText("パズルを始めるとライフをひとつ使います。ライフは時間がたつと回復します。"));
		}
	}

	[Fact]
	public void BackAsksAccordingToTheSceneItCameFromAndOkReturnsThere()
	{
		using (Game game = new Game())
		{
			game.ToTitle().Tap("texBtnHelpNormal").Wait(4).Back().Wait(1);
			Assert.True(game.ShowsText("タイトル画面に戻りますか？"));
			game.Tap("キャンセル").Wait(1);
			Assert.Equal("Help", game.LastScene());
			game.Tap("texBtnRightNormal").Wait(1).Tap("OK").Wait(4);
			Assert.Equal("Title", game.LastScene());
		}
		using (Game game = new Game())
		{
			game.ToStage1().Move(0, Flows.Home(0)).Wait(5).Tap("texBtnLeftNormal").Wait(2).Tap("ヘルプ").Wait(5).Back().Wait(1);
			Assert.True(game.ShowsText("ゲーム画面に戻りますか？"));
			game.Tap("OK").Wait(6).Dismiss();
			Assert.Equal("MainGame", game.LastScene());
			// Piece0 was placed before Help opened, so it is still on the board: the stage resumes
			// rather than starting over.
			Assert.Equal("PuzzleContainer", game.Pieces()["Piece0"].In);
		}
	}
}
