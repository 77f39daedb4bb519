/*
 * Drives the player animal: it reads touch swipes and keys, moves it along a lane in the
 * endless-run mode, and drains or refills an energy slider while running or resting. Trigger
 * colliders tagged water, grass, coin, Hurdle, raceend and others start eating and drinking
 * timers, quest steps, the run mode or the death sequence. Results are reported to the gameLogic
 * component on the object named "code". Start must run first, because it caches the audio script,
 * motor and controller that the jump and trigger handlers use. Flags such as infiniterunstart,
 * walkjump and isrunning link the input, trigger and coroutine paths, and internalscript also sets
 * infiniterunstart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class horsemain : MonoBehaviour {
	/// <summary>
	/// Animation state of the "Run" clip, fetched in Start with its speed set to 1.
	/// </summary>
	private AnimationState horsegollap;
    public Vector3 jump = new Vector3(0,300,0);
	/// <summary>
	/// True while run mode is active: Update then holds the height, steers by tilt and moves
	/// forward. It is set by infiniterun and cleared by hurdles, raceend, resumeSim and
	/// simulationOn.
	/// </summary>
	public bool infiniterunstart=false;
	public bool isrunning=false;
	public bool isJump=false;
	/// <summary>
	/// Touch recorded at TouchPhase.Began and used as the origin for swipe distance; it is reset to
	/// a default Touch when the touch ends.
	/// </summary>
	Touch initialtouch=new Touch();
	public GameObject joystick;
	public GameObject DrinkSlider;
	public GameObject dummylion;
	private float distance=0.0f;
	/// <summary>
	/// Set once a swipe is recognised, so one drag triggers at most one action until the finger
	/// lifts.
	/// </summary>
	private bool hasswiped;
	public Vector3 User=Vector3.forward;
	public Slider slider;
	public Slider slider2;
	public Slider eatSlider;
	public Slider drinkSilder;
	public float free_game_time = 100;
	public int questvalue=0;
	private CharacterController controller;
	public GameObject info;
	public GameObject eatbtn;
	public GameObject canv;
	public GameObject raceblocker;
	public GameObject raceCamera;
	public GameObject opplayer;
	public GameObject opplayerforcollide;
	public GameObject loading;
	public GameObject failed;
	public GameObject speedbtn;
	public GameObject pauseobj;
	public GameObject questcompleted;
	private CharacterMotorC cmotor;
	private GameObject coincheck;
	/// <summary>
	/// True from the start of a jump until shortly before its clip ends; it blocks new jumps from
	/// both swipe and Space.
	/// </summary>
	public bool walkjump=false;
	public bool distaceblocker=false;
	/// <summary>
	/// Set while inside a water or grass trigger and cleared on exit; Update uses them to choose
	/// which need slider to fill.
	/// </summary>
	public bool forwater=false;
	public bool forgrass=false;
	/// <summary>
	/// Forward speed in units per second during run mode; being static, all instances share it.
	/// </summary>
	public static int move=18;
	public int level=0;
	public int val=0;
	public int blackwolf;
	public int whitewolf;
	public int brownwolf;
	private AudioScript mAudioScript;
	public GameObject SmallWolf;
	void Start () {
		SmallWolf.SetActive (false);
		questcompleted.SetActive (false);
		// Restores normal time, since pausebtn sets Time.timeScale to 0 and that value persists
		// across scene loads.
		Time.timeScale = 1f;
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
		// PlayerPrefs.GetInt returns 0 for keys never saved.
		level = PlayerPrefs.GetInt("health_level");
		info.SetActive (false);
		eatbtn.SetActive (false);
		DrinkSlider.SetActive (false);
		val = PlayerPrefs.GetInt ("unlock_level_race");
		blackwolf = PlayerPrefs.GetInt ("blackwolfSex");
		whitewolf = PlayerPrefs.GetInt ("whitewolfSex");
		brownwolf = PlayerPrefs.GetInt ("brownwolfSex");
		// The levelfree scene always uses animal 1, overriding any earlier selection.
		if (SceneManager.GetActiveScene().name == "levelfree") {
		
			StaticVariables.TigerID = 1;

		} 


		// Each TigerID from 1 to 3 puts its own texture on the main mesh. The small wolf is shown
		// with the same texture only when the matching saved flag is 1: blackwolf for 1, brownwolf
		// for 2, whitewolf for 3. Any other ID leaves both untouched.
		if(StaticVariables.TigerID ==1)
		{
			GameObject.Find ("WolfLP/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_04", typeof(Texture)) as Texture;
			if (blackwolf == 1) {
				SmallWolf.SetActive (true);
				GameObject.Find ("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_04", typeof(Texture)) as Texture;
			} 
		}

		if(StaticVariables.TigerID ==2)
		{
			GameObject.Find ("WolfLP/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_01", typeof(Texture)) as Texture;
			if (brownwolf == 1) {
				SmallWolf.SetActive (true);
				GameObject.Find ("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_01", typeof(Texture)) as Texture;
			} 
		}

		if (StaticVariables.TigerID == 3) {
			GameObject.Find ("WolfLP/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_02", typeof(Texture)) as Texture;
			if (whitewolf == 1) {
				SmallWolf.SetActive (true);
				GameObject.Find ("small/Wolf_mshLP").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("wolfTex_02", typeof(Texture)) as Texture;
			} 
		}

		// Only touch-down acts; the touch-up handler is empty.
		eatbtn.GetComponent<DialogButton>().TouchDown_Click_Event += EatButtonClickListener;
		eatbtn.GetComponent<DialogButton>().TouchUp_Click_Event += EatButtonClickUpListener;
		if (canv.activeSelf) {
			eatSlider = GameObject.Find ("food").GetComponent<Slider> ();
			drinkSilder = GameObject.Find ("water").GetComponent<Slider> ();
			slider = GameObject.Find ("Energy").GetComponent<Slider> ();
		}
		cmotor = GetComponent<CharacterMotorC> ();
		controller = this.transform.GetComponent<CharacterController>();
		// Indexing the Animation by name gets that clip's state; a speed of 1 plays it at normal
		// rate.
		horsegollap = GetComponent<Animation>()["Run"];
		horsegollap.speed=1.0f;
	}

	/// <summary>
	/// Plays Eating on press; the coroutine switches to Idled once the clip's length has passed.
	/// </summary>
	public void EatButtonClickListener(GameObject Sender)
	{
		gameObject.GetComponent<Animation> ().Play ("Eating");
		StartCoroutine(OnEatAnimEnd_coRoutine());
	}

	public void EatButtonClickUpListener(GameObject Sender)
	{

	}

	IEnumerator OnEatAnimEnd_coRoutine()
	{
		yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Eating"].length);
		gameObject.GetComponent<Animation> ().Play ("Idled");
	}

	// Update is called once per frame
	void Update () {
		// Each touch is compared with where it began. Once the straight-line distance exceeds 100
		// pixels, the larger axis decides the direction. Example: a drag from (200,100) to
		// (210,300) gives deltax -10, deltay -200 and a distance of about 200. That is not
		// sideways and deltay <= 0, so it counts as an upward swipe.
		foreach(Touch t in Input.touches)
		{
			if(t.phase == TouchPhase.Began)	
			{

				initialtouch = t;
			}
			else if(t.phase == TouchPhase.Moved && !hasswiped)
			{

				float deltax = initialtouch.position.x - t.position.x;
				float deltay = initialtouch.position.y - t.position.y;
				distance =(float) System.Math.Sqrt(deltax * deltax + deltay * deltay);
				bool swipedSideways=Mathf.Abs(deltax)>Mathf.Abs(deltay);

				if(distance > 100)
				{

					if(swipedSideways && deltax>0 ) 
					{
					}
					else if(swipedSideways  && deltax <= 0)
					{
					}
					else if(!swipedSideways  && deltay >0 )
					{
					}
					else if(!swipedSideways  && deltay <=0 )
					{
						// Of the four directions, only the upward swipe acts, and only in run mode
						// with no jump in progress.
						if (infiniterunstart && !walkjump) 
						{
							JumpButtonClickListener();
						}
							

					}

					// Set for every direction, so sideways and downward swipes also use up the
					// drag.
					hasswiped = true;
				}
			}
			else if(t.phase == TouchPhase.Ended)
			{

				initialtouch = new Touch();
				hasswiped= false;
			}
		}
		// In levelfree, a countdown starting at 100 seconds requests an interstitial ad at zero
		// and then restarts at 80. The first ad therefore comes after 100 s and later ones every
		// 80 s.
		if (SceneManager.GetActiveScene().name == "levelfree") {
			
			free_game_time -= Time.deltaTime;

			if (free_game_time <= 0) {

				SelteMex.MelrovikAds.getInterestitial("MainMenu", "pictureZone");
				free_game_time = 80;
			}
		}

		// While walking with the joystick and not running, the height is held at 89.43.
		if (!infiniterunstart && joystick.activeSelf && !isrunning) {

			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, 89.43f, gameObject.transform.position.z);
		}


		// The sliders are looked up again each frame the canvas shows. While the panel is open and
		// its slider has reached 1, the water or food slider is filled, depending on which trigger
		// the animal is inside.
		if (canv.activeSelf) {
			eatSlider = GameObject.Find ("food").GetComponent<Slider> ();
			drinkSilder = GameObject.Find ("waterSlider").GetComponent<Slider> ();
			slider = GameObject.Find ("Energy").GetComponent<Slider> ();
			if (DrinkSlider.activeSelf) {
				slider2 = GameObject.Find ("eatSlider").GetComponent<Slider> ();
				if (slider2.value >= 1) {
					if (forwater) {
						drinkSilder.value = 1;
					}
				}
				if (slider2.value >= 1) {
					if (forgrass) {
						eatSlider.value = 1;
					}
				}
			}


		}
		// Run mode sets y to 50.1, applies device tilt as sideways local movement, then sets y to
		// 49.9. It clamps x to the range 923.0–947.3 and finally moves forward along User at move
		// units per second.
		if (infiniterunstart) {
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, 50.1f, gameObject.transform.position.z);
			transform.Translate (Input.acceleration.x, 0, 0);
			gameObject.transform.position = new Vector3 (transform.position.x, 49.9f, transform.position.z);
			if (transform.position.x >= 947.3f) {
				gameObject.transform.position = new Vector3 (947.3f, transform.position.y, transform.position.z);
			}
			if (transform.position.x <= 923.0f) {
				gameObject.transform.position = new Vector3 (923.0f, transform.position.y, transform.position.z);
			}
			transform.Translate (User * move * Time.deltaTime);
		}

		// Arrow keys nudge the animal one unit per second in world space, and only in run mode.
		if (infiniterunstart && Input.GetKey (KeyCode.LeftArrow)) {
			transform.position += Vector3.left * Time.deltaTime;
		}
		if (infiniterunstart && Input.GetKey (KeyCode.RightArrow)) {
			transform.position += Vector3.right * Time.deltaTime;
		}
		if (Input.GetKeyDown (KeyCode.Z)) {
			isrunning = true;
		}

		if (Input.GetKeyUp (KeyCode.Z)) {
			isrunning = false;
		}

		// GetKey is true every frame Space is held, but walkjump blocks repeats until the jump
		// coroutine clears it.
		if (Input.GetKey(KeyCode.Space) && !walkjump ) 
		{
			JumpButtonClickListener();

		}

		// Only jumpupMy clears isJump again.
		if (Input.GetKey (KeyCode.A)) {
			isJump = true;
		}

		// Energy drops by a fixed amount each frame while running: 0.0003, 0.0002 or 0.0001 for
		// TigerID 1, 2 or 3. From a value of 1, ID 1 empties after about 3334 frames and ID 3
		// after about 10000.
		if (isrunning) {

			slider = GameObject.Find ("Energy").GetComponent<Slider> ();
			slider.interactable = false;
			if (StaticVariables.TigerID == 1) {
				slider.value -= 0.0003f;
			}
			if (StaticVariables.TigerID == 2) {
				slider.value -= 0.0002f;
			}
			if (StaticVariables.TigerID == 3) {
				slider.value -= 0.0001f;
			}
		}

		// Resting refills ten times faster than running drains for the same ID.
		if (!isrunning && canv.activeSelf) {
			slider = GameObject.Find ("Energy").GetComponent<Slider> ();
			slider.interactable = false;
			if (StaticVariables.TigerID == 1) {
				slider.value += 0.003f;
			}
			if (StaticVariables.TigerID == 2) {
				slider.value += 0.002f;
			}
			if (StaticVariables.TigerID == 3) {
				slider.value += 0.001f;
			}
		}

		// Empty energy forces running off, so the refill branch takes over on the next frame.
		if (canv.activeSelf && slider.value <= 0) {
			isrunning = false;
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			simulationOn ();
		}
	}


	/// <summary>
	/// Each tag check is independent, so one collider can fire several branches. A water trigger
	/// during its quest runs both drinkwater and simpleDrink, each starting its own 7-second
	/// coroutine.
	/// </summary>
	public void OnTriggerEnter (Collider other) {

		// Finishing this race raises RaceID, idles the animal, and asks gameLogic to run
		// loadingResume2 through SendMessage. It also adds one to the saved health_level.
		if (other.gameObject.tag == "raceend2") {
			StaticVariables.RaceID++;
			StaticVariables.ourracedone=true;
			GetComponent<Animation>().Stop();
			GetComponent<Animation>().Play("Idled");
			GameObject.Find("code").GetComponent<gameLogic>().SendMessage("loadingResume2");
			StaticVariables.stopwalking=false;
			int tempHight=PlayerPrefs.GetInt("health_level");
			PlayerPrefs.SetInt("health_level",tempHight+1);
		
		}

		// The coin is remembered for coinhide, sound 11 plays, and health_level goes up by one.
		if (other.gameObject.tag == "coincollection") {
			coincheck = other.gameObject;
			mAudioScript.playMusic(11);
			int tempHight=PlayerPrefs.GetInt("health_level");
			PlayerPrefs.SetInt("health_level",tempHight+1);
			StartCoroutine (coinhide ());
		}

		// The quest water branch needs quest[0] equal to 1 and gameLogic's okwater, which
		// drinkingBlock clears on success.
		if (other.gameObject.tag == "water" && StaticVariables.quest [0] == 1 && GameObject.Find ("code").GetComponent<gameLogic> ().okwater) {
			drinkwater ();

		}



		if (other.tag == "water") { 
			
			forwater = true;
			simpleDrink ();
		}
		if (other.tag == "grass") {
			forgrass = true;
			simpleEating ();
		}


		//quest 1
		if (other.gameObject.tag == "coin" && StaticVariables.quest [1] == 2) {
			// Starts run mode, provided quest[1] equals 2.
			infiniterun();
		}
		//quest 2
		if (other.gameObject.tag == "Finish" && StaticVariables.quest [2] == 3) {
			simulationOn();
		}


		// The quest grass branch needs quest[3] equal to 4 and okgrass, which eatingBlock clears
		// on success.
		if (other.gameObject.tag == "grass" && StaticVariables.quest [3] == 4 && GameObject.Find ("code").GetComponent<gameLogic> ().okgrass) {
			eatgrass();
		}

		// A hurdle ends run mode, plays Death on the animal and Idle on dummylion, then fallforeat
		// shows the failure panel.
		if (other.gameObject.tag == "Hurdle" && infiniterunstart) {
			infiniterunstart = false;
			gameObject.GetComponent<Animation> ().Stop ();
			gameObject.GetComponent<Animation> ().Play ("Death");
			dummylion.GetComponent<Animation> ().Play ("Idle");
			StartCoroutine (fallforeat ());
		}

		// Hides dummylion and hands control back to gameLogic.
		if (other.gameObject.tag == "raceend") {
			dummylion.SetActive (false);

			resumeSim ();
		}

		if (other.gameObject.tag == "justForRace") {
			raceblocker.SetActive (true);
			raceCamera.SetActive (true);
		}
	}



	/// <summary>
	/// Waits for the Death clip, lays the animal on its side by rotating it 90° about z, then shows
	/// the failure panel.
	/// </summary>
	IEnumerator fallforeat()
	{
		yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Death"].length);
		gameObject.transform.rotation=Quaternion.Euler(0,0,90);
		failed.SetActive(true);
	}
	public void beforeRaceCam()
	{
		raceCamera.SetActive (true);
		raceCamera.SetActive (true);

	}

	IEnumerator coinhide()
	{
		// Kept for this coroutine, since the next coin collected overwrites coincheck.
		GameObject coin = coincheck;
		// The coin reappears after 2 s, so it can be collected again.
		coin.SetActive (false);
		yield return new WaitForSeconds (2.0f);
		coin.SetActive (true);
	}

	/// <summary>
	/// Ends run mode, idles the animal, and asks gameLogic to run loadingResume.
	/// </summary>
	void resumeSim()
	{
		infiniterunstart = false;
		GetComponent<Animation> ().Stop ();
		GetComponent<Animation> ().Play ("Idled");
		GameObject.Find("code").GetComponent<gameLogic>().SendMessage("loadingResume");
	}

	IEnumerator resumeSimBlock()
	{
		GameObject.Find("code").GetComponent<gameLogic>().loadingResume();
		yield return null;
	}
	/// <summary>
	/// Opens the panel for the grass quest and locks its slider against direct input; eatingBlock
	/// judges the result 7 s later.
	/// </summary>
	void eatgrass()
	{
		DrinkSlider.SetActive (true);
		slider2 = GameObject.Find ("eatSlider").GetComponent<Slider> ();
		slider2.interactable = false;
		eatbtn.SetActive (true);
		StartCoroutine (eatingBlock ());
	}

	IEnumerator eatingBlock()
	{
		// If eatingdone was set during the wait, gameLogic records the result and okgrass is
		// cleared so this branch cannot reopen, and the banner shows. Otherwise, while okgrass
		// still holds, gameLogic lowers a value. Either way, eatingdone is reset.
		yield return new WaitForSeconds(7.0f);
		eatbtn.SetActive (false);
		DrinkSlider.SetActive (false);
		if (StaticVariables.eatingdone) {
			GameObject.Find ("code").GetComponent<gameLogic> ().SendMessage ("setValueseating");
			GameObject.Find ("code").GetComponent<gameLogic>().okgrass=false;

			questcompleted.SetActive (true);
			StartCoroutine (questimager ());

		}
		else if(!StaticVariables.eatingdone && GameObject.Find ("code").GetComponent<gameLogic> ().okgrass){
			GameObject.Find ("code").GetComponent<gameLogic> ().SendMessage ("decreaseValue");
		}

		StaticVariables.eatingdone = false;
	}

	/// <summary>
	/// Same panel as eatgrass, but drinkingBlock checks waterdone and okwater.
	/// </summary>
	void drinkwater()
	{
		DrinkSlider.SetActive (true);
		slider2 = GameObject.Find ("eatSlider").GetComponent<Slider> ();
		slider2.interactable = false;
		eatbtn.SetActive (true);
		StartCoroutine (drinkingBlock ());
	}

	/// <summary>
	/// Plain, non-quest drinking: after 7 s the water slider is filled if the panel slider reached
	/// 1.
	/// </summary>
	void simpleDrink()
	{
		DrinkSlider.SetActive (true);
		slider2 = GameObject.Find ("eatSlider").GetComponent<Slider> ();
		slider2.interactable = false;
		eatbtn.SetActive (true);
		StartCoroutine (simpledrinkingBlock ());
	}

	void simpleEating()
	{
		DrinkSlider.SetActive (true);
		slider2 = GameObject.Find ("eatSlider").GetComponent<Slider> ();
		slider2.interactable = false;
		eatbtn.SetActive (true);
		StartCoroutine (simpleeatingBlock ());
	}

	/// <summary>
	/// Only the panel slider's value at the 7-second mark counts; intermediate values are ignored.
	/// </summary>
	IEnumerator simpleeatingBlock()
	{
		yield return new WaitForSeconds(7.0f);
		eatbtn.SetActive (false);
		DrinkSlider.SetActive (false);
		if (slider2.value >= 1) {
			eatSlider.value=1;

		}

	}
	/// <summary>
	/// Hides the joystick, stops running and plays Run; Update then does the movement while
	/// infiniterunstart holds.
	/// </summary>
	public void infiniterun()
	{


		joystick.SetActive (false);
		isrunning = false;
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().Play("Run");
		infiniterunstart = true;

	}

	/// <summary>
	/// Returns to joystick control and clears both running and run mode.
	/// </summary>
	public void simulationOn()
	{
		joystick.SetActive (true);
		speedbtn.SetActive (true);
		isrunning = false;
		infiniterunstart = false;
	}
		

	IEnumerator simpledrinkingBlock()
	{
		yield return new WaitForSeconds(7.0f);
		eatbtn.SetActive (false);
		DrinkSlider.SetActive (false);
		if (slider2.value >= 1) {
			drinkSilder.value=1;
		}

	}


	/// <summary>
	/// Mirrors eatingBlock for water, using waterdone, setValues and okwater.
	/// </summary>
	IEnumerator drinkingBlock()
	{
		yield return new WaitForSeconds(7.0f);
		eatbtn.SetActive (false);
		DrinkSlider.SetActive (false);
		if (StaticVariables.waterdone) {
			GameObject.Find ("code").GetComponent<gameLogic> ().SendMessage ("setValues");
			GameObject.Find ("code").GetComponent<gameLogic>().okwater=false;

			questcompleted.SetActive (true);
			StartCoroutine (questimager ());

		}
		else if(!StaticVariables.waterdone && GameObject.Find("code").GetComponent<gameLogic> ().okwater){
			GameObject.Find ("code").GetComponent<gameLogic> ().SendMessage ("decreaseValue");
		}

		StaticVariables.waterdone = false;

	}

	/// <summary>
	/// Starts a jump. walkjump and the shared static flag block further jumps, and Jump Low plays
	/// with sound 4. The box collider and controller centres are raised to y 2.46 and 2.0, and the
	/// motor is disabled until the coroutine restores it.
	/// </summary>
	public void JumpButtonClickListener()
	{
		print ("jump clicked");
		walkjump = true;
		StaticVariables.isHorseAnimatingJumporRearUp=true;
		gameObject.GetComponent<Animation> ().Stop ();
		gameObject.GetComponent<Animation> ().Play ("Jump Low");
		mAudioScript.playMusic(4);
		gameObject.GetComponent<BoxCollider> ().center = new Vector3 (-0.0678402f, 2.46f, 1.203377f);
		controller.center = new Vector3 (0, 2.0f, 0);
		StartCoroutine (OnJumpAnimEnd_coRoutine ());
		cmotor.enabled = false;


	}


	/// <summary>
	/// Hides the quest banner after 2 s, then requests an interstitial ad.
	/// </summary>
	IEnumerator questimager()
	{
		yield return new WaitForSeconds (2.0f);
		questcompleted.SetActive (false);
		SelteMex.MelrovikAds.getInterestitial("MainMenu", "pictureZone");


	}


	/// <summary>
	/// Ends the jump half a second before Jump Low finishes. It restores the walking centres (1.07
	/// and 0.84), re-enables the motor and blends back toward Run.
	/// </summary>
	IEnumerator OnJumpAnimEnd_coRoutine()
	{
		yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Jump Low"].length-0.5f);
		walkjump = false;
		StaticVariables.isHorseAnimatingJumporRearUp=false;
		cmotor.enabled = true;
		controller.center = new Vector3 (0, 0.84f, 0);
		gameObject.GetComponent<BoxCollider> ().center = new Vector3 (-0.0678402f, 1.069987f, 1.203377f);
		GetComponent<Animation> ().Blend ("Run");

	
	}

	/// <summary>
	/// These set and clear isrunning, which switches Update between draining and refilling energy.
	/// </summary>
	public void running(){
		isrunning = true;
	}
	public void runningup(){
		isrunning = false;
	}
	/// <summary>
	/// Sets both flags; jumpupMy clears only isJump, not the static flag.
	/// </summary>
	public void jumpup(){
		StaticVariables.isHorseAnimatingJumporRearUp=true;
		isJump = true;
	}
	public void jumpupMy(){
		isJump = false;
	}

	/// <summary>
	/// Sets ourracedone again on every physics step while inside the finish trigger.
	/// </summary>
	public void OnTriggerStay (Collider other) {
		if (other.gameObject.tag == "raceend2") {
			StaticVariables.ourracedone=true;
		}
	}

	/// <summary>
	/// A time scale of 0 freezes deltaTime movement and WaitForSeconds timers. Update still runs,
	/// and the per-frame energy changes are not scaled by time.
	/// </summary>
	public void pausebtn()
	{
		Time.timeScale = 0f;
		pauseobj.SetActive (true);

	}

	/// <summary>
	/// Clears quest entries 0 to 4 before reloading the current scene.
	/// </summary>
	public void restart()
	{
		StaticVariables.quest [2] = 0;
		StaticVariables.quest [1] = 0;
		StaticVariables.quest [0] = 0;
		StaticVariables.quest [3] = 0;
		StaticVariables.quest [4] = 0;
		Application.LoadLevel (Application.loadedLevel);
		SelteMex.MelrovikAds.getInterestitial("MainMenu", "pictureZone");
	}

	public void mainmenu()
	{
		Application.LoadLevel ("TigerSelection");
		SelteMex.MelrovikAds.getInterestitial("MainMenu", "pictureZone");
	}

	/// <summary>
	/// Leaving water or grass closes the panel and clears both flags. A pending 7-second coroutine
	/// still runs and reads slider2.
	/// </summary>
	public void OnTriggerExit(Collider other)
	{
		
		if (other.tag=="water"||other.tag=="grass") {
			eatbtn.SetActive (false);
			DrinkSlider.SetActive (false);
			forwater = false;
			forgrass = false;
		}
	}
}
