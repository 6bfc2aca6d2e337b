/*
 * Tests the shop: its paged list of goods, buying through a billing service whose products are
 * marked paid by call, hearts, ad removal, turns bought from the continue dialog, offline use,
 * restore, and the App Store shop. The helpers find a good's row by its name on the visible page,
 * tap the row's button at its centre and confirm, and page forward with the help next button. The
 * tests then check screen messages and values from SaveManager, LifeManager and Global.
 */
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Class name of the billing service that the tests call to mark product ids as paid.
	/// </summary>
	private const string Billing = "com.android.vending.billing.BillingService";

	private static Game ToShop(Game game)
	{
		return game.ToSelect().Tap("texBtnRightNormal").Wait(4);
	}

	/// <summary>The buy button on the row of the good named, on the page shown.</summary>
	private static Game.Drawn BuyButton(Game game, string good)
	{
		List<Game.Drawn> screen = game.Screen();
		// Only items with x from 0 to 640 count, so rows on neighbouring off-screen pages are
		// ignored; First throws if the name is not on the page.
		Game.Drawn name = screen.First(d => d.Text == good && d.X >= 0 && d.X < 640);
		// The button is the buy or owned texture whose y lies within 10 of the name's row.
		return screen.First(d => (d.Texture.StartsWith("Texture/Common/Button/04shop_buy_") || d.Texture == "Texture/Common/Button/06item_use_on") && d.X >= 0 && d.X < 640 && Math.Abs(d.Y - name.Y) < 10);
	}

	private static Game Buy(Game game, string good)
	{
		Game.Drawn button = BuyButton(game, good);
		// The tap is followed by the confirming OK; callers add any later OK themselves.
		return game.Tap(button.X + button.W / 2, button.Y + button.H / 2).Wait(2).Tap("OK").Wait(4);
	}

	private static bool Says(Game game, string text)
	{
		// Text is null on texture-only items, so it is checked first, and matching is by
		// substring.
		return game.Screen().Any(d => d.Text != null && d.Text.Contains(text));
	}

	private static Game NextPage(Game game)
	{
		return game.Tap("Texture/Help/08help_next_n").Wait(2);
	}

	[Fact]
	public void TheGoodsShowSixToAPageAndOwnedOnesAreDisabled()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "BuyItem", 5, 1);
			ToShop(game);
			// The first visible page is expected to hold six unowned buy buttons.
			Assert.Equal(6, game.Screen().Count(d => d.Texture == "Texture/Common/Button/04shop_buy_n" && d.X >= 0 && d.X < 640));
			Assert.True(game.ShowsText("ビッグチャンス×1") && game.ShowsText("100円"));
			// Two pages on, the owned pack 1 shows the owned texture and pack 2 shows the buy
			// texture.
			NextPage(NextPage(game));
			Assert.Equal("Texture/Common/Button/06item_use_on", BuyButton(game, "追加パズル１").Texture);
			Assert.Equal("Texture/Common/Button/04shop_buy_n", BuyButton(game, "追加パズル２").Texture);
		}
	}

	[Fact]
	public void BuyingGoesThroughBillingAndIsRefusedUnpaidOrCreditedWhenPaid()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			// Nothing is marked paid yet, so billing refuses and item 0 stays at 0.
			Buy(ToShop(game), "ビッグチャンス×1");
			Assert.True(Says(game, "購入できませんでした"));
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 0));
			game.Tap("OK").Wait(1);
			// After the three-pack product is marked paid, the same flow credits three of item 0.
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.jigsaw_slot_bar0003");
			Buy(game, "ビッグチャンス×3");
			Assert.True(Says(game, "購入しました"));
			Assert.Equal(3, game.Call("SaveManager", "GetItemCount", 0));
		}
	}

	[Fact]
	public void PaidHeartsRaiseTheLivesAndPaidRemoveAdsHidesTheAds()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			// The heart and ad-removal goods are three pages in.
			NextPage(NextPage(NextPage(ToShop(game))));
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.add_life_3");
			Buy(game, "ハート＋３").Tap("OK").Wait(1);
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.jigsaw_delete_ad");
			Buy(game, "広告削除").Tap("OK").Wait(2);
			Assert.Equal("Texture/Common/Button/06item_use_on", BuyButton(game, "広告削除").Texture);
			// The property getter is called by its name and its result is cast to bool.
			Assert.True((bool)game.Call("Global", "get_hideAds"));
			game.Back().Wait(1).Tap("OK").Wait(5);
			// Back on the select screen, four full lives and the added-lives message are expected.
			Assert.Equal(4, game.Call("LifeManager", "GetFullLifeCount"));
			Assert.True(Says(game, "ライフが3個追加されました"));
		}
	}

	[Fact]
	public void TurnsBoughtFromTheContinueDialogReturnToTheGameWithTenTurns()
	{
		using (Game game = new Game())
		{
			game.ToStage1();
			// The same eight alternating misses used in PlayTests drain the turns so that the
			// continue dialog opens.
			for (int i = 0; i < 8; i++)
			{
				var piece = game.Pieces()["Piece0"];
				game.Move(0, (piece.X, piece.Y + (i % 2 == 0 ? 0.05f : -0.05f)));
			}
			game.Wait(3).Tap("Texture/MainGame/03main_dialog_btn02_n").Wait(4);
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.jigsaw_add_turn");
			// The bought turns return the player to MainGame, where one fit leaves 9.
			Buy(game, "手数＋１０").Tap("OK").Wait(8).Dismiss();
			Assert.Equal("MainGame", game.LastScene());
			// Ten turns are given; the next drop uses one of them.
			Assert.Equal("9", game.Move(0, Flows.Home(0)).Saved("turncount", 1, "turncount"));
		}
	}

	[Fact]
	public void OfflineTheShopSaysSoAndCreditsNothing()
	{
		// --offline is passed on the Game command line, and marking the product paid is not enough
		// to credit anything offline.
		using (Game game = new Game(Flows.StartedSave(), "--offline"))
		{
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.jigsaw_slot_bar0001");
			Buy(ToShop(game), "ビッグチャンス×1");
			Assert.True(Says(game, "オフラインのため購入"));
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 0));
		}
	}

	[Fact]
	public void RestoreCreditsWhatBillingReportsOwned()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			// The shop's left button starts a restore; with nothing paid it reports success and
			// credits no item 5.
			ToShop(game).Tap("texBtnLeftNormal").Wait(1).Tap("OK").Wait(4);
			Assert.True(Says(game, "リストアしました"));
			Assert.Equal(0, game.Call("SaveManager", "GetItemCount", 5));
			game.Tap("OK").Wait(1);
			game.Call(Billing, "MarkPaid", "jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0001");
			Buy(NextPage(NextPage(game)), "追加パズル１").Tap("OK").Wait(1);
			game.Tap("texBtnLeftNormal").Wait(1).Tap("OK").Wait(4);
			// After pack 1 is bought once and a restore is run, item 5 is expected to be at 2.
			Assert.Equal(2, game.Call("SaveManager", "GetItemCount", 5));
			// While the shop is being left, restore no longer answers.
			game.Tap("OK").Wait(1).Back().Wait(1).Tap("OK").Tap("texBtnLeftNormal");
			Assert.False(Says(game, "リストアしますか"));
		}
	}

	[Fact]
	public void TheAppStoreShopOpensAndItsStoreCannotBeReached()
	{
		// The game is started with the ShopForAppStore argument and is only waited on, with no
		// taps.
		using (Game game = new Game(Flows.StartedSave(), "ShopForAppStore"))
		{
			game.Wait(6);
			Assert.Contains("BindAppStorePaymentPlugin.ShowAlert: 通信エラーが発生しました", game.Log);
			// The list is not received; its request button stays for another try.
			Assert.Contains(game.Screen(), d => d.Texture == "Texture/Common/Button/04shop_rist_n");
		}
	}
}
