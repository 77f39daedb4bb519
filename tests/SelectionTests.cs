/*
 * Tests the main menu and animal selection screen by running the game as a separate process for
 * each case through Play and checking its printed log. The log covers ad setup, scene loads, panel
 * visibility, saved prefs and the camera's resting place. Coins, owned animals and the tutorial
 * flag are seeded with pref commands at the start of a run, and prefs commands print the saved
 * values for the asserts.
 */
using System.Linq;
using Xunit;

/// <summary>The selection screen: jobs J1–J7 and the rules they rest on.</summary>
public class SelectionTests
{
	[Fact]
	public void J1_AppStartConfiguresAdsOnceShowsAnInterstitialAndRaisesTheCoins()
	{
		string output = Play.Run("pref health_level 3", "frames 1", "prefs", "show totalcoin", "show MainMenu", "show coins");
		// The first frame must print ad config with a package, ad init, the MainMenu interstitial
		// and then the music, in that order. A balance of 3 must then read 10.
		Assert.Matches("ad config \\S+\nad init\nad interstitial MainMenu pictureZone\nsound bgMusic", output);
		Assert.Contains("health_level = 10", output);
		Assert.Contains("text=\"10\"", Play.Last(output, "totalcoin"));
		Assert.Contains("active=False", Play.Last(output, "MainMenu"));
		Assert.Contains("active=False", Play.Last(output, "coins"));
	}

