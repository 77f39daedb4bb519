/*
 * Gates a one-time sequence per animal ID near opphorse. Update re-reads three saved flags each
 * frame. When the player's animal is between 1 and 15 units from opphorse, it shows the
 * raceblocker offer if the flag for the current StaticVariables.TigerID is 0, or breadingDone if
 * it is 1. Leaving beyond 15 units hides both. The three racecancle handlers check and spend saved
 * health_level, set the current animal's flag to 1, move the animal to a fixed pose and start
 * loadingForRace, which hands control to gameLogic after two seconds. Since the flag is now 1,
 * later approaches show breadingDone instead of the offer.
 */
using UnityEngine;
using System.Collections;

public class justforRacing : MonoBehaviour {
    public GameObject opphorse;
    public GameObject raceblocker;
    public GameObject raceblocker2;
    public GameObject raceblocker3;
    public GameObject raceCamera;
    public GameObject loading;
    public GameObject opplayer;
    public GameObject raceokbtn;
    public GameObject raceokbtn2;
    public GameObject raceokbtn3;
    public GameObject waitforkid;
    public GameObject sorynotAllowed;
    /// <summary>
    /// Latch set when the offer is shown, so it is not shown again until the animal has moved
    /// beyond 15 units.
    /// </summary>
    public bool distaceblocker;
    public int level1;
    public GameObject breadingDone;

    /// <summary>
    /// Copies of saved keys for TigerID 1, 3 and 2; 0, also the value of a missing key, keeps the
    /// offer available and 1 marks it used.
    /// </summary>
    public int blackwolf;
    public int whitewolf;
    public int brownwolf;

    public int blackwolfkid;
    public int whitewolfkid;
    public int brownwolfkid;
    // Use this for initialization
    void Start () 
	{
        level1 = PlayerPrefs.GetInt("health_level");

        blackwolf = PlayerPrefs.GetInt("blackwolfSex");
        whitewolf = PlayerPrefs.GetInt("whitewolfSex");
        brownwolf = PlayerPrefs.GetInt("brownwolfSex");
    }

    // Update is called once per frame
    void Update () 
	{
       
        float Dist = Vector3.Distance(opphorse.transform.position, gameObject.transform.position);

        // Re-read every frame so a flag written by a handler takes effect on the next frame.
        blackwolf = PlayerPrefs.GetInt("blackwolfSex");
        whitewolf = PlayerPrefs.GetInt("whitewolfSex");
        brownwolf = PlayerPrefs.GetInt("brownwolfSex");




        // A distance of exactly 15 matches neither this nor the reset below. Only one of the three
        // pairs of tests below can match, since each pair checks a different TigerID.
        if (Dist < 15 && Dist>1 && !distaceblocker)
        {
            if (blackwolf == 0 && StaticVariables.TigerID == 1)
            {
                
                distaceblocker = true;
                raceblocker.SetActive(true);

                level1 = PlayerPrefs.GetInt("health_level");
                Debug.Log("in if black");

                // Below 100 health the confirm button is hidden, the same minimum racecancle and
                // racecancle2 require; racecancle3 asks for 150.
                if (level1 < 100)
                {
                    raceokbtn.SetActive(false);
                }
            }

            else if (blackwolf == 1 && StaticVariables.TigerID == 1)
            {
                // distaceblocker is not set on this path, so breadingDone is activated again every
                // frame while in range.
                breadingDone.SetActive(true);

            }

            if (brownwolf == 0 && StaticVariables.TigerID == 2)
            {

                distaceblocker = true;
                raceblocker.SetActive(true);
                level1 = PlayerPrefs.GetInt("health_level");

                Debug.Log("in if brown");
                if (level1 < 100)
                {
                    raceokbtn.SetActive(false);
                }

            }
            else if (brownwolf == 1 && StaticVariables.TigerID == 2)
            {
                Debug.Log("Soryy");
                breadingDone.SetActive(true);
            }


            if (whitewolf == 0 && StaticVariables.TigerID == 3)
            {
                distaceblocker = true;
                raceblocker.SetActive(true);
                level1 = PlayerPrefs.GetInt("health_level");

                if (level1 < 100)
                {
                    raceokbtn.SetActive(false);
                }


            }

            else if (whitewolf == 1 && StaticVariables.TigerID == 3)
            {
                breadingDone.SetActive(true);


            }
            

        }

        // Clearing the latch here is what lets the offer appear again on a later approach.
        if (Dist > 15)
        {
            raceblocker.SetActive(false);
            breadingDone.SetActive(false);

            distaceblocker = false;
        }
        
       
	}


