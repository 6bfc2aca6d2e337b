/*
 * Runs a fresh start through the logos to the title and checks the order of scene and exception
 * lines in the log, the version-up marker and the parts of the title screen. It then reopens the
 * same save file to check that the second start logs no version up.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LogosPlayThenTitleShowsItsScreenAndASecondStartSkipsTheVersionUp()
	{
		string save;
		using (Game game = new Game())
		{
			game.Wait(15);
			string log = game.Log;
			Assert.True(log.IndexOf("== scene LogoColor") < log.IndexOf("== scene LogoTalbeLia"));
			Assert.True(log.IndexOf("CryptographicException") < log.IndexOf("== scene Title"));
			Assert.Contains("### Version Up ###", log);
			List<Game.Drawn> screen = game.Screen();
			foreach (string part in new[] { "Texture/Title/01title_bg", "Texture/Title/01title_logo", "Texture/Title/01title_copy", "Texture/Common/Number/02choose_sco",
				"texBtnStartNormal", "texBtnWallPaperNormal", "texBtnHelpNormal", "texBtnAdWallNormal", "texBtnLeftNormal" })
			{
				Assert.Contains(screen, d => d.Texture == part);
			}
			save = game.SaveFile;
		}
		using (Game again = new Game(save))
		{
			again.Wait(15);
			Assert.Contains("### No Version Up ###", again.Log);
			Assert.True(again.Shows("texBtnStartNormal"));
		}
	}
}
