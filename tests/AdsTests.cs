/*
 * Runs the player through the screens that carry ads and checks the "[ad]" lines in its log, what
 * is drawn, and the save. Most checks cut the log at a "== scene" marker, so each ad event is tied
 * to the scene it follows. The second run of each pair starts from the save or scene the first one
 * left.
 */
using Xunit;

public class AdsTests
{
	[Fact]
	public void BannersShowOnEnteringHideOnLeavingPauseWithTheAppAndTheIconBannerPlaysInTheGame()
	{
		using (Game game = new Game())
		{
			// The right button on the puzzle select opens ShopForAndroid. The hidden line must
			// fall between the last SelectPuzzle marker and the shop marker, and the shown line
			// must come after the shop marker.
			game.ToSelect().Tap("texBtnRightNormal").Wait(4);
			int shop = game.Log.LastIndexOf("== scene ShopForAndroid");
			Assert.Contains("[ad] banner hidden", game.Log.Substring(game.Log.LastIndexOf("== scene SelectPuzzle"), shop - game.Log.LastIndexOf("== scene SelectPuzzle")));
			Assert.Contains("[ad] banner shown", game.Log.Substring(shop));
			game.Do("pause").Do("resume");
			string log = game.Log.Substring(shop);
			// The range 0 to the resume index fails if the pause line is missing (IndexOf gives
			// -1) or if it comes after the resume line.
			Assert.InRange(log.IndexOf("[ad] banner paused"), 0, log.IndexOf("[ad] banner resumed"));
		}
		using (Game game = new Game())
		{
			game.ToStage1();
			Assert.Contains("[ad] icon banner shown", game.Log.Substring(game.Log.LastIndexOf("== scene MainGame")));
		}
	}

	[Fact]
	public void TheAdSplashShowsTheFullScreenAdThenOpensTheNextScene()
	{
		// Seed 1 goes through AdSplash; the seed 0 that ToSelect relies on skips it.
		using (Game game = new Game(null, "--seed", "1"))
		{
			game.ToTitle().Tap("texBtnStartNormal").Wait(2);
			Assert.Equal("AdSplash", game.LastScene());
			Assert.Contains("[ad] full-screen ad shown", game.Log);
			game.Wait(4);
			Assert.Equal("SelectPuzzle", game.LastScene());
			// A second visit to the shop and back by Back and OK; the Single check then shows the
			// full-screen ad played on the first pass only.
			game.Tap("texBtnRightNormal").Wait(4).Back().Wait(1).Tap("OK").Wait(4);
			Assert.Equal("SelectPuzzle", game.LastScene());
			Assert.Single(game.Log.Split('\n'), l => l.StartsWith("[ad] full-screen ad shown"));
		}
	}

	[Fact]
	public void TheAdLineRotatesKeepsItsPlaceInTheSaveAndATapOpensItsLink()
	{
		string save;
		// "Privilege" makes the player start in that scene instead of LogoColor.
		using (Game game = new Game(Flows.StartedSave(), "Privilege"))
		{
			Assert.True(game.Wait(3).Shows("Texture/Common/Ads/09ad_banner_01"));
			Assert.True(game.Wait(5).Shows("Texture/Common/Ads/09ad_banner_02"));
			game.Tap("Texture/Common/Ads/09ad_banner_02");
			Assert.Contains("OpenURL: http://www.example.com/apps/2", game.Log);
			game.Back().Wait(4);
			// Tapping banner 02 sets the saved index to "1", so the second run opens on banner 02
			// rather than 01.
			Assert.Equal("1", game.Saved("adsCurrentIndex", 0, "index"));
			save = game.SaveFile;
		}
		using (Game game = new Game(save, "Privilege"))
		{
			Assert.True(game.Wait(3).Shows("Texture/Common/Ads/09ad_banner_02"));
		}
	}

	[Fact]
	public void WithAdsHiddenNoAdIsShownAndTitleDropsTheWallAndTheSplash()
	{
		using (Game game = new Game(Flows.StartedSave(), "--seed", "1"))
		{
			// Set through SaveManager on the started save, so the next start keeps the flag.
			game.Call("SaveManager", "set_hideAds", true);
			game.ToTitle();
			Assert.False(game.Shows("texBtnAdWallNormal"));
			game.Tap("texBtnStartNormal").Wait(4);
			Assert.Equal("SelectPuzzle", game.LastScene());
			// No line that starts with "[ad]" may contain " shown", which covers banners, the icon
			// banner and the full-screen ad alike.
			Assert.DoesNotContain(game.Log.Split('\n'), l => l.StartsWith("[ad]") && l.Contains(" shown"));
		}
	}
}