    /// <summary>
    /// Confirm handler: needs at least 100 health and costs 100, for example 120 becomes 20.
    /// </summary>
    public void racecancle()
    {
        Debug.Log("in race cancel");
        level1 = PlayerPrefs.GetInt("health_level");
        if (level1 >= 100)
        {
            // Marks only the current animal's flag, so the other two animals keep their offer.
            if (StaticVariables.TigerID == 1)
            {
                PlayerPrefs.SetInt("blackwolfSex", 1);
            }

            if (StaticVariables.TigerID == 2)
            {
                PlayerPrefs.SetInt("brownwolfSex", 1);
            }
            if (StaticVariables.TigerID == 3)
            {
                PlayerPrefs.SetInt("whitewolfSex", 1);
            }

            raceblocker.SetActive(false);
            level1 = level1 - 100;
            PlayerPrefs.SetInt("health_level", level1);
            loading.SetActive(true);
            opplayer.SetActive(true);
            raceCamera.SetActive(true);
            // 360.5 degrees about Y gives the same heading as 0.5 degrees; this pose and position
            // are the same in all three handlers.
            gameObject.transform.rotation = Quaternion.Euler(0, 360.5f, 0);
            gameObject.transform.position = new Vector3(360.1f, 89.52f, -497.6f);
            lodingRace();

            
        }
        else
        {
            Debug.Log("in race cancel else");
            // Without enough health the offer just closes; distaceblocker stays set, so it
            // reappears only after leaving the 15 unit range.
            raceblocker.SetActive(false);

        }
    }

    /// <summary>
    /// Same steps as racecancle but costs 50 for the same 100 minimum, for example 100 becomes 50.
    /// </summary>
    public void racecancle2()
    {
        Debug.Log("in race cancel");
        level1 = PlayerPrefs.GetInt("health_level");
        if (level1 >= 100)
        {
            if (StaticVariables.TigerID == 1)
            {
                PlayerPrefs.SetInt("blackwolfSex", 1);
            }

            if (StaticVariables.TigerID == 2)
            {
                PlayerPrefs.SetInt("brownwolfSex", 1);
            }
            if (StaticVariables.TigerID == 3)
            {
                PlayerPrefs.SetInt("whitewolfSex", 1);
            }

            raceblocker.SetActive(false);
            level1 = level1 - 50;
            PlayerPrefs.SetInt("health_level", level1);
            loading.SetActive(true);
            opplayer.SetActive(true);
            raceCamera.SetActive(true);
            gameObject.transform.rotation = Quaternion.Euler(0, 360.5f, 0);
            gameObject.transform.position = new Vector3(360.1f, 89.52f, -497.6f);
            lodingRace();


        }
        else
        {
            Debug.Log("in race cancel else");
            raceblocker.SetActive(false);

        }
    }

    public void racecancle3()
    {
        Debug.Log("in race cancel");
        level1 = PlayerPrefs.GetInt("health_level");
        // Needs 150 but costs only 50, for example 160 becomes 110.
        if (level1 >= 150)
        {
            if (StaticVariables.TigerID == 1)
            {
                PlayerPrefs.SetInt("blackwolfSex", 1);
            }

            if (StaticVariables.TigerID == 2)
            {
                PlayerPrefs.SetInt("brownwolfSex", 1);
            }
            if (StaticVariables.TigerID == 3)
            {
                PlayerPrefs.SetInt("whitewolfSex", 1);
            }

            raceblocker.SetActive(false);
            level1 = level1 - 50;
            PlayerPrefs.SetInt("health_level", level1);
            loading.SetActive(true);
            opplayer.SetActive(true);
            raceCamera.SetActive(true);
            gameObject.transform.rotation = Quaternion.Euler(0, 360.5f, 0);
            gameObject.transform.position = new Vector3(360.1f, 89.52f, -497.6f);
            lodingRace();


        }
        else
        {
            Debug.Log("in race cancel else");
            raceblocker.SetActive(false);

        }
    }
    
    public void lodingRace()
    {
        StartCoroutine(loadingForRace());

    }

    IEnumerator loadingForRace()
    {
        // Counts scaled time, so the two seconds last longer in real time when Time.timeScale is
        // below 1.
        yield return new WaitForSeconds(2f);
        loading.SetActive(false);
        gameObject.GetComponent<Animation>().Stop();
        gameObject.GetComponent<Animation>().Play("Walk");
        opplayer.GetComponent<Animation>().Stop();
        // SendMessage calls a method named lodingRace on the object named code; Find returns null
        // if no such object is in the scene.
        GameObject.Find("code").GetComponent<gameLogic>().SendMessage("lodingRace");

    }

}