	[Fact]
	public void J1_TheAdsAreSetUpOnlyOnTheFirstVisit()
	{
		string output = Play.Run(Play.Level[0], Play.Level[1], Play.Level[2], "click pausebtn", "click mainmenu", "frames 2");
		// Going to the level and back through pause and mainmenu loads TigerSelection twice, yet
		// ad config and ad init must each appear once.
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "scene TigerSelection").Count);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "ad config"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "ad init"));
	}

	[Fact]
	public void J2_PlayOpensTheSelectionOnAnimalOneWithTheCameraGlidingToItsSlot()
	{
		// The 600 frames let the camera finish gliding, and animal one's resting spot is (163,
		// 2.6, 523).
		string output = Play.Run("click play", "show Select", "show coins", "show mainmenucancs", "frames 600", "show MainCamera");
		Assert.Contains("active=True", Play.Last(output, "Select"));
		Assert.Contains("active=True", Play.Last(output, "coins"));
		Assert.Contains("active=False", Play.Last(output, "mainmenucancs"));
		Assert.StartsWith("MainCamera active=True pos=(163.00, 2.60, 523.00)", Play.Last(output, "MainCamera"));
	}

	[Fact]
	public void J3_TheArrowsCycleBothWaysAndALockedAnimalShowsTheUnlockButton()
	{
		// unlock[0] is animal two, which is locked. Three forwards wrap to the owned animal one,
		// so the button hides. Two backwards then land on animal two, whose slot is (209, 2.6,
		// 523).
		string output = Play.Run("click play", "up ArrowForward", "show unlockbtn", "up ArrowForward", "up ArrowForward", "show unlockbtn",
			"up ArrowBackward", "up ArrowBackward", "frames 700", "show MainCamera");
		string[] unlock = System.Array.FindAll(output.Split('\n'), l => l.StartsWith("unlockbtn"));
		Assert.Contains("active=True", unlock[0]);
		Assert.Contains("active=False", unlock[1]);
		Assert.StartsWith("MainCamera active=True pos=(209.00, 2.60, 523.00)", Play.Last(output, "MainCamera"));
	}

	[Fact]
	public void J4_UnlockingCosts150ForAnimalTwoAnd250ForAnimalThree()
	{
		// From 400 coins, animal two costs 150, leaving 250. Animal three then costs 250, leaving
		// 0. Both were affordable, so the no money panel stays hidden.
		string output = Play.Run("pref health_level 400", "click play", "up ArrowForward", "click unlockbtn", "prefs",
			"up ArrowForward", "frames 1", "click unlockbtn", "prefs", "show nomoney");
		Assert.Contains("health_level = 250", output);
		Assert.Contains("whitehorseselection = 2", output);
		Assert.Contains("health_level = 0", output);
		Assert.Contains("blackhorseselection = 3", output);
		Assert.Contains("active=False", Play.Last(output, "nomoney"));
	}

	[Fact]
	public void J4_TooFewCoinsShowTheNoMoneyPanel()
	{
		// Backward from animal one wraps to animal three at 250, so 249 is one short. The panel
		// shows, the balance stays and no ownership is saved.
		string output = Play.Run("pref health_level 249", "click play", "up ArrowBackward", "click unlockbtn", "show nomoney", "prefs");
		Assert.Contains("active=True", Play.Last(output, "nomoney"));
		Assert.Contains("health_level = 249", output);
		Assert.DoesNotContain("blackhorseselection", output);
	}

	[Fact]
	public void J5_AnOwnedAnimalLoadsTheLevelAndALockedOneShowsHelp()
	{
		// whitehorseselection 2 owns animal two. Forward twice reaches the locked animal three,
		// whose Select opens help. Going back to two, Select loads level1 right after the
		// interstitial.
		string output = Play.Run("pref helpdone 1", "pref whitehorseselection 2", "click play", "up ArrowForward", "up ArrowForward", "up Select", "show help", "up ArrowBackward", "up Select", "frames 1");
		Assert.Contains("active=True", Play.Last(output, "help"));
		Assert.Contains("ad interstitial MainMenu pictureZone\nscene level1", output);
	}

	[Fact]
	public void J5_TheFirstTimeTheTutorialRunsFiveStepsThenTheLevel()
	{
		// steps reaches the tutorial and clicks next four times, which must leave helpthings3
		// showing and no level loaded.
		string[] steps = { "click play", "up Select", "show helpthings0", "show nextForhelp", "show help", "click nextForhelp", "click nextForhelp", "click nextForhelp", "click nextForhelp" };
		string output = Play.Run(steps.Concat(new[] { "show helpthings3", "show helpthings2", "prefs" }).ToArray());
		Assert.Contains("helpthings0 active=True", output);
		Assert.Contains("nextForhelp active=True", output);
		// The space in "help " keeps Last from matching the helpthings lines.
		Assert.Contains("active=False", Play.Last(output, "help "));
		Assert.Contains("active=True", Play.Last(output, "helpthings3"));
		Assert.Contains("active=False", Play.Last(output, "helpthings2"));
		Assert.DoesNotContain("scene level1", output);
		Assert.DoesNotContain("helpdone", output);
		// A fifth click ends the tutorial, loads level1 and saves helpdone as 1.
		output = Play.Run(steps.Concat(new[] { "click nextForhelp", "prefs" }).ToArray());
		Assert.Contains("scene level1", output);
		Assert.Contains("helpdone = 1", output);
	}

	[Fact]
	public void J6_MainMenuBackKeyFreeModeAndShowHelp()
	{
		// Escape on the main menu panel must show the exit ad, and freemode loads levelfree. The
		// second run selects animal two, whose help button asks for a scene not in the build.
		string output = Play.Run("click play", "up MainMenu", "show mainmenucancs", "show Select", "key Escape", "click freemode", "frames 1");
		Assert.Contains("active=True", Play.Last(output, "mainmenucancs"));
		Assert.Contains("active=False", Play.Last(output, "Select"));
		Assert.Contains("ad exit MainMenu", output);
		Assert.Contains("scene levelfree", output);
		output = Play.Run("click play", "up ArrowForward", "up Select", "click showhelpbtn", "frames 1");
		Assert.Contains("scene tiger is not in the build", output);
	}

	[Fact]
	public void J7_MoreAppsAndRateOpenTheStore()
	{
		string output = Play.Run("click moreAppsButton", "click rateButton");
		Assert.Contains("more apps entered\nsound buttonClick\nurl https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", output);
		// The package is read from the ad config line, and the rate button's market link must use
		// that same id.
		string package = System.Text.RegularExpressions.Regex.Match(output, "ad config (\\S+)\n").Groups[1].Value;
		Assert.NotEmpty(package);
		Assert.Contains("url market://details?id=" + package + "\n", output);
	}
}
