/*
 * Runs one scene's timed quest loop, its race sequences and its HUD from a single component.
 * Update counts game_time down. Each time it reaches zero, it alternates between resetval, which
 * rolls a new quest into value and sets check, and timeForbreak, which clears the quest and shows
 * breakimage. The value/check pair then shows one entry of allthings and writes a marker into
 * StaticVariables.quest. OkCheck turns that marker into the okwater, okrun or okgrass flag, and
 * those flags drive slider drain, the lion chase or the race start. The coroutines move the
 * player, show countdown objects and put the player back at previouspos, while questblocker,
 * racequestblock and raceblocker keep Update's timer and quest logic from interfering with them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.ImageEffects;

/// <summary>
/// Start and Update dereference the public object fields without null checks, so every one of them
/// must be assigned in the scene.
/// </summary>
public class gameLogic : MonoBehaviour {


	/// <summary>
	/// Looked up in Start on the object named HudCamera; lodingRace calls playMusic on it.
	/// </summary>
	private AudioScript mAudioScript;

	/// <summary>
	/// Seconds left in the current phase. Start and timeForbreak give it 30 or 20, resetval gives
	/// 40, accepting water or grass gives 30, and freemode and questblocker pin it at 0.
	/// </summary>
	public float game_time=20;

	/// <summary>
	/// Read from PlayerPrefs in loadingResumeExtended; a 1 here together with the matching
	/// StaticVariables.TigerID shows kid.
	/// </summary>
	public int blackwolf;
	public int whitewolf;
	public int brownwolf;

	/// <summary>
	/// Units per second that Source moves along User during the lion chase.
	/// </summary>
	public static int move = 10;
	/// <summary>
	/// Units per second that the player moves along User while racetrack is set.
	/// </summary>
	public static int move2 = 6;
	public Transform location;
	public Transform location2;
	public Transform horse,lion;
	public Transform myhorse,otherhorse;
	public GameObject loc1;
	public GameObject loc2;
	public GameObject racecamera;
	public GameObject dummylion;
	public GameObject endlevel;
	public GameObject maincamera;
	public GameObject love;
	public GameObject kid;



	/// <summary>
	/// Player position captured in Start; the post-race coroutines put the player back here.
	/// </summary>
	private Vector3 previouspos;

	public Text time, level;
	/// <summary>
	/// Quest selector read by Update while check is set. 0 sets the water marker, 1 the lion-chase
	/// marker, 3 the grass marker, and 2 and 4 their own markers; -1 and 8, written by the reset
	/// methods, match no branch.
	/// </summary>
	public int value;
	/// <summary>
	/// One-shot flag: resetval sets it, and the matching value branch in Update clears it, so each
	/// roll is set up once.
	/// </summary>
	public bool check;
	/// <summary>
	/// Quest objects indexed by value; it must hold at least value+1 entries for the chosen branch.
	/// </summary>
	public GameObject[] allthings;
	/// <summary>
	/// Paired with grasscylinder by index in Start, so grasscylinder must be at least as long as
	/// this array.
	/// </summary>
	public GameObject[] watercylinder;
	public GameObject[] grasscylinder;

	public Slider eatSlider;
	public Slider drinkSilder;

	public GameObject eatObj;
	public GameObject drinkObj;



	public GameObject failed;
	public GameObject canvs;
	public GameObject joystick;


	public GameObject ok,cancel;
	public GameObject loading;
	public GameObject player;
	public GameObject opplayer;
	public GameObject three,two,one;
	public GameObject loading2;
	public GameObject speedbtn;
	public GameObject jumpbtn;
	public GameObject breakimage;
	public GameObject pauseobj;
	public GameObject smallkid;
	public GameObject sun,moon,moon2;

	public GameObject Source;
	public GameObject cont;
	public GameObject loadingalas, loadingjoy;

	/// <summary>
	/// OkCheck sets the ok flags when the player accepts. blocker shows ok/cancel. raceblocker
	/// stops Update from hiding the countdown objects. racetrack drives the player forward.
	/// breaktime picks which reset runs at expiry.
	/// </summary>
	public bool okwater, okgrass, okrun, okrace, racequestblock, blocker, raceblocker, racetrack, breaktime;
	/// <summary>
	/// Makes the 30-second extension for an accepted water or grass quest happen once; every reset
	/// method clears it.
	/// </summary>
	public bool timerrevert;
	/// <summary>
	/// While this is set, Update enables the EdgeDetection effect on maincamera and raises
	/// edgesOnly each frame.
	/// </summary>
	public bool sexonly;
	/// <summary>
	/// Set by lodingRace. It holds game_time at 0, hides ok/cancel and freezes the cylinder and
	/// lion logic until a post-race coroutine clears it.
	/// </summary>
	public bool questblocker;

	int temp;

	public Vector3 User = Vector3.forward,User2 = Vector3.forward;
	/// <summary>
	/// Counts loadingstart runs, and endlevel shows only while it is 0. loadingResumeExtended
	/// resets it once it is past 1, so endlevel appears on every other run: 0 shows and becomes 1,
	/// 1 skips and becomes 2, then the resume sets it back to 0.
	/// </summary>
	int jugar;
	int timer;
	float xy = 497.6f;
	UnityStandardAssets.ImageEffects.EdgeDetection ed;

	// Use this for initialization
	void Start () {
		endlevel.SetActive(false);
		dummylion.SetActive (false);
		pauseobj.SetActive (false);
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		// Hides both cylinders at any index where both start active; grasscylinder is indexed with
		// watercylinder's length.
		for (int i=0; i<watercylinder.GetLength(0); i++) {
			if (watercylinder [i].activeSelf && grasscylinder [i].activeSelf) {
				watercylinder [i].SetActive (false);
				grasscylinder [i].SetActive (false);
			}
		}
		Debug.Log ("time " + System.DateTime.Now.Hour);
		timer = System.DateTime.Now.Hour;
		// Hours 7 to 21 show moon, 22 and 23 show moon2, and 0 to 6 show sun. For example, hour 22
		// fails the first test and passes timer > 21.
		if (timer > 6 && timer <= 21) {
			moon.SetActive (true);
			moon2.SetActive (false);
			sun.SetActive (false);
		}
		else if (timer > 21) {
			moon2.SetActive (true);
			moon.SetActive (false);
			sun.SetActive (false);
		} else {
			sun.SetActive (true);
			moon.SetActive (false);
			moon2.SetActive (false);
		}

		previouspos = player.transform.position;
		loading.SetActive (false);
		// Restores normal time in case the scene was entered while pausebtn had set it to 0.
		Time.timeScale = 1;
		failed.SetActive (false);

		if (canvs.activeSelf) {
			eatSlider = GameObject.Find ("food").GetComponent<Slider>();
			drinkSilder = GameObject.Find ("water").GetComponent<Slider>();
		}
		// Keeps the stored health at 10 or more: a missing key reads 0 and is written as 10, while
		// 14 is written back unchanged.
		temp = PlayerPrefs.GetInt ("health_level");
		if(temp<=10)
		{
			PlayerPrefs.SetInt ("health_level",10);
		}
		else{
			PlayerPrefs.SetInt ("health_level",temp);
		}

		game_time = 20;
		// All quest objects start hidden; the first quest appears when game_time first runs out
		// and resetval picks one.
		for (int i=0; i<allthings.GetLength(0); i++) {
			allthings [i].SetActive (false);
		}
	}
	/// <summary>
	/// Started by Update when myhorse passes z -450, and by lodingRace2. It shows a 3-2-1 count at
	/// 1.5 seconds per step with raceblocker set, so Update leaves those objects visible, then sets
	/// sexonly and hands over to loadingResume2.
	/// </summary>
	IEnumerator countForRace()
	{
		raceblocker = true;
		racecamera.SetActive (false);
		player.GetComponent<Animation> ().Play ("Idled");
		three.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		three.SetActive (false);
		two.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		two.SetActive (false);
		one.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		one.SetActive (false);

		sexonly = true;
		jumpbtn.SetActive (true);
		cont = GameObject.Find ("control");
		raceblocker = false;
		loadingResume2 ();
	}
	/// <summary>
	/// Started by Update once okrun is accepted. It moves the player to a fixed start pose, shows
	/// loading for 3 seconds and a 1-second-per-step count, then calls horsemain's infiniterun.
	/// raceblocker covers the whole wait so Update does not hide loading or the count.
	/// </summary>
	IEnumerator loadingstart()
	{
		if (kid.activeSelf) {
			kid.SetActive (false);
		}
		raceblocker = true;
		loading.SetActive (true);
		player.transform.position = new Vector3 (935.6f, 50.1f, -731.7f);
		player.transform.rotation = Quaternion.Euler (0, 0, 0);
		yield return new WaitForSeconds (3f);
		loading.SetActive (false);
		three.SetActive (true);
		yield return new WaitForSeconds (1f);
		three.SetActive (false);
		two.SetActive (true);
		yield return new WaitForSeconds (1f);
		two.SetActive (false);
		one.SetActive (true);
		yield return new WaitForSeconds (1f);
		one.SetActive (false);
		raceblocker = false;
		dummylion.SetActive (true);
		if (jugar == 0) {
			endlevel.SetActive (true);
		}
		jugar++;

		player.GetComponent<horsemain> ().infiniterun ();
	}
	/// <summary>
	/// racetrack makes Update move the player from the next frame on; questblocker holds the quest
	/// timer at 0 until a post-race coroutine clears it.
	/// </summary>
	public void lodingRace()
	{
		mAudioScript.playMusic (-2);
		mAudioScript.playMusic (786);
		racetrack = true;
		questblocker = true;

	}
	public void lodingRace2()
	{
		StartCoroutine (countForRace ());
	}
	/// <summary>
	/// Shows loading2 for 2 seconds and switches both horses to Trot before setting racetrack, so
	/// the movement starts after the animation.
	/// </summary>
	IEnumerator loadingForRace()
	{
		loading2.SetActive (true);
		yield return new WaitForSeconds (2f);
		loading2.SetActive (false);
		player.GetComponent<Animation> ().Stop ();
		player.GetComponent<Animation> ().Play ("Trot");
		opplayer.GetComponent<Animation> ().Stop ();
		opplayer.GetComponent<Animation> ().Play ("Trot");
		racetrack = true;
	}
	/// <summary>
	/// loadingResume restores the game after the loadingstart run; loadingResume2 ends the sequence
	/// begun by countForRace.
	/// </summary>
	public void loadingResume()
	{
		StartCoroutine (loadingResumeExtended ());
	}
	public void loadingResume2()
	{
		StartCoroutine (loadingResumeExtendedforWolf ());
	}
	/// <summary>
	/// Shows love and sets StaticVariables.ourracedone. After 5 seconds it shows loadingjoy and
	/// smallkid with a TigerID-chosen texture and returns the player to previouspos. After 3 more
	/// seconds it clears sexonly, questblocker and racequestblock so quests resume, and resets
	/// RaceID and ourracedone.
	/// </summary>
	IEnumerator loadingResumeExtendedforWolf()
	{
		love.SetActive (true);
		StaticVariables.ourracedone = true;
		yield return new WaitForSeconds (5f);
		loadingjoy.SetActive (true);
		smallkid.SetActive (true);
		// TigerID 1, 2 and 3 pick wolfTex_04, wolfTex_01 and wolfTex_02; any other ID keeps the
		// current texture.
		if (StaticVariables.TigerID == 1) {
			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_04");
		}
		if (StaticVariables.TigerID == 2) {

			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_01");
		}
		if (StaticVariables.TigerID == 3) {

			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_02");
		}
		Debug.Log ("winning");
		player.GetComponent<Animation> ().Play ("Idled");
		player.transform.position = previouspos;
		yield return new WaitForSeconds (3f);
		// Disabled only here, after sexonly has raised edgesOnly for the whole 8-second sequence;
		// sexonly is cleared just below so Update stops re-enabling the effect.
		maincamera.GetComponent<EdgeDetection> ().enabled = false;
		love.SetActive (false);
		sexonly = false;
		loadingjoy.SetActive (false);

		SelteMex.MelrovikAds.getInterestitial ("MainMenu", "pictureZone");
		questblocker = false;
		racequestblock = false;
		player.GetComponent<horsemain> ().simulationOn ();
		GameObject.Find ("femaleForSex").GetComponent<Animation> ().Play ("Idled");
		StaticVariables.RaceID = 0;
		StaticVariables.ourracedone = false;

		yield return null;
	}
	/// <summary>
	/// Shows loadingjoy for RaceID 1 or loadingalas for 2 and returns the player. After 3 seconds
	/// it hides that panel, idles and disables racinglogic on the object named horse_022 (1), and
	/// sets RaceID to 0. Any other RaceID shows neither panel but is still reset.
	/// </summary>
	IEnumerator loadingResumeExtended2()
	{
		smallkid.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		if (StaticVariables.RaceID == 1) {
			loadingjoy.SetActive (true);
			Debug.Log ("winning");
		}
		if (StaticVariables.RaceID == 2) {
			loadingalas.SetActive (true);
			Debug.Log ("loosing");

		}
		Debug.Log ("jordan blake");
		player.transform.position = previouspos;
		yield return new WaitForSeconds (3f);
		StaticVariables.ourracedone = false;
		if (StaticVariables.RaceID == 1) {
			loadingjoy.SetActive (false);
			SelteMex.MelrovikAds.getExitAd("MainMenu");
			Debug.Log ("winning end");
		}
		if (StaticVariables.RaceID == 2) {
			loadingalas.SetActive (false);
			SelteMex.MelrovikAds.getExitAd("MainMenu");
			Debug.Log ("loosing end");
		}
		questblocker = false;
		racequestblock = false;
		player.GetComponent<horsemain> ().simulationOn ();
		GameObject.Find("horse_022 (1)").GetComponent<Animation>().Play("Idlle");
		GameObject.Find ("horse_022 (1)").GetComponent<racinglogic> ().enabled = false;
		StaticVariables.RaceID = 0;
		yield return null;
	}
	/// <summary>
	/// After 2 seconds it shows loading2 while the player returns to previouspos. After 3 more
	/// seconds it shows kid when the PlayerPrefs flag for the current TigerID is 1 (same texture
	/// mapping as above), restores the buttons hidden for the race and restarts horsemain's
	/// simulation.
	/// </summary>
	IEnumerator loadingResumeExtended()
	{
		yield return new WaitForSeconds (2f);
		if (jugar > 1) {
			jugar = 0;
		}
		Debug.Log ("jordan blake");
		loading2.SetActive (true);

		endlevel.SetActive (false);
		player.transform.position = previouspos;
		yield return new WaitForSeconds (3f);
		 blackwolf = PlayerPrefs.GetInt ("blackwolfSex");
		 whitewolf = PlayerPrefs.GetInt ("whitewolfSex");
		brownwolf = PlayerPrefs.GetInt ("brownwolfSex");
		if(blackwolf==1 && StaticVariables.TigerID==1){
			kid.SetActive (true);
			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_04");
		}
		if(brownwolf==1 && StaticVariables.TigerID==2){
			kid.SetActive (true);
			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_01");
		}
		if(whitewolf==1 && StaticVariables.TigerID==3){
			kid.SetActive (true);
			GameObject.Find("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = (Texture)Resources.Load ("wolfTex_02");
		}

		loading2.SetActive (false);
		racequestblock = false;
		speedbtn.SetActive (true);
		jumpbtn.SetActive (true);
		player.GetComponent<horsemain>().simulationOn();

		yield return null;
	}
	/// <summary>
	/// Runs in this order each frame: edge effect, race movement, health text, timer. Then, only
	/// while canvs is active, it handles buttons, race start, slider drain, lion chase, timer
	/// expiry and quest setup from value.
	/// </summary>
	void Update () {

		if (sexonly) {
				maincamera.GetComponent<EdgeDetection> ().enabled = true;
				ed = maincamera.GetComponent<EdgeDetection> ();
				// Rises by 0.05 per frame, so 20 frames add 1.0; the rate follows the frame rate,
				// not seconds.
				ed.edgesOnly += 0.05f;
				if (ed.edgesOnly == 1.0f) {
			}

		}
		if (racetrack) {
			
			joystick.SetActive (false);
			speedbtn.SetActive (false);
			jumpbtn.SetActive (false);
				// move2 is 6, so at 60 frames per second the player advances 0.1 units per frame
				// along User.
				player.transform.Translate(User *move2* Time.deltaTime);
				// Reaching z -450 ends the drive: both horses idle, racetrack clears so this block
				// runs once, and countForRace starts.
				if (myhorse.transform.position.z >= -450) {
					loc1.SetActive (false);
					loc2.SetActive (false);
					player.GetComponent<Animation> ().Stop ();
					player.GetComponent<Animation> ().Play ("Idled");
					opplayer.GetComponent<Animation> ().Stop ();
					opplayer.GetComponent<Animation> ().Play ("Idled");
					racetrack = false;
					racecamera.SetActive (false);
					StartCoroutine (countForRace ());
				}


	}
		// temp is refreshed from PlayerPrefs every frame; setValues, setValueseating and
		// decreaseValue base their writes on this copy.
		temp = PlayerPrefs.GetInt ("health_level");
		PlayerPrefs.SetInt ("health_level", temp);
		level.text = ""+temp;

		// In levelfree, freemode runs every frame and keeps the quests cleared and the timer at 0.
		// Elsewhere the timer counts down in scaled time, so pausing stops it.
		if (SceneManager.GetActiveScene().name == "levelfree") {
			freemode ();
		} else {
			game_time -= Time.deltaTime;
		}
		// The cast truncates toward zero: 19.7 shows 0 : 19, and anything between -1 and 1 shows 0
		// : 0.
		time.text = "0 : " + (int)game_time;
		if (canvs.activeSelf) {

			if (blocker) {
				ok.SetActive (true);
				cancel.SetActive (true);
			} else {
				ok.SetActive (false);
				cancel.SetActive (false);
			}
			// okrun is consumed on the frame after OkCheck sets it, so the start coroutine runs
			// once; racequestblock keeps the expiring timer from rolling a new quest.
			if (okrun) {
				okrun = false;
				player.GetComponent<horsemain> ().infiniterunstart = false;
				joystick.SetActive (false);
				speedbtn.SetActive (false);
				jumpbtn.SetActive (false);
				player.GetComponent<Animation> ().Stop ();
				player.GetComponent<Animation> ().Play ("Idled");
				StartCoroutine(loadingstart ());
				racequestblock = true;
			}
			else if (!okrun && !raceblocker) {
				loading.SetActive (false);
				three.SetActive (false);
				two.SetActive (false);
				one.SetActive (false);
			}
			if(canvs.activeSelf){
				// Both sliders are found by name every frame and made non-interactive; the drink
				// slider here is waterSlider, not the water object used in Start.
				drinkSilder = GameObject.Find ("waterSlider").GetComponent<Slider>();
				drinkSilder.interactable = false;
				eatSlider = GameObject.Find ("food").GetComponent<Slider>();
				eatSlider.interactable = false;
				}
			// Drains only after acceptance (okwater), while the water marker is set and neither
			// blocker holds. At 0.0005 per frame, a full slider of 1 empties in 2000 frames.
			if (StaticVariables.quest [0] == 1 && canvs.activeSelf && !StaticVariables.waterdoneblocker && !questblocker && okwater ) {
				
				drinkSilder.value = drinkSilder.value - 0.0005f;
				for (int i = 0; i < watercylinder.GetLength (0); i++) {
					if (!watercylinder [i].activeSelf) {
						watercylinder [i].SetActive (true);
					}
				}
                
			} else if(!questblocker){
				for (int i = 0; i < watercylinder.GetLength (0); i++) {
					if (watercylinder [i].activeSelf) {
						watercylinder [i].SetActive (false);
					}
				}
			}

			if (StaticVariables.quest [3] == 4 && canvs.activeSelf && !StaticVariables.eatingdoneblocker && !questblocker && okgrass ) {

				eatSlider.value = eatSlider.value - 0.0005f;
				for (int i = 0; i < grasscylinder.GetLength (0); i++) {
					if (!grasscylinder [i].activeSelf) {
						grasscylinder [i].SetActive (true);
					}
				}
                
			} else if(!questblocker) {
				for (int i = 0; i < grasscylinder.GetLength (0); i++) {
					if (grasscylinder [i].activeSelf) {
						grasscylinder [i].SetActive (false);
					}
				}
			}

			// Either slider reaching 0 shows failed; nothing in this component hides it again.
			if (eatSlider.value <= 0) {
				failed.SetActive (true);
			}
			if (drinkSilder.value <= 0) {
				failed.SetActive (true);
			}
			// Source is active only while horsemain's infiniterunstart is false.
			if (!player.GetComponent <horsemain> ().infiniterunstart) {
				Source.SetActive (true);
				// The chase runs only for the lion quest before okrun is accepted. Within 8 units
				// it attacks, shows failed and calls decreaseValue. That clears quest[1], so on
				// the next frame this test fails and Source plays Idle, and one catch costs one
				// decrease.
				if (StaticVariables.quest [1] == 2 && !okrun && !questblocker) {
					float disV = Vector3.Distance (Source.transform.position, player.transform.position);
						lion.LookAt (horse);
						if (disV > 8) {
							Source.GetComponent<Animation> ().Play ("Run");
						} else {
							Source.GetComponent<Animation> ().Play ("Attack Head Left");
							failed.SetActive (true);
							decreaseValue ();
					}


					Source.transform.Translate(User * move * Time.deltaTime);
				} else {
					Source.GetComponent<Animation> ().Play ("Idle");

				}
		}else{
			Source.	SetActive (false);
		}

			// While eatingdone or waterdone is set, the matching slider is held full;
			// setValueseating and setValues clear those flags.
			if(StaticVariables.eatingdone){
				eatSlider.value = 1;
			
			}
			if(StaticVariables.waterdone){
				drinkSilder.value = 1;
			
			}
			// Accepting water or grass resets the timer to 30 once; timerrevert stops this from
			// repeating every frame.
			if(okgrass || okwater){
				if(!timerrevert)
				{
					timerrevert = true;
					game_time = 30;
				}
			}
			// Pinning the timer at 0 sends the expiry block below into its blocked branch.
			if (questblocker) {
				game_time = 0;
				ok.SetActive (false);
				cancel.SetActive (false);
			}
			// While a race blocks quests, expiry hides every quest object. Otherwise phases
			// alternate: resetval when breaktime is false, timeForbreak when it is true. For
			// example, after 20 seconds a quest with 40 seconds is rolled; when that runs out, a
			// 30-second break follows.
			if (game_time <= 0) {
				if (SceneManager.GetActiveScene ().name != "levelfree") {
					if (questblocker || racequestblock) {
						game_time = 0;
						for (int i = 0; i < allthings.GetLength (0); i++) {
							allthings [i].SetActive (false);
						}
					}
					else
						if(!breaktime){
					resetval ();
					}
				else{
						timeForbreak ();
					}

				}
			}

		// Each value branch hides every quest object, shows allthings[value], writes that quest's
		// marker and zeroes the others, then clears check. For example, value 1 sets quest[1] to
		// 2, which OkCheck and the lion chase test.
		if (value == 0 && check) {
			for (int i = 0; i < allthings.GetLength (0); i++) {
				if (allthings [i].activeSelf) {
					allthings [i].SetActive (false);
				}
			}
			allthings [0].SetActive (true);
				StaticVariables.quest [0] = 1;
			StaticVariables.quest [1] = 0;
			StaticVariables.quest [2] = 0;
			StaticVariables.quest [3] = 0;
			check = false;
		}
		if (value == 1 && check) {
			for (int i = 0; i < allthings.GetLength (0); i++) {
				if (allthings [i].activeSelf) {
					allthings [i].SetActive (false);
				}
			}
			allthings [1].SetActive (true);
				check = false;
			StaticVariables.quest [1] = 2;
			StaticVariables.quest [0] = 0;
			StaticVariables.quest [2] = 0;
			StaticVariables.quest [3] = 0;
		}
		if (value == 2 && check) {
			for (int i = 0; i < allthings.GetLength (0); i++) {
				if (allthings [i].activeSelf) {
					allthings [i].SetActive (false);
				}
			}
			allthings [2].SetActive (true);
				check = false;
			StaticVariables.quest [2] = 3;
			StaticVariables.quest [1] = 0;
			StaticVariables.quest [0] = 0;
			StaticVariables.quest [3] = 0;
		}
		if (value == 3 && check) {
			for (int i = 0; i < allthings.GetLength (0); i++) {
				if (allthings [i].activeSelf) {
					allthings [i].SetActive (false);
				}
			}
			allthings [3].SetActive (true);
			check = false;
			StaticVariables.quest [2] = 0;
			StaticVariables.quest [1] = 0;
			StaticVariables.quest [0] = 0;
			StaticVariables.quest [3] = 4;

		}
		if (value == 4 && check) {
			for (int i = 0; i < allthings.GetLength (0); i++) {
				if (allthings [i].activeSelf) {
					allthings [i].SetActive (false);
				}
			}
			allthings [4].SetActive (true);
			check = false;
			StaticVariables.quest [2] = 0;
			StaticVariables.quest [1] = 0;
			StaticVariables.quest [0] = 0;
			StaticVariables.quest [3] = 0;
			StaticVariables.quest [4] = 5;
		}

		}
	
	}
	/// <summary>
	/// Ends the water quest: adds 2 to the health Update last read, clears waterdone and okwater,
	/// and sets value to 8 so no quest branch fires.
	/// </summary>
	public void setValues(){
		Debug.Log ("in drinking");
		PlayerPrefs.SetInt ("health_level",temp+2);

		StaticVariables.waterdone = false;
		value = 8;
		okwater = false;
		for (int i = 0; i < allthings.GetLength (0); i++) {
			if (allthings [i].activeSelf) {
				allthings [i].SetActive (false);
			}
		}
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
	}
	/// <summary>
	/// Ends the grass quest the same way, clearing eatingdone and okgrass.
	/// </summary>
	public void setValueseating(){
		Debug.Log ("in eating");
		PlayerPrefs.SetInt ("health_level",temp+2);
		StaticVariables.eatingdone = false;
		value = 8;
		okgrass = false;
		for (int i = 0; i < allthings.GetLength (0); i++) {
			if (allthings [i].activeSelf) {
				allthings [i].SetActive (false);
			}
		}
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
	}
	/// <summary>
	/// Health is written as temp-1 and raised to 1 only if the level read before the write was
	/// already 0 or less. Stored 5 gives 4, stored 1 gives 0, and stored 0 gives -1, then 1.
	/// </summary>
	public void decreaseValue(){
		if (StaticVariables.quest [1] == 2) {
			StaticVariables.quest [1] = 0; // to initiate the again the lion run or eat
		}
		int savedLevel = PlayerPrefs.GetInt ("health_level");
		PlayerPrefs.SetInt ("health_level",temp-1);
		if (savedLevel <= 0) {
			PlayerPrefs.SetInt ("health_level",1);

		}

	}
	/// <summary>
	/// Starts a 30-second break: clears every quest marker, accept flag and done blocker, hides all
	/// quest objects and ok/cancel, and sets value to -1. breaktime becomes false so the next
	/// expiry calls resetval.
	/// </summary>
	void timeForbreak(){
		blocker = false;
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
		StaticVariables.quest [4] = 0;
		ok.SetActive (false);
		cancel.SetActive (false);
		game_time = 30;
		breaktime = false;
		breakimage.SetActive (false);
		if (okwater) {
			okwater = false;

		}
		if (timerrevert) {
			timerrevert = false;
		}
		if (okgrass) {
			okgrass = false;
		}
		if (StaticVariables.eatingdoneblocker) {
			StaticVariables.eatingdoneblocker = false;
		}
		if (StaticVariables.waterdoneblocker) {
			StaticVariables.waterdoneblocker = false;
		}
		for (int i = 0; i < allthings.GetLength (0); i++) {
			if (allthings [i].activeSelf) {
				allthings [i].SetActive (false);
			}
		}
		breakimage.SetActive (true);
		value = -1;

	}
	/// <summary>
	/// Starts a 40-second quest phase: clears the accept flags and done blockers, shows ok/cancel
	/// through blocker, and sets value and check so Update sets up the quest next frame. breaktime
	/// becomes true so the next expiry calls timeForbreak.
	/// </summary>
	void resetval()
	{
		breakimage.SetActive (false);
		breaktime = true;
		if (okwater) {
			okwater = false;

		}
		if (timerrevert) {
			timerrevert = false;
		}
		if (okgrass) {
			okgrass = false;
		}
		if (StaticVariables.eatingdoneblocker) {
			StaticVariables.eatingdoneblocker = false;
		}
		if (StaticVariables.waterdoneblocker) {
			StaticVariables.waterdoneblocker = false;
		}
		blocker = true;
		game_time = 40;
		// Random.Range with int arguments excludes the upper bound, so roll is 0 to 3. A roll of 2
		// is turned into 1, giving value 0, 1, 1 or 3: water, lion chase twice as likely, or
		// grass. Values 2 and 4 never come from here.
		int roll = Random.Range (0, 4);
		if (roll == 2) {
			roll = roll - 1;
			value = roll;
		} else {
			value = roll;
		}
		check = true;
		Debug.Log (roll);
	}
	//For pause button
	public void pausebtn()
	{
		pauseobj.SetActive (true);
		// A timeScale of 0 stops game_time and every WaitForSeconds in running coroutines until
		// resume sets it back to 1.
		Time.timeScale = 0;

	}
	//for resume button
	public void resume()
	{
		SelteMex.MelrovikAds.getInterestitial ("MainMenu", "pictureZone");
		Time.timeScale = 1;
		pauseobj.SetActive (false);
		canvs.SetActive (true);

	}
	public void mainmenu()
	{
		SelteMex.MelrovikAds.getInterestitial ("MainMenu", "pictureZone");
		// Loads by name, so a scene called TigerSelection must be in the build.
		UnityEngine.Application.LoadLevel("TigerSelection");
	}
	//for restart button
	public void restart()
	{
		// StaticVariables.quest is static and survives the scene reload, so it is cleared first.
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
		StaticVariables.quest [4] = 0;
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
		SelteMex.MelrovikAds.getInterestitial ("MainMenu", "pictureZone");
	}
	/// <summary>
	/// Turns the current marker into its accept flag (slot 0 = 1 gives okwater, slot 1 = 2 okrun,
	/// slot 2 = 3 okrace, slot 3 = 4 okgrass); Update acts on these from the next frame.
	/// </summary>
	public void OkCheck (){
		blocker = false;
		ok.SetActive (false);
		cancel.SetActive (false);
		if (StaticVariables.quest [0] == 1) {
			okwater = true;
		}
		if (StaticVariables.quest [1] == 2) {
			okrun = true;
		}
		if (StaticVariables.quest [2] == 3) {
			okrace = true;
		}
		if (StaticVariables.quest [3] == 4) {
			okgrass = true;
		}
		if (StaticVariables.quest [4] == 1) {
		}
	}
	public void CancelCheck (){
		blocker = false;
		ok.SetActive (false);
		cancel.SetActive (false);
		// Puts Source back at a fixed start pose so a later chase begins there, then starts a
		// break as if the timer had run out.
		Source.transform.position= new Vector3 (541.8600f, 89.52454f, -702.8800f);
		Source.transform.rotation = Quaternion.Euler(0.0f, 289.9851f, 0.0f);
		for (int i = 0; i < allthings.GetLength (0); i++) {
			if (allthings [i].activeSelf) {
				allthings [i].SetActive (false);
			}
		}

		timeForbreak ();
	}
	/// <summary>
	/// Does the same clearing as timeForbreak but leaves game_time at 0; called every frame in
	/// levelfree, it keeps value at -1 so no quest branch runs there.
	/// </summary>
	public void freemode(){
		blocker = false;
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
		StaticVariables.quest [4] = 0;
		ok.SetActive (false);
		cancel.SetActive (false);
		game_time = 0;
		breaktime = false;
		breakimage.SetActive (false);
		if (okwater) {
			okwater = false;

		}
		if (timerrevert) {
			timerrevert = false;
		}
		if (okgrass) {
			okgrass = false;
		}
		if (StaticVariables.eatingdoneblocker) {
			StaticVariables.eatingdoneblocker = false;
		}
		if (StaticVariables.waterdoneblocker) {
			StaticVariables.waterdoneblocker = false;
		}
		for (int i = 0; i < allthings.GetLength (0); i++) {
			if (allthings [i].activeSelf) {
				allthings [i].SetActive (false);
			}
		}
		breakimage.SetActive (true);
		value = -1;

	}
}
