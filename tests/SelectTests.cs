/*
 * Exercises the puzzle select screen: locked packs and their buy button, opening the next stage,
 * the no-life dialog, the messages and life timer, back and footer navigation, and the version-up
 * pass over the first pack's cards. Save state is set through SaveManager and Global calls before
 * the screen is entered. Results are read from drawn textures, saved values and the scene lines of
 * the log.
 */
using Xunit;

public class SelectTests
{
	private const string LowerArrow = "Texture/SelectPuzzle/02choose_add_tab_n";
	private const string BuyButton = "Texture/SelectPuzzle/02choose_buy_n";
	private const string Heart = "Texture/Common/Number/02choose_life_heart01";

	[Fact]
	public void PacksAfterTheFirstAreLockedUntilTheirItemIsOwnedAndBuyOpensTheShopOnThePackPage()
	{
		using (Game game = new Game())
		{
			// The lower arrow switches to the next pack, and the log line confirms that the group
			// became 1.
			game.ToSelect().Tap(LowerArrow).Wait(4);
			Assert.Contains("Global.stageGroup >>>>>>1", game.Log);
			// Without the pack item the buy button is shown, and it opens the shop on the page
			// that names the pack.
			game.Tap(BuyButton).Wait(4);
			Assert.Equal("ShopForAndroid", game.LastScene());
			Assert.True(game.ShowsText("追加パズル１"));
		}
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "BuyItem", 5, 1);
			game.ToSelect().Tap(LowerArrow).Wait(4);
			// With item 5 owned the buy button is gone, and the pack's first card starts the game
			// with stageGroup saved as 1.
			Assert.False(game.Shows(BuyButton));
			game.Tap("Texture/SelectPuzzle/02choose_pic_02_01").Wait(2).Tap("OK").Wait(6);
			Assert.Equal("MainGame", game.LastScene());
			Assert.Equal("1", game.Saved("gameSetup", 0, "stageGroup"));
		}
	}

	[Fact]
	public void AStageOpensOnceTheOneBeforeIsCompletedAndStartingItSavesItsSetup()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			// One completion of stage 1 opens stage 2 but not stage 3.
			game.Call("SaveManager", "AddCompleteCntForMainGame", 1, 0, 1);
			List<Game.Drawn> cards = game.ToSelect().Screen();
			Assert.Contains(cards, d => d.Texture == "Texture/SelectPuzzle/02choose_pic_01_02");
			Assert.DoesNotContain(cards, d => d.Texture == "Texture/SelectPuzzle/02choose_pic_01_03");
			// The right arrow is the arrow drawn past x 320, the middle of the screen, and it is
			// tapped at its centre.
			Game.Drawn right = cards.First(d => d.Texture == "Texture/Common/Arrow/02choose_arr_n" && d.X > 320);
			game.Tap(right.X + right.W / 2, right.Y + right.H / 2).Wait(2).Tap("Texture/SelectPuzzle/02choose_pic_01_02").Wait(2).Tap("OK").Wait(6);
			Assert.Equal("MainGame", game.LastScene());
			// Stage 2 is expected to be a 2 by 3 board.
			Assert.Equal(("2", "2", "3"), (game.Saved("gameSetup", 0, "stage"), game.Saved("gameSetup", 0, "piecesW"), game.Saved("gameSetup", 0, "piecesH")));
		}
	}

	[Fact]
	public void WithoutALifeTheFullLifeItemRefillsTheLivesElseTheNoLifeDialogLeadsToTheShop()
	{
		// One started save path serves both runs below.
		string save = Flows.StartedSave();
		using (Game game = new Game(save))
		{
			game.Call("SaveManager", "SetAvailableLifeCount", 0);
			game.ToSelect();
			Assert.False(game.Shows(Heart));
			// With no life, tapping the card shows the no-life dialog, and its price button leads
			// to the shop page with the matching good.
			game.Tap("Texture/SelectPuzzle/02choose_pic_01_01").Wait(2).Tap("+1個  85円").Wait(4);
			Assert.Equal("ShopForAndroid", game.LastScene());
			Assert.True(game.ShowsText("ハート＋１"));
		}
		using (Game game = new Game(save))
		{
			game.Call("SaveManager", "SetAvailableLifeCount", 0);
			// With item 12 owned, the same tap starts the stage, spends the item and leaves one
			// full life.
			game.Call("SaveManager", "BuyItem", 12, 1);
			game.ToSelect().Tap("Texture/SelectPuzzle/02choose_pic_01_01").Wait(2).Tap("OK").Wait(6);
			Assert.Equal("MainGame", game.LastScene());
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 12));
			Assert.Equal(1, game.Call("LifeManager", "GetFullLifeCount"));
		}
	}

	[Fact]
	public void TheScreenShowsTheMessagesLivesAndTheTimeToTheNextLife()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "SetAvailableLifeCount", 0);
			// With no life left, the select screen shows the empty-heart texture and the timer.
			// The timer digits are read left to right, and Substring(36) strips the 36-character
			// prefix Texture/Common/Number/02number_life_ so that only the digit is left.
			List<Game.Drawn> screen = game.ToSelect().Screen();
			Assert.Contains(screen, d => d.Text == "パズルを完成させると壁紙が手に入ります。");
			Assert.Contains(screen, d => d.Texture == "Texture/Common/Number/02choose_life_heart03");
			// 7 minutes a life at level 1: the next one comes in 06:xx.
			Assert.Equal(new[] { "0", "6" }, screen.Where(d => d.Texture.StartsWith("Texture/Common/Number/02number_life_")).OrderBy(d => d.X).Take(2).Select(d => d.Texture.Substring(36)));
			// The first message, scrolled out, goes on behind the last one.
			List<float> x = game.Wait(4).Screen().Where(d => d.Y == 720 && d.W == 840).Select(d => d.X).OrderBy(v => v).ToList();
			// Messages are drawn 840 wide at y 720. Sorted by x, each neighbouring pair must be at
			// least 420 apart, so x values of 0 and 420 pass and 0 and 300 fail.
			Assert.All(x.Zip(x.Skip(1), (a, b) => b - a), gap => Assert.True(gap >= 420, "messages overlap: " + string.Join(", ", x)));
		}
	}

	[Fact]
	public void BackReturnsToTitleAndTheFooterOpensTheShop()
	{
		using (Game game = new Game())
		{
			// The footer's right button opens the shop, and two back-and-OK steps return through
			// the select screen to the title.
			game.ToSelect().Tap("texBtnRightNormal").Wait(4);
			Assert.Equal("ShopForAndroid", game.LastScene());
			game.Back().Wait(1).Tap("OK").Wait(4).Back().Wait(1).Tap("OK").Wait(4);
			// Substring(9) drops the "== scene " prefix; the last three scene names must be the
			// shop, the select screen and the title, in that order.
			Assert.Equal(new[] { "ShopForAndroid", "SelectPuzzle", "Title" }, game.Log.Split('\n').Where(l => l.StartsWith("== scene ")).Select(l => l.Substring(9).Trim()).TakeLast(3));
		}
		// The footer tap comes 1.5 after Start, well before the usual wait of 8 for the select
		// screen.
		using (Game game = new Game())
		{
			// The footer taken while the screen is still covered, as it opens.
			game.ToTitle().Tap("texBtnStartNormal").Wait(1.5).Tap("texBtnRightNormal").Wait(6);
			Assert.Equal("ShopForAndroid", game.LastScene());
		}
	}

	[Fact]
	public void AVersionUpCountsTheCardsOfTheFirstPackAsCompletedAndClearsTheirNewMark()
	{
		using (Game game = new Game())
		{
			game.ToTitle();
			// A card is registered for key 3 before the select screen is entered.
			game.Call("SaveManager", "SetCardForCardSelect", 3, 0, "card", "cardEx");
			// The select screen is entered while another pack is current.
			game.Call("Global", "set_stageGroup", 1);
			game.Tap("texBtnStartNormal").Wait(8);
			// The version up is expected to mark key 3 as completed once and cleared, while key
			// 103 of the other pack stays untouched even though that pack is current.
			Assert.Equal(("1", "True"), (game.Saved("gameCompleteCnt", 3, "cnt"), game.Saved("gameClear", 3, "clearState")));
			Assert.Null(game.Saved("gameClear", 103, "clearState"));
		}
	}
}
