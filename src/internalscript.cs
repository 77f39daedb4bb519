/*
 * Runs on a separate trigger object and acts on the object named ArabianHorse, looking it up by
 * name on each use. Each frame it adjusts that object's box collider by run mode. Hurdles end the
 * run and show the failure panel, and coin pickups add to health_level. A raceend trigger returns
 * control to gameLogic and disables this script.
 */
using UnityEngine;
using System.Collections;

public class internalscript : MonoBehaviour {

	private GameObject coincheck;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// During run mode the player's box collider centre is set to (0,5,0); outside it, the
		// collider is re-enabled every frame.
		if (GameObject.Find("ArabianHorse").GetComponent<horsemain>().infiniterunstart){


			GameObject.Find("ArabianHorse").GetComponent<BoxCollider>().center=new Vector3(0,5,0);
		}

		if (!GameObject.Find("ArabianHorse").GetComponent<horsemain>().infiniterunstart){

			GameObject.Find("ArabianHorse").GetComponent<BoxCollider>().enabled=true;
		}
	
	}

	public void OnTriggerEnter(Collider other)
	{
		
		// Matches the hurdle handling in horsemain, but leaves out dummylion.
		if (other.gameObject.tag =="Hurdle" && GameObject.Find("ArabianHorse").GetComponent<horsemain>().infiniterunstart) {
			GameObject.Find("ArabianHorse").GetComponent<horsemain>().infiniterunstart=false;
			GameObject.Find("ArabianHorse").GetComponent<Animation>().Stop();
			GameObject.Find("ArabianHorse").GetComponent<Animation>().Play("Death");
			StartCoroutine(fallforeat());
		}

		if (other.gameObject.tag == "coincollection") {
			coincheck = other.gameObject;
			int tempHight=PlayerPrefs.GetInt("health_level");
			PlayerPrefs.SetInt("health_level",tempHight+1);
			StartCoroutine (coinhide ());
		}

		if (other.gameObject.tag == "raceend") {
			resumeSim ();
		
		}




	}

	IEnumerator fallforeat()
	{
		// Waits for the Death clip before tipping the player over and showing its failure panel.
		yield return new WaitForSeconds(GameObject.Find("ArabianHorse").GetComponent<Animation>()["Death"].length);
		GameObject.Find("ArabianHorse").transform.rotation=Quaternion.Euler(0,0,90);
		GameObject.Find("ArabianHorse").GetComponent<horsemain>().failed.SetActive(true);
	}

	IEnumerator coinhide()
	{
		// Kept for this coroutine, since the next coin collected overwrites coincheck.
		GameObject coin = coincheck;
		coin.SetActive (false);
		yield return new WaitForSeconds (2.0f);
		coin.SetActive (true);
	}

	void resumeSim()
	{
		GameObject.Find("ArabianHorse").GetComponent<horsemain>().infiniterunstart=false;
		GameObject.Find("ArabianHorse").GetComponent<Animation>().Stop();
		// Plays Idle02, unlike horsemain's resumeSim, which plays Idled.
		GameObject.Find("ArabianHorse").GetComponent<Animation>().Play("Idle02");
		GameObject.Find("code").GetComponent<gameLogic>().SendMessage("loadingResume");
		// Disabling the script stops its Update from adjusting the player's collider after the
		// race ends.
		this.gameObject.GetComponent<internalscript> ().enabled = false;
	}
}
