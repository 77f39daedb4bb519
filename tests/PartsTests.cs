/*
 * Tests the level's later jobs in two ways. Most drive the built game in a separate process
 * through Play, feeding it command lines and asserting on the text it prints. Others load the
 * level inside this process through InProcess, change objects or static fields directly, step
 * frames and read the results. Tests that change Screen size, internet reachability or
 * soundsEnabled set them back afterwards. Parallel runs are switched off for the assembly, because
 * these tests share that static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The level's other parts and the helpers: jobs J19–J23 and the rules they rest on.</summary>
public class PartsTests
{
	/// <summary>
	/// Reads the z coordinate from a printed "pos=(x, y, z)" line. For "pos=(500.00, 89.43,
	/// -620.00) rot=...", the text after "pos=(" is split on commas and closing brackets, and piece
	/// 2 is " -620.00", which parses to -620.
	/// </summary>
	static float Z(string show) => float.Parse(show.Split("pos=(")[1].Split(',', ')')[2]);

	[Fact]
	public void J19_TheDeerCaughtWithinSixGoesSlowMotionGivesFiveAndRespawns()
	{
		// Holding speedbtn while the stick pushes ahead brings the horse to the deer. The two
		// ArabianHorse shows, sixty frames apart, measure its movement, and the wait after lifting
		// lets the deer come back.
		string output = Play.Run(Play.Level.With("seed 4", "down speedbtn", Play.Ahead, "wait 7", "show deer", "show ArabianHorse", "frames 60", "show ArabianHorse",
			"lift 1", "up speedbtn", "wait 9", "show deer", "prefs"));
		Assert.Contains("collided", output);
		Assert.Contains("clip=death", output);
		// Only lines starting with ArabianHorse are kept, so horse[0] and horse[1] are the shows
		// before and after the 60 frames. Their z values must differ by 2.25, checked to two
		// decimals.
		string[] horse = Array.FindAll(output.Split('\n'), l => l.StartsWith("ArabianHorse"));
		Assert.Equal(2.25f, Z(horse[1]) - Z(horse[0]), 2);
		// The catch pays five into health_level1. The last deer show must be back at its start x
		// and y, and alive without the death clip.
		Assert.Contains("health_level1 = 5", output);
		Assert.Contains("deer active=True pos=(500.00, 89.43, -", Play.Last(output, "deer"));
		Assert.DoesNotContain("clip=death", Play.Last(output, "deer"));
	}

	[Fact]
	public void J19_TheDeerFleesWithinTwentyAndStopsBeyondIt()
	{
		string output = Play.Run(Play.Level.With("seed 4", "frames 60", "show deer", "down speedbtn", Play.Ahead, "frames 150", "show deer", "lift 1", "wait 4", "show deer", "wait 1", "show deer"));
		// deer[0] is taken before the horse moves and deer[1] while it closes in. deer[2] and
		// deer[3] come one second apart after the stick is lifted, so equal lines mean the deer
		// has stopped.
		string[] deer = Array.FindAll(output.Split('\n'), l => l.StartsWith("deer"));
		Assert.Contains("pos=(500.00, 89.43, -620.00) rot=(0.00, 0.00, 0.00) clip=idle", deer[0]);
		Assert.Contains("clip=run", deer[1]);
		Assert.True(Z(deer[1]) > -620);
		Assert.Contains("clip=idle", deer[3]);
		Assert.Equal(deer[2], deer[3]);
		Assert.DoesNotContain("collided", output);
	}

	[Fact]
	public void J19_AfterATouchTooFarForTheKillTheDeerStillFleesAgain()
	{
		InProcess.Level();
		GameObject deer = GameObject.Find("deer");
		Transform player = GameObject.Find("ArabianHorse").transform;
		// The enlarged collider lets a horse 10 units behind register a touch, outside the six of
		// the catch test, so the deer must flee instead of dying.
		deer.GetComponent<BoxCollider>().size = new Vector3(24, 2, 24);
		player.position = deer.transform.position - new Vector3(0, 0, 10);
		InProcess.Frames(300);
		// After 300 frames the deer has fled and stopped. The horse is placed 10 units behind its
		// new spot, and 30 frames later the deer must be playing run and must have moved.
		player.position = deer.transform.position - new Vector3(0, 0, 10);
		Vector3 stopped = deer.transform.position;
		InProcess.Frames(30);
		Assert.Equal("run", deer.GetComponent<Animation>().playing);
		Assert.NotEqual(stopped, deer.transform.position);
	}

	[Fact]
	public void J20_TheRacerRunsItsCheckpointsInOrderJumpsTheHurdleAndFinishes()
	{
		string output = Play.Run(Play.Level.With("wait 1", "show horse_021", "wait 5", "show checkpoint", "wait 42", "show checkpoint", "wait 20", "show checkpoint",
			"wait 10", "show horse_021", "show horse_022 (1)"));
		Assert.Contains("clip=Jump", output);
		// The waits space out the checkpoint shows, so marks[0], marks[1] and marks[2] are the
		// first three checkpoints in the order the racer takes them.
		string[] marks = Array.FindAll(output.Split('\n'), l => l.StartsWith("checkpoint"));
		Assert.Contains("pos=(236.50, 91.65, -283.40)", marks[0]);
		Assert.Contains("pos=(226.80, 91.65, -480.00)", marks[1]);
		Assert.Contains("pos=(354.12, 91.65, -489.00)", marks[2]);
		Assert.Contains("horse_021 active=True pos=(298.64, 91.65, -484.40)", output);
		Assert.Contains("clip=Idlle", Play.Last(output, "horse_021"));
		Assert.Contains("pos=(510.00, 91.65, -640.00) rot=(0.00, 0.00, 0.00) clip=none", Play.Last(output, "horse_022 (1)"));
		// The second half loads the level in this process and adds another zone named racehurdle2
		// with "Hurdle". Within 120 frames horse_021 must be playing Jump there too.
		InProcess.Level();
		Scenes.Zone("racehurdle2", "Hurdle", 505, 91.65f, -616, 6, 2, 1);
		InProcess.Frames(120);
		Assert.Equal("Jump", GameObject.Find("horse_021").GetComponent<Animation>().playing);
	}

	[Fact]
	public void J20_TheRacersStartOverWithTheirFirstCheckpointAfterBreeding()
	{
		// Breeding is reached with health_level 120, and raceokbtn restarts the race. A checkpoint
		// show must appear at the first mark again, and the last one at (505, 91.65, -600).
		string output = Play.Run(Play.Level.With("pref health_level 120").With(Play.ToFemale).With("click raceokbtn", "wait 12", "show checkpoint", "wait 6", "show checkpoint"));
		Assert.Contains("pos=(236.50, 91.65, -283.40)", output);
		Assert.Contains("pos=(505.00, 91.65, -600.00)", Play.Last(output, "checkpoint"));
	}

	[Fact]
	public void J21_SunOrbitGravityIntroCameraAndTheCubMirroringItsParent()
	{
		// blackwolfSex 1 brings in the cub. The rock shows at frame 0, after 6 frames and after
		// the walk trace its fall from 95 to 93.5 and its rest at 89.43.
		string output = Play.Run(new[] { "pref blackwolfSex 1", "seed 4" }.With(Play.Level).With("show rock", "frames 6", "show rock", "show canvs", "show secondcam", Play.Ahead, "frames 130",
			"show small", "lift 1", "frames 1", "show small", "show canvs", "show first", "show secondcam", "show camerastoper", "show rock", "wait 90", "show sun", "show moon", "show moon2"));
		string[] rock = Array.FindAll(output.Split('\n'), l => l.StartsWith("rock"));
		Assert.Contains("pos=(520.00, 95.00, -630.00)", rock[0]);
		Assert.Contains("pos=(520.00, 93.50, -630.00)", rock[1]);
		Assert.Contains("pos=(520.00, 89.43, -630.00)", rock[2]);
		Assert.Contains("canvs active=False", output);
		Assert.Contains("secondcam active=False", output);
		Assert.Contains("canvs active=True", Play.Last(output, "canvs"));
		Assert.Contains("first active=False", output);
		Assert.Contains("secondcam active=True", Play.Last(output, "secondcam"));
		Assert.Contains("no object camerastoper", output);
		Assert.Contains("small active=True pos=(501.50, 89.43, -648.", output);
		// The substring starts at the first small show, so Walk must appear while the cub follows
		// its walking parent. After lifting, its last show must play Idled.
		Assert.Contains("clip=Walk", output.Substring(output.IndexOf("small active")));
		Assert.Contains("clip=Idled", Play.Last(output, "small"));
		// This check depends on the local clock. After hour 21, moon2 must have left its start.
		// After hour 6, the moon must have left its start; "moon " has a trailing space so Last
		// skips moon2 lines. Otherwise, the sun must be active with y starting at -99.
		if (DateTime.Now.Hour > 21) Assert.DoesNotContain("pos=(450.00, 140.00, -650.00)", Play.Last(output, "moon2"));
		else if (DateTime.Now.Hour > 6) Assert.DoesNotContain("pos=(500.00, 140.00, -550.00)", Play.Last(output, "moon "));
		else Assert.Contains("sun active=True pos=(0.00, -99", Play.Last(output, "sun"));
	}

	[Fact]
	public void J21_AHurdleReturnsToItsPlaceEveryThreeSeconds()
	{
		InProcess.Level();
		Transform hurdle = GameObject.Find("hurdle1").transform;
		// The hurdle is moved and tipped 90 degrees on z. At 170 frames it must still be off its
		// place. By 185 frames it must be back at (935.60, 49.90, -690.00) and upright.
		hurdle.position = new Vector3(930, 49.9f, -695);
		hurdle.eulerAngles = new Vector3(0, 0, 90);
		InProcess.Frames(170);
		Assert.Equal(930, hurdle.position.x);
		InProcess.Frames(15);
		Assert.Equal("(935.60, 49.90, -690.00)", hurdle.position.ToString());
		Assert.Equal("(0.00, 0.00, 0.00)", hurdle.eulerAngles.ToString());
	}

	[Fact]
	public void J22_BothAudioScriptsPlayByCodeAndNothingWhileSoundsAreOff()
	{
		string output = Play.Run(Play.Level.With("up jumpbtn", Play.Ahead, "frames 130"));
		Assert.Contains("sound bgMusic\nsound buttonClick", output);
		Assert.Contains("sound lookAroundClip", output);
		Assert.Contains("sound walkClip", output);
		InProcess.Level();
		GameObject hud = GameObject.Find("HudCamera");
		// With soundsEnabled off, every code in the list, a button click and code -2 together must
		// print only "stop bg music", once. The flag is set back to true afterwards for later
		// tests.
		StaticVariables.soundsEnabled = false;
		string quiet = InProcess.Capture(() =>
		{
			foreach (int code in new[] { -1, 0, 2, 4, 7, 9, 11, 100, 786 })
			{
				hud.GetComponent<AudioScript>().playMusic(code);
				hud.GetComponent<AudioListenerScript>().playMusic(code);
			}
			hud.GetComponent<AudioScript>().playButtonClickSound();
			hud.GetComponent<AudioListenerScript>().playMusic(-2);
		});
		StaticVariables.soundsEnabled = true;
		Assert.Equal("stop bg music\n", quiet);
		// With sounds on, the -2 call must print nothing at all.
		string loud = InProcess.Capture(() => hud.GetComponent<AudioListenerScript>().playMusic(-2));
		Assert.Equal("", loud);
	}

	[Fact]
	public void J23_UtilsScalesTheLayoutAndChecksTheInternet()
	{
		// Under the default 800 by 480 screen, getX and getY return their input, and with no
		// reachability the check is false. The finally block restores these values.
		Assert.Equal(400, Utils.getX(400));
		Assert.Equal(240, Utils.getY(240));
		Assert.False(Utils.isInternetConnected());
		Screen.width = 1920;
		Screen.height = 1080;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		try
		{
			// At 1920 by 1080 the factor is 1920/800 = 2.4 on x and 1080/480 = 2.25 on y, so 400
			// becomes 960 and 240 becomes 540.
			Assert.Equal(960, Utils.getX(400), 3);
			Assert.Equal(540, Utils.getY(240), 3);
			Assert.Equal(10.667f, Utils.getVector3(new Vector3(10, 1, 1)).x, 3);
			Transform t = new GameObject("layout").transform;
			t.localPosition = new Vector3(3, 4, 5);
			// makeMultiresObject must change only x of the local position and of the scale,
			// leaving y and z as they were.
			Utils.makeMultiresObject(t);
			Assert.Equal("(3.56, 4.00, 5.00)", t.localPosition.ToString());
			Assert.Equal("(1.19, 1.00, 1.00)", t.localScale.ToString());
			Assert.Equal(2.667f, Utils.getMultiObjectY(t), 3);
			Assert.True(Utils.isInternetConnected());
		}
		finally
		{
			Screen.width = 800;
			Screen.height = 480;
			Application.internetReachability = NetworkReachability.NotReachable;
		}
	}

	[Fact]
	public void J23_ResetRestoresOnlyItsOwnFields()
	{
		StaticVariables.mScore = 40;
		StaticVariables.score_increment = 9;
		StaticVariables.game_Pause = true;
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		StaticVariables.mHealth = 30;
		StaticVariables.TigerID = 3;
		// reset must set the score to 0 and the increment to 5 and clear both flags. mHealth and
		// TigerID must keep 30 and 3.
		StaticVariables.reset();
		Assert.Equal(0, StaticVariables.mScore);
		Assert.Equal(5, StaticVariables.score_increment);
		Assert.False(StaticVariables.game_Pause);
		Assert.False(StaticVariables.isHorseAnimatingJumporRearUp);
		Assert.Equal(30, StaticVariables.mHealth);
		Assert.Equal(3, StaticVariables.TigerID);
	}
}

/// <summary>The level loaded in this process, for the tests that reach into it.</summary>
static class InProcess
{
	static bool registered;

	public static void Level()
	{
		// registered keeps the scene from being added twice across tests. The step after LoadLevel
		// runs one frame so the level's objects exist for GameObject.Find.
		if (!registered) Engine.AddScene("level1", Scenes.Level);
		registered = true;
		Application.LoadLevel("level1");
		Engine.Step();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Step();
	}

	public static string Capture(Action action)
	{
		// Console output goes to a StringWriter while the action runs. The finally block puts the
		// old writer back, even when the action throws.
		TextWriter console = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try { action(); }
		finally { Console.SetOut(console); }
		return text.ToString();
	}
}
