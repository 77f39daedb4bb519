/*
 * Tests the level scene from the start through quests, movement, coins, breeding, pause and free
 * mode by driving the game with scripts of text commands and searching the text it prints. Most
 * tests extend Play.Level with With, or give a raw command list, pass it to Play.Run or
 * Play.RunWith, then match state lines of the form "name active=… pos=(…) rot=(…) …", prefs dumps
 * and "sound", "ad" or "scene" lines. Where one object is shown several times, the output is split
 * into lines and filtered by prefix so each reading can be indexed in script order. The seed fixes
 * the quest roll: the water tests use seed 1, the grass test seed 2 and the lion run seed 3. Two
 * tests also load the level in process through InProcess and set GameObjects and input directly.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The level: jobs J8–J18 and the rules they rest on.</summary>
public class LevelTests
{
	/// <summary>
	/// Counts non-overlapping literal matches; escaping keeps "(", "." or "?" in the text from
	/// acting as regex syntax, so Count("pos=(1)", "(1)") is 1.
	/// </summary>
	static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

	[Fact]
	public void J8_TheLevelStartsWithTheAnimalsSkinItsCubTheCoinsTheHudAndTheSunOrMoon()
	{
		// The prefs go in before "click play", so the level loads with the chosen animal already
		// paired (brownwolfSex 1) and its cub active; one frame lets the level set up before the
		// shows.
		string output = Play.Run("pref helpdone 1", "pref health_level 4", "pref whitehorseselection 2", "pref brownwolfSex 1", "click play", "up ArrowForward",
			"up Select", "frames 1", "show WolfLP/Wolf_mshLP", "show small", "show small/Wolf_mshLP", "show level", "show time", "show Canvas", "show sun", "show moon", "show moon2");
		Assert.Contains("texture=wolfTex_01", Play.Last(output, "WolfLP/Wolf_mshLP"));
		Assert.Contains("small active=True", output);
		Assert.Contains("texture=wolfTex_01", Play.Last(output, "small/Wolf_mshLP"));
		// After one frame the label reads 10 and the timer 0 : 19, the same timer reading J17
		// expects right after a restart.
		Assert.Contains("text=\"10\"", Play.Last(output, "level"));
		Assert.Contains("text=\"0 : 19\"", Play.Last(output, "time"));
		Assert.Contains("Canvas active=True", output);
		// The expected sky follows the real clock: hours 0 to 6 the sun, 7 to 21 the first moon,
		// 22 and 23 moon2, so exactly one expects True; at hour 14 only the first moon does.
		int hour = DateTime.Now.Hour;
		Assert.Contains("active=" + (hour <= 6), Play.Last(output, "sun"));
		// The trailing space keeps this search from matching the moon2 line.
		Assert.Contains("active=" + (hour > 6 && hour <= 21), Play.Last(output, "moon "));
		Assert.Contains("active=" + (hour > 21), Play.Last(output, "moon2"));
	}

	[Fact]
	public void J8_NoCubWithoutBreeding()
	{
		// Without the breeding prefs the cub stays hidden and the adult wears wolfTex_04 instead
		// of the texture seen in the test above.
		string output = Play.Run(Play.Level.With("frames 1", "show small", "show WolfLP/Wolf_mshLP"));
		Assert.Contains("small active=False", output);
		Assert.Contains("texture=wolfTex_04", Play.Last(output, "WolfLP/Wolf_mshLP"));
	}

	[Fact]
	public void J9_TheTimerOffersAQuestAndCancelGivesABreakBeforeTheNext()
	{
		// Nothing is offered at 19 s, the offer comes by 20.1 s, and cancel starts a break during
		// which ok stays hidden for about 30 s.
		string output = Play.Run(Play.Level.With("seed 1", "wait 19", "show ok", "wait 1.1", "show ok", "show cancel", "show allthings0",
			"click cancel", "show ok", "show breakimage", "show allthings0", "show time", "wait 29.5", "show ok", "wait 0.6", "show ok", "show breakimage"));
		// Each "show ok" prints one line starting with "ok ", so ok[0] to ok[4] are the readings
		// at 19 s, at 20.1 s, after cancel, 29.5 s into the break and 0.6 s later.
		string[] ok = Array.FindAll(output.Split('\n'), l => l.StartsWith("ok "));
		Assert.Contains("active=False", ok[0]);
		Assert.Contains("active=True", ok[1]);
		Assert.Contains("cancel active=True", output);
		Assert.Contains("allthings0 active=True", output);
		Assert.Contains("active=False", ok[2]);
		Assert.Contains("breakimage active=True", output);
		// The break starts its own countdown at 0 : 29, which fits ok staying hidden at 29.5 s and
		// returning by 30.1 s.
		Assert.Contains("time active=True pos=(0.00, 0.00, 0.00) rot=(0.00, 0.00, 0.00) text=\"0 : 29\"", output);
		Assert.Contains("active=False", ok[3]);
		Assert.Contains("active=True", ok[4]);
		Assert.Contains("active=False", Play.Last(output, "breakimage"));
	}

	[Theory]
	[InlineData(1, "0")]
	[InlineData(2, "3")]
	[InlineData(3, "1")]
	public void J9_TheQuestRollFollowsTheSeed(int seed, string value)
	{
		// Seeds 1, 2 and 3 roll 0, 3 and 1, printed on a line of its own once the offer has come.
		string output = Play.Run(Play.Level.With("seed " + seed, "wait 20.1"));
		// Cutting at "scene level1" skips menu output, and the surrounding newlines demand the
		// whole line, so "3" cannot match inside "13" or "0.300".
		Assert.Contains("\n" + value + "\n", output.Substring(output.IndexOf("scene level1")));
	}

	[Fact]
	public void J10_WaterQuestFilledAtTheWaterGivesTwo()
	{
		// Accept, walk to the water with Play.ToWater, hold the eat button 2 s to fill the quest's
		// meter, then let the quest end; the reward lifts the coins from 10 to 12.
		string output = Play.Run(Play.Level.With("seed 1", "wait 20.1", "click ok", "wait 1", "show waterSlider", "show watercylinder0")
			.With(Play.ToWater).With("show eatbtn", "down eatbtn", "wait 2", "show eatSlider", "up eatbtn", "wait 5", "show waterSlider", "prefs", "show questcompleted"));
		// The search key already ends in value=0.4, so it can only fit the reading taken before
		// drinking, which must be 0.470.
		Assert.Contains("value=0.470", Play.Last(output, "waterSlider active=True pos=(0.00, 0.00, 0.00) rot=(0.00, 0.00, 0.00) value=0.4"));
		Assert.Contains("watercylinder0 active=True", output);
		Assert.Contains("eatbtn active=True", output);
		Assert.Contains("value=1.000", Play.Last(output, "eatSlider"));
		Assert.Contains("in drinking", output);
		Assert.Contains("value=1.000", Play.Last(output, "waterSlider"));
		Assert.Contains("health_level = 12", output);
		Assert.Contains("questcompleted active=True", output);
	}

	[Fact]
	public void J10_WaterQuestLeftEmptyCostsOne()
	{
		// Accepting without drinking lets the quest run out: 10 coins − 1 = 9, and no drinking
		// line is printed.
		string output = Play.Run(Play.Level.With("seed 1", "wait 20.1", "click ok").With(Play.ToWater).With("wait 7", "prefs"));
		Assert.DoesNotContain("in drinking", output);
		Assert.Contains("health_level = 9", output);
	}

	[Fact]
	public void J10_DrinkingOutsideAQuestTopsTheMeterUp()
	{
		// Drinking without a quest still fills the meter to 1.000 but leaves the coins at 10.
		string output = Play.Run(Play.Level.With(Play.ToWater).With("down eatbtn", "wait 2", "show waterSlider", "prefs"));
		Assert.Contains("value=1.000", Play.Last(output, "waterSlider"));
		Assert.Contains("health_level = 10", output);
	}

	[Fact]
	public void J11_GrassQuestFilledAtTheGrassGivesTwo()
	{
		// Play.Back for 380 frames reaches the grass before "lift 1" frees the stick; holding eat
		// fills the food meter and completes the quest, 10 + 2 = 12.
		string output = Play.Run(Play.Level.With("seed 2", "wait 20.1", "click ok", "show grasscylinder0", Play.Back, "frames 380", "lift 1",
			"show eatbtn", "down eatbtn", "wait 2", "up eatbtn", "wait 5", "show food", "prefs"));
		Assert.Contains("grasscylinder0 active=True", output);
		Assert.Contains("eatbtn active=True", output);
		Assert.Contains("in eating", output);
		Assert.Contains("value=1.000", Play.Last(output, "food"));
		Assert.Contains("health_level = 12", output);
	}

	[Fact]
	public void J12_TheLionReachesAPlayerWhoDoesNotAcceptAndTheQuestFails()
	{
		// Never clicking ok: the lion is running at the first reading, idle 8 s later once it has
		// reached the player, and the failed quest drops the coins to 9.
		string output = Play.Run(Play.Level.With("seed 3", "wait 20.1", "show Source", "wait 8", "show Source", "show failed", "prefs"));
		// Cutting at the first "Source active" and keeping one line isolates that first reading.
		Assert.Contains("clip=Run", output.Substring(output.IndexOf("Source active")).Split('\n')[0]);
		Assert.Contains("clip=Idle", Play.Last(output, "Source"));
		Assert.Contains("failed active=True", output);
		Assert.Contains("health_level = 9", output);
	}

	[Fact]
	public void J12_AcceptingStartsTheRunWhichSteersJumpsAndEndsBackAtTheStart()
	{
		// After accepting: loading at 1 s, the horse moved to the run's start, the countdown, the
		// run with endlevel showing; tilt 1 for 12 frames steers, Space jumps, and 13.5 s later
		// the run is over.
		string output = Play.Run(Play.Level.With("seed 3", "wait 20.1", "click ok", "wait 1", "show loading", "show ArabianHorse", "wait 2.5",
			"show three", "wait 2.6", "show ArabianHorse", "show endlevel", "tilt 1", "frames 12", "tilt 0", "key Space", "show ArabianHorse",
			"wait 8", "show ArabianHorse", "wait 5.5", "show ArabianHorse", "show joystick"));
		Assert.Contains("loading active=True", output);
		Assert.Contains("ArabianHorse active=True pos=(935.60, 50.10, -731.70)", output);
		Assert.Contains("three active=True", output);
		Assert.Contains("clip=Run", output);
		Assert.Contains("endlevel active=True", output);
		// Only x and y are pinned; the z of this reading is left open.
		Assert.Contains("ArabianHorse active=True pos=(947.30, 49.90,", output);
		Assert.Contains("clip=Jump Low", output);
		Assert.Contains("clip=Idle02", output);
		// The last reading puts the horse back at the level's start point, the spot J16 also
		// expects after breeding, with the joystick shown again.
		Assert.Contains("ArabianHorse active=True pos=(500.00, 89.43, -650.00)", Play.Last(output, "ArabianHorse"));
		Assert.Contains("joystick active=True", Play.Last(output, "joystick"));
		Assert.DoesNotContain("failed active=True", output);
	}

	[Fact]
	public void J12_AHurdleKillsTheRunnerWhoIsTippedOver()
	{
		// Without steering or jumping the horse meets a hurdle: it lies rotated 90° about z with
		// the Death clip, and the quest fails.
		string output = Play.Run(Play.Level.With("seed 3", "wait 20.1", "click ok", "wait 10", "show ArabianHorse", "show failed"));
		Assert.Contains("rot=(0.00, 0.00, 90.00) clip=Death", Play.Last(output, "ArabianHorse"));
		Assert.Contains("failed active=True", output);
	}

	[Fact]
	public void J12_AfterBreedingAsAnimalTwoTheRunsEndShowsTheCub()
	{
		// With the animal paired through prefs, a run steered by the tilt ends by showing the cub;
		// J8_NoCubWithoutBreeding is the unpaired side.
		string output = Play.Run("pref helpdone 1", "pref whitehorseselection 2", "pref brownwolfSex 1", "seed 3", "click play", "up ArrowForward", "up Select",
			"wait 20.1", "click ok", "wait 6", "tilt 1", "frames 12", "tilt 0", "wait 13.5", "show small");
		Assert.Contains("small active=True", output);
	}

	[Fact]
	public void J13_AnEmptyMeterShowsTheFailedScreen()
	{
		// The unfilled water meter empties between 16 and 17 s after accepting; only then does the
		// failed screen appear, with the slider at 0.
		string output = Play.Run(Play.Level.With("seed 1", "wait 20.1", "click ok", "wait 16", "show failed", "wait 1", "show failed", "show waterSlider"));
		Assert.Contains("failed active=False", output);
		Assert.Contains("failed active=True", Play.Last(output, "failed"));
		Assert.Contains("value=0.000", Play.Last(output, "waterSlider"));
	}

	[Fact]
	public void J14_TheStickWalksTurnsAndBacksTheAnimal()
	{
		// Ahead, Right and Back each run about 60 frames; lifting finger 1 then stops the horse
		// into Idled within one frame.
		string output = Play.Run(Play.Level.With(Play.Ahead, "frames 59", "show ArabianHorse", Play.Right, "frames 59", "show ArabianHorse",
			Play.Back, "frames 60", "show ArabianHorse", "lift 1", "frames 1", "show ArabianHorse"));
		string[] horse = Array.FindAll(output.Split('\n'), l => l.StartsWith("ArabianHorse"));
		// 59 frames ahead move z from the start at −650 to −648.50, 1.5 units, with no turn.
		Assert.StartsWith("ArabianHorse active=True pos=(500.00, 89.43, -648.50) rot=(0.00, 0.00, 0.00) clip=Walk", horse[0]);
		Assert.Contains("rot=(0.00, 90.00, 0.00) clip=Walk", horse[1]);
		Assert.Contains("coming back", output);
		Assert.Contains("clip=Walk", horse[2]);
		Assert.Contains("clip=Idled", horse[3]);
		// Splitting on "(" and "," makes index 1 the x of pos: "pos=(500.00, 89.43, …" gives
		// "500.00". Facing 90° the horse walks along +x, so backing must lower x.
		Assert.True(float.Parse(horse[2].Split('(', ',')[1]) < float.Parse(horse[1].Split('(', ',')[1]));
	}

	[Fact]
	public void J14_TheTouchStickWalksWithAFingerAndTheMouseSticksWithTheMouse()
	{
		// With "--stick joystick" the same Ahead input walks the same 1.5 units in 59 frames, and
		// lifting stops it.
		string output = Play.RunWith("--stick joystick", Play.Level.With(Play.Ahead, "frames 59", "show ArabianHorse", "lift 1", "frames 1", "show ArabianHorse"));
		Assert.Contains("pos=(500.00, 89.43, -648.50) rot=(0.00, 0.00, 0.00) clip=Walk", output);
		Assert.Contains("clip=Idled", Play.Last(output, "ArabianHorse"));
		// The mouse stick takes a drag 40 pixels right from (120,144), which turns the horse to
		// 90° while running; key A jumps once, so the jump sound plays once.
		output = Play.RunWith("--stick joystickmouseKid", Play.Level.With("mouse down 120 144", "mouse move 160 144", "frames 59", "show ArabianHorse", "key A", "frames 30", "mouse up", "show ArabianHorse"));
		Assert.Contains("rot=(0.00, 90.00, 0.00) clip=Run", output);
		Assert.Contains("clip=Idled", Play.Last(output, "ArabianHorse"));
		Assert.Equal(1, Count(output, "sound lookAroundClip"));
	}

	[Fact]
	public void J14_TheTouchStickFollowsItsFingerAmongOthersAndJumpsOnceAtATime()
	{
		// Finger 2 goes down before the stick starts and lifts mid-walk without stopping it; key A
		// is pressed twice 1.3 s apart, finger 2 returns, then lifting finger 1 must stop the
		// horse.
		string output = Play.RunWith("--stick joystick", Play.Level.With("touch 2 600 300", Play.Ahead, "frames 10", "lift 2", "frames 30", "show ArabianHorse",
			"wait 1", "key A", "wait 1.3", "key A", "frames 20", "show ArabianHorse", "touch 2 600 300", "lift 1", "frames 2", "show ArabianHorse", "frames 30", "show ArabianHorse"));
		string[] horse = Array.FindAll(output.Split('\n'), l => l.StartsWith("ArabianHorse"));
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("pos=(500.00, 89.43, -648.95) rot=(0.00, 0.00, 0.00) clip=Walk", horse[0]);
		Assert.Contains("clip=Jump Low", horse[1]);
		Assert.Contains("clip=Idled", horse[2]);
		// Two readings 30 frames apart must match: once the stick finger lifts, the horse stays
		// put though finger 2 is still down.
		Assert.Equal(horse[2], horse[3]);
	}

	[Fact]
	public void J14_TheRunButtonRunsAndDrainsEnergyWhichStopsTheRunAtZero()
	{
		// Holding the run button moves 7.5 units in 59 frames, five times the walk's 1.5; 54 s on,
		// energy is down to 0.009, and 2 s later it has climbed past 0.2 as the run stopped at
		// zero.
		string output = Play.Run(Play.Level.With("down speedbtn", Play.Ahead, "frames 59", "show ArabianHorse", "lift 1", "wait 54", "show Energy", "wait 2", "show Energy"));
		Assert.Contains("pos=(500.00, 89.43, -642.50) rot=(0.00, 0.00, 0.00) clip=Run", output);
		Assert.Contains("value=0.009", output);
		Assert.True(float.Parse(Play.Last(output, "Energy").Split("value=")[1]) > 0.2f);
	}

	[Theory]
	[InlineData("frames 1", "0.970", "0.985")]
	[InlineData("up ArrowBackward", "0.990", "0.995")]
	public void J14_EnergyDrainsAndRefillsByAnimal(string arrow, string drained, string rested)
	{
		// "frames 1" stands in for an arrow press so the default animal is picked, while "up
		// ArrowBackward" picks another; resting 4 frames gains 0.015 for the first and 0.005 for
		// the second.
		string output = Play.Run("pref blackhorseselection 3", "pref helpdone 1", "click play", arrow, "up Select", "down speedbtn", "frames 99", "show Energy", "up speedbtn", "frames 4", "show Energy");
		Assert.Contains("value=" + drained, output);
		Assert.Contains("value=" + rested, Play.Last(output, "Energy"));
	}

	[Fact]
	public void J14_TheJumpButtonAndTheKeysJump()
	{
		// The jump button, Space and A held during a walk each jump once, 1 s apart, giving three
		// Jump Low readings and three jump sounds.
		string output = Play.Run(Play.Level.With("up jumpbtn", "show ArabianHorse", "wait 1", "key Space", "show ArabianHorse", "wait 1", "hold A", Play.Ahead, "frames 3", "show ArabianHorse"));
		// The sound line must come straight after the button's log line.
		Assert.Contains("jump clicked\nsound lookAroundClip", output);
		Assert.Equal(3, Count(output, "clip=Jump Low"));
		Assert.Equal(3, Count(output, "sound lookAroundClip"));
		// In process, two frames with jumpcode's eatbtn set to null must print no exception.
		InProcess.Level();
		GameObject.Find("code").GetComponent<jumpcode>().eatbtn = null;
		Assert.DoesNotContain("Exception", InProcess.Capture(() => InProcess.Frames(2)));
	}

	[Fact]
	public void J15_ACoinGivesOneHidesForTwoSecondsAndSpins()
	{
		// Walking ahead 130 frames takes the coin, 10 + 1 = 11; right after, it is hidden, and
		// after walking back plus 1 s it is shown again.
		string output = Play.Run(Play.Level.With("show coincollection", Play.Ahead, "frames 130", "lift 1", "prefs", "show coincollection", Play.Back, "frames 60", "lift 1", "wait 1", "show coincollection", "prefs", "show canvs"));
		string[] coin = Array.FindAll(output.Split('\n'), l => l.StartsWith("coincollection"));
		Assert.Contains("health_level = 11", Play.Last(output, "health_level"));
		Assert.Contains("active=False", coin[1]);
		Assert.Contains("active=True", coin[2]);
		// The rotation text differs between the first and last readings, so the coin has turned.
		Assert.NotEqual(coin[0].Split("rot=")[1], coin[2].Split("rot=")[1]);
		Assert.Contains("canvs active=True", output);
	}

	[Fact]
	public void J15_TwoCoinsTakenWithinTwoSecondsBothComeBack()
	{
		// Runs once with runcollider active and once inactive, so both setups must bring back two
		// coins taken close together.
		foreach (bool runCollider in new[] { true, false })
		{
			InProcess.Level();
			GameObject.Find("runcollider").SetActive(runCollider);
			GameObject first = GameObject.Find("coincollection");
			// The second coin sits on the start's x, 8 units ahead of the start at −650, within
			// reach of the run.
			GameObject second = Scenes.Zone("coin2", "coincollection", 500, 90.43f, -642, 1.5f, 2, 1.5f);
			GameObject.Find("speedbtn").SendMessage("OnMouseDown");
			Input.SetTouch(1, new Vector2(120, 168), TouchPhase.Began);
			InProcess.Frames(90);
			// After 90 frames both coins are taken; 180 frames after releasing, both must be back.
			Assert.False(first.activeSelf || second.activeSelf);
			Input.SetTouch(1, new Vector2(120, 168), TouchPhase.Ended);
			GameObject.Find("speedbtn").SendMessage("OnMouseUp");
			InProcess.Frames(180);
			Assert.True(first.activeSelf && second.activeSelf);
		}
	}

	[Theory]
	[InlineData("raceokbtn", 120, "health_level = 20")]
	[InlineData("raceokbtn2", 120, "health_level = 70")]
	[InlineData("raceokbtn3", 150, "health_level = 100")]
	public void J16_BreedingPaysWalksThePairAndShowsTheCub(string option, int coins, string left)
	{
		// Fund the coin pref, walk to the female, pick an option: 120 − 100 = 20 for raceokbtn,
		// 120 − 50 = 70 for raceokbtn2, 150 − 50 = 100 for raceokbtn3; paying marks the pair bred,
		// walks both animals, shows the cub and returns the horse.
		string output = Play.Run(Play.Level.With("pref health_level " + coins).With(Play.ToFemale).With("show raceblocker", "click " + option, "prefs",
			"show opplayer", "wait 12", "show ArabianHorse", "wait 10", "show small", "show small/Wolf_mshLP", "show ArabianHorse"));
		Assert.Contains("raceblocker active=True", output);
		Assert.Contains(left, output);
		Assert.Contains("blackwolfSex = 1", output);
		Assert.Contains("opplayer active=True", output);
		Assert.Contains("pos=(360.52, 89.43, -450.00)", output);
		Assert.Contains("small active=True", output);
		Assert.Contains("texture=wolfTex_04", output);
		Assert.Contains("pos=(500.00, 89.43, -650.00)", Play.Last(output, "ArabianHorse"));
	}

	[Fact]
	public void J16_TheFirstOptionIsHiddenUnder100AndTooFewCoinsCloseTheOffer()
	{
		// With 99 coins raceokbtn stays hidden, and picking raceokbtn3 takes the cancel path: the
		// offer closes, coins stay 99 and no breeding pref is written.
		string output = Play.Run(Play.Level.With("pref health_level 99").With(Play.ToFemale).With("show raceokbtn", "click raceokbtn3", "show raceblocker", "prefs"));
		Assert.Contains("raceokbtn active=False", output);
		Assert.Contains("in race cancel else", output);
		Assert.Contains("raceblocker active=False", output);
		Assert.Contains("health_level = 99", output);
		Assert.DoesNotContain("blackwolfSex", output);
	}

	[Fact]
	public void J16_TheFirstOptionRefusesWhenTheCoinsFellUnderItsPrice()
	{
		// raceokbtn shows at 100 coins; the seed 3 lion quest, never accepted, fails within 25 s
		// and drops the coins to 99, so the later click is refused.
		string output = Play.Run(Play.Level.With("pref health_level 100", "seed 3").With(Play.ToFemale).With("show raceokbtn", "wait 25", "prefs", "click raceokbtn", "prefs"));
		Assert.Contains("raceokbtn active=True", output);
		Assert.Contains("in race cancel else", output);
		Assert.Contains("health_level = 99", Play.Last(output, "health_level"));
	}

	[Fact]
	public void J16_OnceBredTheDonePanelShows()
	{
		// An animal already bred gets the done panel in place of the offer.
		string output = Play.Run(Play.Level.With("pref blackwolfSex 1").With(Play.ToFemale).With("show raceblocker", "show breadingDone"));
		Assert.Contains("raceblocker active=False", output);
		Assert.Contains("breadingDone active=True", output);
	}

	[Fact]
	public void J17_PauseFreezesTheTimerThenResumeRestartAndMainMenu()
	{
		// Pause at once, wait 5 s, resume for 2 s, then restart, then leave for the main menu.
		string output = Play.Run(Play.Level.With("click pausebtn", "show pauseobj", "show time", "wait 5", "show time", "click resume", "wait 2", "show time",
			"click pausebtn", "click restart", "frames 1", "show time", "click pausebtn", "click mainmenu", "frames 1"));
		// Timer readings in order: 0 : 20 on pausing, still 0 : 20 after 5 paused seconds, 0 : 17
		// after resuming, and 0 : 19 one frame after the restart, as at the first start in J8.
		string[] time = Array.FindAll(output.Split('\n'), l => l.StartsWith("time active"));
		Assert.Contains("pauseobj active=True", output);
		Assert.Contains("text=\"0 : 20\"", time[0]);
		Assert.Contains("text=\"0 : 20\"", time[1]);
		Assert.Contains("text=\"0 : 17\"", time[2]);
		Assert.Contains("text=\"0 : 19\"", time[3]);
		// Restart loads level1 a second time; the main menu shows an interstitial before
		// TigerSelection loads.
		Assert.Equal(2, Count(output, "scene level1"));
		Assert.Contains("ad interstitial MainMenu pictureZone\nscene TigerSelection", output);
	}

	[Fact]
	public void J18_FreeModeHasNoQuestsAndShowsAnInterstitialAfter100sThenEvery80s()
	{
		// Free mode has no quests: ok stays hidden at 30 s and the timer shows 0 : 0.
		string output = Play.Run("pref whitehorseselection 2", "click play", "up ArrowForward", "up MainMenu", "click freemode", "frames 1", "show WolfLP/Wolf_mshLP",
			"wait 30", "show ok", "show time", "wait 69", "prefs", "wait 2", "prefs", "wait 78", "prefs", "wait 2", "prefs");
		string level = output.Substring(output.IndexOf("scene levelfree"));
		Assert.Contains("texture=wolfTex_04", level);
		Assert.Contains("ok active=False", level);
		Assert.Contains("text=\"0 : 0\"", level);
		// Splitting on health_level cuts at each prefs dump: part 1 spans 99 to 101 s, part 2 101
		// to 179 s, part 3 179 to 181 s, part 4 what follows; ads are due at 100 s and at 180 =
		// 100 + 80 s.
		string[] parts = level.Split("health_level");
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { Count(parts[1], "ad interstitial"), Count(parts[2], "ad interstitial"), Count(parts[3], "ad interstitial"), Count(parts[4], "ad interstitial") });
	}
}
