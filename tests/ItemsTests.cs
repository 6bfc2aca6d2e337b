/*
 * Buys an item on a started save, opens the first stage and uses the item through the menu. It
 * then checks what is drawn, where the pieces are, and the gameMovePiece and gameCompleteImage
 * records in the save.
 */
using Xunit;

public class ItemsTests
{
	private const string UseButton = "Texture/Common/Button/06item_use_n";

	/// <summary>Menu, Item, the first item's use button, OK, and OK on the notice that it was used.</summary>
	private static Game UseItem(Game game)
	{
		return game.Tap("texBtnLeftNormal").Wait(2).Tap("アイテム").Wait(2).Tap(UseButton).Wait(2).Tap("OK").Wait(2).Tap("OK").Wait(2);
	}

	/// <summary>
	/// Uses a started save so the first start keeps the bought item. Tests that pass this Game to
	/// using own it and dispose it.
	/// </summary>
	private static Game StageWithItem(int item)
	{
		Game game = new Game(Flows.StartedSave());
		game.Call("SaveManager", "BuyItem", item, 1);
		return game.ToStage1().Wait(3);
	}

	[Fact]
	public void ForcedSlotResultsPayOutBarPlacesHalfTheLoosePiecesSevenAll()
	{
		using (Game game = StageWithItem(0))
		{
			UseItem(game);
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/MainGame/03main_bar_02");
			// Placing Piece0 after the forced result stores "5" as SlotReach in record 1 of
			// gameMovePiece.
			Assert.Equal("5", game.Move(0, Flows.Home(0)).Saved("gameMovePiece", 1, "SlotReach"));
			game.Dismiss().Wait(12);
			// After the payout, 4 of the 2 x 3 stage's six pieces are on the board. The single
			// item bought has been used, so its count is 0.
			Assert.Equal(4, game.Pieces().Count(p => p.Value.In == "PuzzleContainer"));
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 0));
		}
		using (Game game = StageWithItem(3))
		{
			UseItem(game).Move(0, Flows.Home(0)).Dismiss().Wait(12);
			// With item 3, the same placement ends with all six pieces on the board.
			Assert.Equal(6, game.Pieces().Count(p => p.Value.In == "PuzzleContainer"));
		}
	}

	[Fact]
	public void TheScrambleItemStartsTheRedAlarmAndAMoveMayRaffleOne()
	{
		using (Game game = StageWithItem(4))
		{
			UseItem(game).Wait(1);
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/MainGame/03main_scr_01");
			game.Wait(8);
			Assert.True(game.ShowsText("\\n「チャンスタイム」発動中は\\nスロットの絵柄が揃いやすくなるぞ！\\nどんどんピースをはめよう！"));
			// Pieces move again while scramble mode runs.
			game.Dismiss().Move(0, Flows.Home(0));
			Assert.Equal(("PuzzleContainer", "1"), (game.Pieces()["Piece0"].In, game.Saved("gameMovePiece", 1, "ScrambleMode")));
			// The thirtieth move ends scramble mode; once the room is lit again the item starts another alarm.
			game.Call("SaveManager", "BuyItem", 4, 1);
			// The long matches the property's type. With 29 moves, the next placement is the
			// thirtieth. The item is bought again first so that the second UseItem has one to
			// spend.
			game.Call("Global", "set_localMovePiece", 29L);
			game.Move(1, Flows.Home(1)).Dismiss().Wait(6);
			UseItem(game).Wait(1);
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/MainGame/03main_scr_01");
		}
		// No item here: with seed 7, the first placed piece raffles the alarm by itself.
		using (Game game = new Game(null, "--seed", "7"))
		{
			game.ToStage1().Move(0, Flows.Home(0)).Wait(3);
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/MainGame/03main_scr_01");
		}
	}

	[Fact]
	public void TheCompleteImageItemShowsTheFinishedPictureOnTheBoard()
	{
		using (Game game = StageWithItem(1))
		{
			UseItem(game).Wait(14);
			// After 14 seconds the objects list a CompleteImage with the stage picture, and the
			// save marks state "1".
			Assert.Contains(game.Objects(), o => o.StartsWith("CompleteImage Texture/SelectPuzzle/02choose_pic_01_01"));
			Assert.Equal("1", game.Saved("gameCompleteImage", 1, "state"));
		}
	}
}
