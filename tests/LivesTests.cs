/*
 * Checks the life hearts on the puzzle select screen: how many are full and empty for a given
 * level and bought item, when a spent life returns, and how time passed away refills one. Each
 * case builds a Game on a started save, sets state through SaveManager calls, enters the select
 * screen and counts heart textures. The time case sends HttpClient through a local time server by
 * way of the default proxy, and puts the earlier proxy back in its finally block.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Xunit;

public class LivesTests
{
	private const string Full = "Texture/Common/Number/02choose_life_heart01";
	private const string Empty = "Texture/Common/Number/02choose_life_heart02";
	private const string Clock = "http://clock.example/current_time.php";

	/// <summary>
	/// Counts drawn items whose texture equals the given path exactly, so full and empty hearts are
	/// told apart only by their different texture names.
	/// </summary>
	private static int Count(Game game, string heart)
	{
		return game.Screen().Count(d => d.Texture == heart);
	}

	/// <summary>The time server stand-in, reached through the proxy setting as the README's run does.</summary>
	private static TcpListener StartTimeServer()
	{
		// Port 0 lets the system pick a free port, and the proxy URL is built from the endpoint
		// actually bound, so requests made through the default proxy reach this listener.
		TcpListener server = TimeServer.Start(0);
		HttpClient.DefaultProxy = new WebProxy("http://" + server.LocalEndpoint);
		return server;
	}

	[Fact]
	public void TheLivesFollowTheLevelPlusTheHeartsBoughtUpToTen()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "SetLevelForMainGame", 7, 0);
			game.Call("SaveManager", "BuyItem", 14, 1);
			game.ToSelect();
			// Level 7 with one of item 14 is expected to show five hearts, four of them full;
			// level 21 with two of item 15 is expected to show ten, seven of them full.
			Assert.Equal((4, 1), (Count(game, Full), Count(game, Empty)));
		}
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "SetLevelForMainGame", 21, 0);
			game.Call("SaveManager", "BuyItem", 15, 2);
			game.ToSelect();
			Assert.Equal((7, 3), (Count(game, Full), Count(game, Empty)));
		}
	}

	[Fact]
	public void ASpentLifeComesBackAfterTheRevivalTimeWhichIsShorterAtHigherLevels()
	{
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "SetAvailableLifeCount", 0);
			// The wait of 390 and then 20 more brackets the moment the life returns at the
			// starting level; at level 12 the wait of 320 alone is enough.
			game.ToSelect().Wait(390);
			Assert.Equal(0, Count(game, Full));
			Assert.Equal(1, Count(game.Wait(20), Full));
		}
		using (Game game = new Game(Flows.StartedSave()))
		{
			game.Call("SaveManager", "SetLevelForMainGame", 12, 0);
			game.Call("SaveManager", "SetAvailableLifeCount", 0);
			game.ToSelect().Wait(320);
			Assert.Equal(1, Count(game, Full));
		}
	}

	[Fact]
	public void TheTimeAwayRefillsTheLivesAtStartWithOrWithoutTheTimeServerAndOnResume()
	{
		IWebProxy proxy = HttpClient.DefaultProxy;
		TcpListener server = StartTimeServer();
		try
		{
			foreach (bool serverRunning in new[] { true, false })
			{
				if (!serverRunning)
				{
					server.Stop();
				}
				using (Game game = new Game(Flows.StartedSave()))
				{
					game.Call("SaveManager", "SetAvailableLifeCount", 0);
					// Backdating the saved life time by ten minutes makes the start see ten
					// minutes away.
					game.Call("SaveManager", "SaveCurrentTimeForLife", DateTime.Now.AddMinutes(-10));
					game.ToSelect();
					Assert.Equal(serverRunning, game.Log.Contains("WWW " + Clock + " -> 20"));
					Assert.Equal(1, Count(game, Full));
				}
			}
			// The first server was stopped in the loop, so a new one and a new proxy are set up
			// for the resume case, and the finally block stops this one.
			server = StartTimeServer();
			using (Game game = new Game(Flows.StartedSave()))
			{
				game.Call("SaveManager", "SetAvailableLifeCount", 0);
				game.ToSelect().Do("pause");
				// The time is backdated while paused, so only the resume step can account for the
				// refilled life.
				game.Call("SaveManager", "SaveCurrentTimeForLife", DateTime.Now.AddMinutes(-10));
				game.Do("resume").Wait(1);
				Assert.Equal(1, Count(game, Full));
			}
		}
		finally
		{
			server.Stop();
			// The proxy is restored even when an assertion fails, so later tests see the proxy
			// they started with.
			HttpClient.DefaultProxy = proxy;
		}
	}
}
