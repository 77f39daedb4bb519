/*
 * Drives a menu scene where the player steps the camera across three animals, unlocks the second
 * and third with coins kept in PlayerPrefs under health_level, and starts a level. Start
 * configures MelrovikAds once, hides the selection UI, seeds the coin balance and wires each
 * DialogButton: touch-down plays a click sound and touch-up does the action. The choice lives in
 * StaticVariables.TigerID, where 0 is the main menu and 1 to 3 an animal. The arrow handlers cycle
 * it, and Update reads it every frame to glide the camera, toggle the unlock button and refresh
 * the coin text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using SelteMex;

public class SelectionClickListeners : PELDERIXNetworkHandlerDelegate
{
	public GameObject MainMenu;
	public GameObject Select;
	public GameObject ArrowForward;
	public GameObject ArrowBackward;
	public GameObject selectbar;
	public GameObject nextForhelp;
	/// <summary>
	/// Found on the HudCamera object in Start and used by every touch-down handler for the click
	/// sound.
	/// </summary>
	AudioListenerScript mAudioScript;
	
	public	bool isNextbuttonPressed;
	public bool isBackbuttonPressed;
	/// <summary>
	/// The forward arrow sets this to 1 and the backward arrow to 0; showhelpbtn loads level2 for 1
	/// and level1 for 0, so it loads level1 until an arrow is pressed.
	/// </summary>
	public int chose;
	public string level1="Lion";
	public string level2="tiger";
	/// <summary>
	/// Update overwrites whitehorse and blackhorse from PlayerPrefs every frame, so these initial
	/// values last only until the first Update; whitehorse 2 means animal 2 is unlocked and
	/// blackhorse 3 means animal 3 is.
	/// </summary>
	public int blackhorse=1;
	public int brownhorse;
	public int whitehorse;
	public Text totalcoin;

	public GameObject help;
	public GameObject tiger;
	public GameObject unlockbtn;
	public GameObject nomoney;
	public GameObject mainmenucancs;
	public GameObject coins;
	/// <summary>
	/// Cached coin balance read from health_level in Update and spent by unlockfun.
	/// </summary>
	int level;
	int lv;
	/// <summary>
	/// Tutorial panels shown one at a time; helptautorial reaches indices 0 to 4, so at least five
	/// entries are needed.
	/// </summary>
	public  GameObject[] helpthings;
	int count;
	/// <summary>
	/// Copy of the helpdone flag taken in Start; 0 makes animal 1 open the tutorial instead of
	/// loading the level.
	/// </summary>
	int ifhelp;

	void Start ()
	{
		// MelrovikAds is configured only while it reports itself uninitialized. The NetworkHandler
		// gets this object as its delegate, and the NetworkCallSuccess and NetworkCallFailure
		// overrides below pass the result on to MelrovikAds.init.
		if(!MelrovikAds.melrovikAdsSdk_initialized)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			NetworkHandler networkHandler=new NetworkHandler(this);
			MelrovikAds.setConfig(false,"com.examplestudio.wildlifewolfsimulator","Wild Life Wolf Simulator","2",networkHandler);
		}

		// When the Ads pref is 1, a video ad is tried first and an interstitial request is the
		// fallback.
		if (PlayerPrefs.GetInt ("Ads") == 1)
		{
			print ("MainMenu AD");
			if (MelrovikAds.isUnityAdAvailable ())
			{
				MelrovikAds.showVideoAd ();
				print ("unity AD");
			}
			
			 else 
			{
				MelrovikAds.getInterestitial("MainMenu", "pictureZone");
				print ("HZ MainMenu");
			}
		}
		// An interstitial is requested on every entry, whatever the Ads pref holds.
		MelrovikAds.getInterestitial("MainMenu", "pictureZone");


		nextForhelp.SetActive(false);
		ifhelp=PlayerPrefs.GetInt("helpdone");
		// All tutorial panels and all selection UI start hidden; play reveals the selection UI.
		for (int i = 0; i < helpthings.GetLength (0); i++)
		{
			helpthings [i].SetActive (false);
		}   
		MainMenu.SetActive (false);
		Select.SetActive (false);
		ArrowForward.SetActive (false);
		ArrowBackward.SetActive (false);
		Select.SetActive (false);
		selectbar.SetActive (false);
		unlockbtn.SetActive (false);
		nomoney.SetActive (false);
		coins.SetActive (false);
	
		// TigerID 0 is the main-menu state, so Update glides the camera to the menu spot while it
		// holds.
		StaticVariables.TigerID = 0;


		PlayerPrefs.SetInt("horse1",1);
		// Seeds the balance: GetInt returns 0 for a missing key, and any value of 10 or below
		// becomes 10. For example, a fresh install shows 10 coins, while a stored 240 stays 240.
		lv =PlayerPrefs.GetInt("health_level");

		if(lv<=10)
		{
			PlayerPrefs.SetInt("health_level",10);

		}else
		{
			PlayerPrefs.SetInt("health_level",lv);
		}

		// Needs an active object named HudCamera that carries AudioListenerScript.
		mAudioScript = GameObject.Find ("HudCamera").GetComponent <AudioListenerScript> ();

		// Touch-down handlers only play the click sound; the matching touch-up handlers do the
		// work.
		MainMenu.GetComponent <DialogButton> ().TouchDown_Click_Event += MainMenuClickListener;
		MainMenu.GetComponent <DialogButton> ().TouchUp_Click_Event += MainMenuUpClickListener;

		Select.GetComponent <DialogButton> ().TouchDown_Click_Event += SelectClickListener;
		Select.GetComponent <DialogButton> ().TouchUp_Click_Event += SelectUpClickListener;

		ArrowForward.GetComponent <DialogButton> ().TouchDown_Click_Event += ArrowForwardClickListener;
		ArrowForward.GetComponent <DialogButton> ().TouchUp_Click_Event += ArrowForwardUpClickListener;

		ArrowBackward.GetComponent <DialogButton> ().TouchDown_Click_Event += ArrowBackwardClickListener;
		ArrowBackward.GetComponent <DialogButton> ().TouchUp_Click_Event += ArrowBackwardUpClickListener;
		mAudioScript.playMusic (-1);
	}

	void MainMenuClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}

	/// <summary>
	/// Returns to the main menu: TigerID 0 makes Update glide the camera back, and the selection UI
	/// is swapped for the main-menu canvas.
	/// </summary>
	void MainMenuUpClickListener (GameObject sender)
	{
		unlockbtn.SetActive (false);
		StaticVariables.TigerID = 0;
		// One Lerp by Time.deltaTime covers only a small share of the gap. At 60 fps about 1.7% of
		// the remaining distance is closed, and Update keeps lerping toward the same point while
		// TigerID is 0.
		GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(127.3f, 2.6f, 523f),Time.deltaTime );
		MainMenu.SetActive (false);
		Select.SetActive (false);
		ArrowForward.SetActive (false);
		ArrowBackward.SetActive (false);
		Select.SetActive (false);
		selectbar.SetActive (false);
		coins.SetActive (false);
		mainmenucancs.SetActive (true);
	}

	void SelectClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Acts on the shown animal. Animal 1 opens the tutorial until it has been finished and then
	/// loads level1; animals 2 and 3 load level1 only once their unlock flags are set. Only one
	/// branch can run because TigerID holds a single value.
	/// </summary>
	void SelectUpClickListener (GameObject sender)
	{

		level = PlayerPrefs.GetInt ("health_level");
			if (StaticVariables.TigerID == 1) 
			{
				if (ifhelp == 0) 
				{
					//tutorial help
					helpthings [count].SetActive (true);
					// From here helptautorial steps through the remaining panels.
					nextForhelp.SetActive (true);
				} else 
				{
					Application.LoadLevel ("level1");
					MelrovikAds.getInterestitial("MainMenu", "pictureZone");
				}
			}
			// A locked animal 2 or 3 shows help.
			if (StaticVariables.TigerID == 2 && whitehorse == 2)
			{
				Application.LoadLevel ("level1");
				MelrovikAds.getInterestitial("MainMenu", "pictureZone");
				

			} else if (StaticVariables.TigerID == 2)
 			{
				help.SetActive (true);
			}


			//blacklevel
			if (StaticVariables.TigerID == 3 && blackhorse == 3) 
			{
				Application.LoadLevel ("level1");
				MelrovikAds.getInterestitial("MainMenu", "pictureZone");
			}
			else if (StaticVariables.TigerID == 3)
			{
				help.SetActive (true);
			}
	}

	public void showhelpbtn()
	{
		if ( chose == 1) 
		{
			Application.LoadLevel (""+level2);
		}
		if (chose == 0) 
		{
			Application.LoadLevel (""+level1);
		}

	}
	void ArrowForwardClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Steps to the next animal and wraps 3 to 1. From the menu state 0 it lands on 1. It also
	/// hides the no-money notice.
	/// </summary>
	void ArrowForwardUpClickListener (GameObject sender)
	{
		chose = 1;
        nomoney.SetActive(false);
		StaticVariables.TigerID++;
		if (StaticVariables.TigerID > 3)
		{
			StaticVariables.TigerID = 1;
		}
	}

	void ArrowBackwardClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}

	/// <summary>
	/// Steps back and wraps 1 to 3. From the menu state 0 it lands on 3, since -1 is below 1.
	/// </summary>
	void ArrowBackwardUpClickListener (GameObject sender)
	{
        chose = 0;
        nomoney.SetActive(false);

        StaticVariables.TigerID--;
				if (StaticVariables.TigerID < 1) 
				{
					StaticVariables.TigerID = 3;
				}

	}
	/// <summary>
	/// Syncs the scene every frame: reads the unlock flags, shows the unlock button only for a
	/// locked animal 2 or 3, refreshes the coin text and glides the camera toward the spot for
	/// TigerID.
	/// </summary>
	void Update ()
	{

		// In Unity the Android back button arrives as Escape, so going back requests an exit ad.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			MelrovikAds.getExitAd("MainMenu");
		}

		// Read afresh each frame, so an unlock made by unlockfun shows at once.
		whitehorse=PlayerPrefs.GetInt("whitehorseselection");
		blackhorse=PlayerPrefs.GetInt("blackhorseselection");

		// With TigerID 0 none of these branches runs and the unlock button keeps its state, so
		// MainMenuUpClickListener hides it itself.
		if (StaticVariables.TigerID == 1)
		{
			unlockbtn.SetActive (false);
		}
		if (StaticVariables.TigerID == 2 && whitehorse == 2) 
		{
			unlockbtn.SetActive (false);
		}

		if (StaticVariables.TigerID == 2 && whitehorse != 2)
		{
			unlockbtn.SetActive (true);
		}
		if (StaticVariables.TigerID == 3 && blackhorse == 3)
		{
			unlockbtn.SetActive (false);
		}
		if (StaticVariables.TigerID == 3 && blackhorse !=3)
		{
			unlockbtn.SetActive (true);
		}
		level = PlayerPrefs.GetInt ("health_level");
		totalcoin.text = "" + level;

		// Each state has its own camera x target at the same height and depth; a TigerID outside 0
		// to 3 leaves the camera where it is.
		if (StaticVariables.TigerID == 0) 
		{
			GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(127.3f, 2.6f, 523f),Time.deltaTime );
		}

		if (StaticVariables.TigerID ==1) 
		{
			GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(163f, 2.6f, 523f),Time.deltaTime );
		}
		if (StaticVariables.TigerID == 2) 
		{
			GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(209f, 2.6f, 523f),Time.deltaTime );
		}
		if (StaticVariables.TigerID == 3) 
		{
			GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(256f, 2.6f, 523f),Time.deltaTime );
		}

	}


	public void unlockDonwfun()
	{
		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Spends the balance Update cached in level: 150 unlocks animal 2 and 250 unlocks animal 3,
	/// and the new balance and unlock flag are written to PlayerPrefs. For example, with 200 coins
	/// on animal 2 the balance drops to 50 and whitehorseselection becomes 2; on animal 3 the same
	/// 200 shows the no-money notice.
	/// </summary>
	public void unlockfun()
	{
		
		
		if (whitehorse != 2 && level >= 150 && StaticVariables.TigerID == 2) {
			level = level - 150;

			PlayerPrefs.SetInt ("health_level", level);
			PlayerPrefs.SetInt ("whitehorseselection", 2);

			
			unlockbtn.SetActive (false);
			
		}else if (blackhorse != 3 && level >= 250 && StaticVariables.TigerID == 3) {
			level = level - 250;
			PlayerPrefs.SetInt ("health_level", level);
			PlayerPrefs.SetInt ("blackhorseselection", 3);
			
			
			unlockbtn.SetActive (false);
			
			
		}else{
			nomoney.SetActive(true);
		}
		


	}

	/// <summary>
	/// Enters selection: TigerID 1 aims the camera at the first animal, and the selection UI and
	/// coin display appear.
	/// </summary>
	public void play ()
	{
		mAudioScript.playButtonClickSound();
		mainmenucancs.SetActive (false);

		StaticVariables.TigerID = 1;
		GameObject.Find ("MainCamera").transform.localPosition = Vector3.Lerp (GameObject.Find ("MainCamera").transform.localPosition,new Vector3(163f, 2.6f, 523f),Time.deltaTime );
		MainMenu.SetActive (true);
		Select.SetActive (true);
		ArrowForward.SetActive (true);
		ArrowBackward.SetActive (true);
		Select.SetActive (true);
		selectbar.SetActive (true);
		coins.SetActive (true);
		mainmenucancs.SetActive (false);
		
	}

	/// <summary>
	/// Hides every panel, shows the one at count and then advances. The fifth call shows panel 4,
	/// leaves count at 5, loads level1 and saves helpdone.
	/// </summary>
	public void helptautorial()
	{
		mAudioScript.playButtonClickSound();
		for (int i = 0; i < helpthings.GetLength (0); i++) 
		{
			helpthings [i].SetActive (false);
		}  

		helpthings [count].SetActive (true);
		count++;// to call any other help by next help btn
		if (count > 4) 
		{
			Application.LoadLevel ("level1");
			// Start reads this flag into ifhelp, so later visits skip the tutorial.
			PlayerPrefs.SetInt("helpdone",1);
		
		}
	}

	public void moreAppsButton()
	{
		Debug.Log ("more apps entered");
		mAudioScript.playButtonClickSound();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	public void rateButton()
	{
		mAudioScript.playButtonClickSound();
		// Opens the store page built from AdNetworkID_Android.PACKAGE_NAME.
		Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
	}
	public void freemode()
	{
		Application.LoadLevel("levelfree");
	}

	/// <summary>
	/// Both network callbacks finish the MelrovikAds setup begun in Start: a failure initializes it
	/// with null and a success with the received data.
	/// </summary>
	public override void NetworkCallFailure(String errorMsg)
	{
		MelrovikAds.init(null);
	}
	
	public override void NetworkCallSuccess(String data)
	{
		MelrovikAds.init(data);
	}

}
