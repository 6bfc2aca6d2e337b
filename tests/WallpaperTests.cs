/*
 * Tests the wallpaper screen on a started save with stage 1's card registered: nine cards to a
 * page, page turns by arrow, drag and page dots, enlarging a card, saving it as a picture, and the
 * back and exit dialogs. The helper returns a game already on the wallpaper screen without
 * disposing it, and each test disposes it with using.
 */
using Xunit;

public class WallpaperTests
{
	private const string Card1 = "Texture/SelectPuzzle/02choose_pic_01_01";

	/// <summary>A save in which stage 1 is cleared (its card registered, as a clear does), then the wallpaper screen.</summary>
	private static Game WallpaperWithStage1Cleared(params string[] args)
	{
		Game game = new Game(Flows.StartedSave(), args);
		// Card 1 is registered before the title is reached, so the wallpaper screen opens with it
		// in place.
		game.Call("SaveManager", "SetCardForCardSelect", 1, 0, Card1, "00pri_01_00");
		game.ToTitle().Tap("texBtnWallPaperNormal").Wait(4);
		return game;
	}

	[Fact]
	public void ClearedStagesShowTheirPictureTheOthersTheLockedCardNineToAPageThatTurns()
	{
		using (Game game = WallpaperWithStage1Cleared())
		{
			List<Game.Drawn> page = game.Screen().Where(d => d.X >= 0 && d.X < 640).ToList();
			Assert.Contains(page, d => d.Texture == Card1);
			// Page one holds card 1 and eight locked cards, nine in all.
			Assert.Equal(8, page.Count(d => d.Texture == "Texture/Common/Card/05wall_pic_n"));
			game.Tap("Texture/Common/Arrow/02choose_arr_n").Wait(2);
			Assert.Equal(9, game.Screen().Count(d => d.Texture == "Texture/Common/Card/05wall_pic_n" && d.X >= 0 && d.X < 640));
			// Dragging right from x 100 to 560 turns back to page one.
			game.Drag(100, 400, 560, 400).Wait(2);
			Assert.Contains(game.Screen(), d => d.Texture == Card1 && d.X >= 0 && d.X < 640);
			// The page dots under the cards: the second one turns to the second page.
			Game.Drawn dot = game.Screen().Where(d => d.Texture.StartsWith("Texture/Help/08help_page")).OrderBy(d => d.X).ElementAt(1);
			// ElementAt(1) picks the second dot from the left, and a tap at its centre shows the
			// nine locked cards of page two.
			game.Tap(dot.X + dot.W / 2, dot.Y + dot.H / 2).Wait(2);
			Assert.Equal(9, game.Screen().Count(d => d.Texture == "Texture/Common/Card/05wall_pic_n" && d.X >= 0 && d.X < 640));
		}
	}

	[Fact]
	public void TappingAClearedCardEnlargesItClearsItsNewMarkAndSavingWritesThePicture()
	{
		using (Game game = WallpaperWithStage1Cleared())
		{
			// The card starts marked new, and the tap clears the mark by saving "0".
			Assert.Equal("1", game.Saved("card", 1, "new"));
			game.Tap(Card1).Wait(3);
			Assert.Equal("0", game.Saved("card", 1, "new"));
			Assert.True(game.Find(Card1).W > 400);
			game.Tap("OK").Wait(3);
			Assert.True(game.ShowsText("画像を保存しました\\n端末の[壁紙設定]から[ギャ\\nラリー]を選択すると保存し\\nた画像を選べます"));
			// The saved picture is written under the Pictures directory of the game folder.
			Assert.True(File.Exists(Path.Combine(game.Folder, "Pictures", "lovepuzzle_wallpaper_001.png")));
		}
		// /dev/null is a device and not a directory, so a Pictures folder under it cannot hold the
		// file, and the failure message is expected.
		using (Game game = WallpaperWithStage1Cleared("--pictures", "/dev/null/Pictures"))
		{
			game.Tap(Card1).Wait(3).Tap("OK").Wait(3);
			Assert.True(game.ShowsText("保存できませんでした"));
		}
	}

	[Fact]
	public void BackAsksToReturnToTitleAndTheLeftButtonAsksToExit()
	{
		using (Game game = WallpaperWithStage1Cleared())
		{
			Assert.True(game.Back().Wait(1).ShowsText("タイトル画面に戻りますか？"));
			game.Tap("キャンセル").Wait(1).Tap("texBtnLeftNormal").Wait(1);
			Assert.True(game.ShowsText("ゲームを終了しますか？"));
			game.Tap("OK").Wait(4);
			Assert.True(game.Ended);
		}
	}
}
