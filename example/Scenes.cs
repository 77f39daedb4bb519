/*
 * Builds each scene's objects in code when the engine loads it. Selection builds the menu, and
 * Level builds both level scenes, choosing one of three stick scripts by the stick field. Small
 * helpers make a named object under a parent and can place it or give it a Button with listeners,
 * a DialogButton, a Slider, a Text, a tagged trigger box or named clips. Level makes its objects
 * first and then hands them to the fields of gameLogic, jumpcode, horsemain, justforRacing and
 * camerascript, several of which share the same sliders, buttons and cameras. Awake and Start run
 * only after a build returns, because the engine defers them while loading.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scenes, built in code with only what the scripts look up or have wired: names, tags, fields,
/// colliders, clip names and buttons, and no art. The level keeps the places that the scripts hard-code.
/// </summary>
public static class Scenes
{
	/// <summary>Which stick script the level's on-screen stick carries.</summary>
	public static string stick = "joystickmouse";

	/// <summary>
	/// The name is what Engine.Find and the show command match. A null parent leaves the object at
	/// the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The position is local to the parent. For example, small at (1.5, 0, -1.5) under the player
	/// keeps that offset from it.
	/// </summary>
	static GameObject At(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Listeners are called in the order given. For example, unlockbtn calls unlockDonwfun and then
	/// unlockfun.
	/// </summary>
	static GameObject Press(string name, GameObject parent, params UnityAction[] calls)
	{
		GameObject g = Make(name, parent);
		Button button = g.AddComponent<Button>();
		foreach (UnityAction call in calls) button.onClick.AddListener(call);
		return g;
	}

	/// <summary>
	/// The DialogButton starts with no handlers. In the level, only speedbtn gets any, below.
	/// </summary>
	static GameObject Touch(string name, GameObject parent)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<DialogButton>();
		return g;
	}

	static Slider Meter(string name, GameObject parent, float value)
	{
		// The value is set after the slider exists, so it is clamped to 0..1.
		Slider slider = Make(name, parent).AddComponent<Slider>();
		slider.value = value;
		return slider;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	/// <summary>A trigger box, tagged for the scripts that test it.</summary>
	public static GameObject Zone(string name, string tag, float x, float y, float z, float width, float height, float depth)
	{
		// The box is centred on this world point with full extents. For example, the water box, 3
		// wide at x 494, spans x 492.5 to 495.5.
		GameObject g = At(name, x, y, z);
		g.tag = tag;
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(width, height, depth);
		return g;
	}

	static void Clips(GameObject g, params string[] names)
	{
		Animation animation = g.AddComponent<Animation>();
		foreach (string clip in names)
			animation.AddClip(clip, clip == "Jump Low" ? 1.2f : clip == "Death" ? 1.5f : clip == "Eating" ? 2 : 1);
	}

	/// <summary>A blank placeholder clip, named after the field, for every clip field of the script.</summary>
	static void Sounds(MonoBehaviour script)
	{
		// GetFields without flags sees only public fields, so a non-public clip field stays null.
		// bgMusic gets 120 and every other clip gets 1.
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip(field.Name, field.Name == "bgMusic" ? 120 : 1));
	}

	public static void Selection()
	{
		Sounds(Make("HudCamera").AddComponent<AudioListenerScript>());
		At("MainCamera", 127.3f, 2.6f, 523f);
		GameObject canvas = Make("Canvas");
		SelectionClickListeners menu = Make("SelectionClickListeners").AddComponent<SelectionClickListeners>();
		// These four touch buttons get no handlers here.
		menu.MainMenu = Touch("MainMenu", canvas);
		menu.Select = Touch("Select", canvas);
		menu.ArrowForward = Touch("ArrowForward", canvas);
		menu.ArrowBackward = Touch("ArrowBackward", canvas);
		menu.selectbar = Make("selectbar", canvas);
		menu.nextForhelp = Press("nextForhelp", canvas, menu.helptautorial);
		// help starts inactive, so the click command refuses showhelpbtn until help is shown.
		menu.help = Make("help", canvas, false);
		Press("showhelpbtn", menu.help, menu.showhelpbtn);
		menu.unlockbtn = Press("unlockbtn", canvas, menu.unlockDonwfun, menu.unlockfun);
		menu.nomoney = Make("nomoney", canvas);
		menu.mainmenucancs = Make("mainmenucancs", canvas);
		Press("play", menu.mainmenucancs, menu.play);
		Press("freemode", menu.mainmenucancs, menu.freemode);
		Press("moreAppsButton", menu.mainmenucancs, menu.moreAppsButton);
		Press("rateButton", menu.mainmenucancs, menu.rateButton);
		menu.coins = Make("coins", canvas);
		menu.totalcoin = Label("totalcoin", menu.coins);
		// Five objects, helpthings0 to helpthings4.
		menu.helpthings = Enumerable.Range(0, 5).Select(i => Make("helpthings" + i, canvas)).ToArray();
	}

	public static void Level()
	{
		GameObject hud = Make("HudCamera");
		Sounds(hud.AddComponent<AudioScript>());
		Sounds(hud.AddComponent<AudioListenerScript>());
		GameObject mainCamera = Make("MainCamera");
		// The image effect starts disabled.
		mainCamera.AddComponent<EdgeDetection>().enabled = false;
		// The race camera starts inactive.
		GameObject raceCamera = Make("raceCamera", null, false);
		GameObject ground = At("Terrain", 600, 84.43f, -500);
		ground.tag = "Terrain";
		// A solid box 10 high centred at y 84.43, so its top is at 89.43, the height where the
		// player, female and deer stand.
		ground.AddComponent<BoxCollider>().size = new Vector3(1000, 10, 1000);
		At("rock", 520, 95, -630).AddComponent<GravityScript>();

		// The player, its body, its cub and the collider that acts for it in the endless run.
		GameObject player = At("ArabianHorse", 500, 89.43f, -650);
		player.tag = "Player";
		player.AddComponent<CharacterController>().center = new Vector3(0, 0.84f, 0);
		player.AddComponent<BoxCollider>().center = new Vector3(-0.0678402f, 1.069987f, 1.203377f);
		player.AddComponent<Rigidbody>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<CharacterMotorC>();
		string[] moves = { "Walk", "Run", "Fight Idle", "Idled", "Eating", "Death", "Jump Low" };
		// The seven shared moves plus Idle02, Trot, attack and idle.
		Clips(player, moves.Concat(new[] { "Idle02", "Trot", "attack", "idle" }).ToArray());
		// Both the player and small get an object named Wolf_mshLP, so a path such as
		// small/Wolf_mshLP picks one reliably.
		Make("Wolf_mshLP", Make("WolfLP", player)).AddComponent<Renderer>();
		GameObject small = At("small", 1.5f, 0, -1.5f, player);
		Clips(small, moves);
		Make("Wolf_mshLP", small).AddComponent<Renderer>();
		small.AddComponent<kidlogic>().parent = player;
		// Sits 2 units ahead of the player along its local z axis.
		GameObject runner = At("runcollider", 0, 0, 2, player);
		runner.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<internalscript>();

		// The zones that the triggers test by tag, within a short walk of the start but for the run's.
		GameObject water = Zone("water", "water", 494, 90.43f, -650, 3, 4, 3);
		GameObject grass = Zone("grass", "grass", 500, 90.43f, -656.5f, 3, 4, 3);
		// coincollection is 6 units north of the start, at z -644 against -650, and camerastoper
		// is 4 units north.
		Zone("coincollection", "coincollection", 500, 90.43f, -644, 1.5f, 2, 1.5f).AddComponent<coinrotatescript>();
		Zone("camerastoper", "camerastoper", 500, 90.43f, -646, 4, 4, 1);
		Zone("coin", "coin", 480, 90.43f, -620, 3, 4, 3);
		Zone("Finish", "Finish", 520, 90.43f, -680, 3, 4, 3);
		Zone("justForRace", "justForRace", 470, 90.43f, -680, 4, 4, 4);
		// The female stands 17 units east of the player.
		GameObject female = At("femaleForSex", 517, 89.43f, -650);
		Clips(female, "Idled");
		GameObject lion = At("Source", 541.86f, 89.52454f, -702.88f);
		lion.transform.rotation = Quaternion.Euler(0, 289.9851f, 0);
		Clips(lion, "Run", "Attack Head Left", "Idle");

		// The endless run's track and the breeding walk.
		GameObject dummylion = At("dummylion", 935.6f, 49.9f, -745);
		Clips(dummylion, "Idle");
		// The run's hurdles lie 55 and 105 units north of dummylion, which sits far east of the
		// start and 39.53 lower. raceend, 30 wide, is 145 units north of dummylion.
		Hurdle("hurdle1", 935.6f, 49.9f, -690);
		Hurdle("hurdle2", 926, 49.9f, -640);
		Zone("raceend", "raceend", 935, 49.9f, -600, 30, 4, 2);
		GameObject opplayer = At("opplayer", 362, 89.52f, -497.6f);
		// opplayer starts hidden. loc1 and loc2, below, lie about 28 units north of it.
		opplayer.SetActive(false);
		Clips(opplayer, "Trot", "Idled", "Walk");

		// The AI racers, their checkpoints, a hurdle on their way and the finish.
		GameObject mark = Zone("checkpoint", "end", 505, 91.65f, -600, 3, 4, 3);
		GameObject mark2 = Zone("checkpoint2", "end", 356.3f, 91.65f, -283.4f, 3, 4, 3);
		// The racers start at z -640, 40 units short of the first checkpoint, with racehurdle
		// halfway at -625.
		Racer("horse_021", 505, mark, mark2);
		Racer("horse_022 (1)", 510, mark, mark2);
		Hurdle("racehurdle", 505, 91.65f, -625);
		Zone("raceend2", "raceend2", 300, 91.65f, -485, 2, 4, 12);

		// The deer and the points it flees to.
		GameObject deer = At("deer", 500, 89.43f, -620);
		Clips(deer, "idle", "run", "death");
		// A trigger box, 2 by 2 by 3, on the deer itself.
		BoxCollider hide = deer.AddComponent<BoxCollider>();
		hide.isTrigger = true;
		hide.size = new Vector3(2, 2, 3);
		DeerBahaviour hunt = deer.AddComponent<DeerBahaviour>();
		hunt.mNavMeshAgent = deer.AddComponent<NavMeshAgent>();
		hunt.Source = player;
		// Nine points at x 500 running north 5 apart, from z -600 for DeerPos0 to z -560 for
		// DeerPos8.
		hunt.DeerPos = Enumerable.Range(0, 9).Select(i => At("DeerPos" + i, 500, 89.43f, -600 + 5 * i).transform).ToArray();

		GameObject sunObject = At("sun", 0, 1000, 0);
		sunObject.AddComponent<sun>();
		GameObject moon = At("moon", 500, 140, -550), moon2 = At("moon2", 450, 140, -650);
		// Both moons get the player's transform.
		moon.AddComponent<sunmoon>().player = player.transform;
		moon2.AddComponent<sunmoon>().player = player.transform;

		// The HUD.
		GameObject canvas = Make("Canvas");
		// Food and water start half full, energy starts full and the eat meter starts empty.
		Slider food = Meter("food", canvas, 0.5f), drink = Meter("waterSlider", canvas, 0.5f), energy = Meter("Energy", canvas, 1), eat = Meter("eatSlider", canvas, 0);
		GameObject eatbtn = Touch("eatbtn", canvas), jumpbtn = Touch("jumpbtn", canvas), speedbtn = Touch("speedbtn", canvas);
		// raceblocker starts inactive, so its three raceokbtn children cannot be clicked until it
		// is shown.
		GameObject failed = Make("failed", canvas), pause = Make("pauseobj", canvas), offer = Make("raceblocker", canvas, false);
		GameObject code = Make("code");
		gameLogic logic = code.AddComponent<gameLogic>();
		jumpcode jumper = code.AddComponent<jumpcode>();
		horsemain horse = player.AddComponent<horsemain>();
		justforRacing breed = player.AddComponent<justforRacing>();
		camerascript intro = player.AddComponent<camerascript>();
		// "down speedbtn" calls horse.running and "up speedbtn" calls runningup.
		speedbtn.GetComponent<DialogButton>().TouchDown_Click_Event += sender => horse.running();
		speedbtn.GetComponent<DialogButton>().TouchUp_Click_Event += sender => horse.runningup();
		Press("pausebtn", canvas, logic.pausebtn);
		Press("resume", pause, logic.resume);
		Press("restart", pause, logic.restart);
		Press("mainmenu", pause, logic.mainmenu);

		// The on-screen stick: a GUITexture at its viewport place, with the script that --stick picks.
		GameObject pad = At("joystick", 0.15f, 0.3f, 0);
		// With the 800 by 480 screen, HitTest places this 120-pixel square at 0.15×800−60 = 60 to
		// 180 in x and 0.3×480−60 = 84 to 204 in y.
		pad.AddComponent<GUITexture>().pixelInset = new Rect(-60, -60, 120, 120);
		// Any value other than joystick or joystickmouseKid, including the default, gives
		// joystickmouse.
		if (stick == "joystick")
		{
			joystick s = pad.AddComponent<joystick>();
			s.player = player.transform; s.code = code; s.MainCamera = mainCamera;
		}
		else if (stick == "joystickmouseKid")
		{
			joystickmouseKid s = pad.AddComponent<joystickmouseKid>();
			s.player = player.transform; s.code = code; s.MainCamera = mainCamera;
		}
		else
		{
			joystickmouse s = pad.AddComponent<joystickmouse>();
			s.player = player.transform; s.code = code; s.MainCamera = mainCamera;
		}

		// horse and myhorse are the same transform.
		logic.horse = logic.myhorse = player.transform;
		logic.lion = lion.transform;
		logic.loc1 = At("loc1", 360.1f, 89.52f, -470);
		logic.loc2 = At("loc2", 362, 89.52f, -470);
		logic.racecamera = raceCamera;
		logic.dummylion = dummylion;
		logic.endlevel = Make("endlevel", canvas);
		logic.maincamera = mainCamera;
		logic.love = Make("love", canvas, false);
		// kid and smallkid are the same object.
		logic.kid = logic.smallkid = small;
		logic.time = Label("time", canvas);
		logic.level = Label("level", canvas);
		logic.allthings = Enumerable.Range(0, 5).Select(i => Make("allthings" + i, canvas)).ToArray();
		// Each cylinder sits above its zone's centre, at y 92.
		logic.watercylinder = new[] { At("watercylinder0", 494, 92, -650) };
		logic.grasscylinder = new[] { At("grasscylinder0", 500, 92, -656.5f) };
		logic.eatSlider = food;
		logic.drinkSilder = drink;
		logic.failed = failed;
		logic.canvs = canvas;
		logic.joystick = pad;
		logic.ok = Press("ok", canvas, logic.OkCheck);
		logic.cancel = Press("cancel", canvas, logic.CancelCheck);
		logic.loading = Make("loading", canvas);
		logic.player = player;
		logic.opplayer = opplayer;
		logic.three = Make("three", canvas);
		logic.two = Make("two", canvas);
		logic.one = Make("one", canvas);
		// loading2 also becomes breed.loading, while logic.loading is shared with horse.loading.
		logic.loading2 = Make("loading2", canvas, false);
		logic.speedbtn = speedbtn;
		logic.jumpbtn = jumpbtn;
		logic.breakimage = Make("breakimage", canvas, false);
		logic.pauseobj = pause;
		logic.sun = sunObject;
		logic.moon = moon;
		logic.moon2 = moon2;
		logic.Source = lion;
		logic.loadingalas = Make("loadingalas", canvas, false);
		logic.loadingjoy = Make("loadingjoy", canvas, false);

		jumper.JumpButton = jumpbtn;
		jumper.eatbtn = eatbtn;
		jumper.player = player;
		jumper.slider = eat;

		horse.joystick = pad;
		// The eat meter is shared by DrinkSlider, slider2 and jumper.slider.
		horse.DrinkSlider = eat.gameObject;
		horse.dummylion = dummylion;
		horse.slider = energy;
		horse.slider2 = eat;
		horse.eatSlider = food;
		horse.drinkSilder = drink;
		horse.info = Make("info", canvas);
		horse.eatbtn = eatbtn;
		horse.canv = canvas;
		// horse and breed share the same raceblocker.
		horse.raceblocker = offer;
		horse.raceCamera = raceCamera;
		horse.opplayer = opplayer;
		horse.loading = logic.loading;
		horse.failed = failed;
		horse.speedbtn = speedbtn;
		horse.pauseobj = pause;
		horse.questcompleted = Make("questcompleted", canvas);
		horse.SmallWolf = small;

		breed.opphorse = female;
		breed.raceblocker = offer;
		breed.raceCamera = raceCamera;
		breed.loading = logic.loading2;
		breed.opplayer = opplayer;
		// Each button sits under raceblocker and calls its own racecancle method.
		breed.raceokbtn = Press("raceokbtn", offer, breed.racecancle);
		breed.raceokbtn2 = Press("raceokbtn2", offer, breed.racecancle2);
		breed.raceokbtn3 = Press("raceokbtn3", offer, breed.racecancle3);
		breed.breadingDone = Make("breadingDone", canvas, false);

		intro.first = Make("first");
		intro.canvs = Make("canvs");
		intro.butoncam = Make("butoncam");
		// secondcam starts inactive, and the other intro objects start active at the root.
		intro.secondcam = Make("secondcam", null, false);
		intro.controls = Make("controls");
	}

	static void Hurdle(string name, float x, float y, float z)
	{
		// A trigger box 6 wide, 2 high and 1 deep, tagged Hurdle.
		GameObject hurdle = Zone(name, "Hurdle", x, y, z, 6, 2, 1);
		hurdle.AddComponent<Rigidbody>();
		hurdle.AddComponent<hurdelscript>();
	}

	static void Racer(string name, float x, GameObject mark, GameObject mark2)
	{
		// Racers stand at y 91.65 and z -640, with a CharacterController but no Rigidbody.
		GameObject horse = At(name, x, 91.65f, -640);
		horse.AddComponent<CharacterController>();
		horse.AddComponent<CharacterMotorC>();
		Clips(horse, "Trot", "Idlle", "Jump", "Gallop");
		racinglogic racer = horse.AddComponent<racinglogic>();
		racer.checkPointOnj = mark;
		racer.checkPointOnj2 = mark2;
		// loc and loc2 are the checkpoints' own transforms.
		racer.loc = mark.transform;
		racer.loc2 = mark2.transform;
	}
}
