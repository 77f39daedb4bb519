/*
 * Drives a prey animal that flees from Source and can be killed by it. Each frame Update measures
 * the distance to Source. Between 6 and 20 units the deer runs on its NavMeshAgent to a random
 * DeerPos point; beyond 20 it halts and idles; arriving at its destination re-arms the next
 * flight. A trigger hit from a Player-tagged collider starts the death coroutine. If Source is
 * within 6 units, that coroutine plays the kill in slow motion, adds 5 to the saved health_level1
 * value and respawns the deer at a random DeerPos point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DeerBahaviour : MonoBehaviour {

    /// <summary>
    /// Indexed by Random.Range(0, 9), which yields 0 through 8, so at least nine points must be
    /// assigned.
    /// </summary>
    public Transform[] DeerPos;

    public GameObject Source;
    private int i;
    private bool onecounter = true;
    private int Score;
    public NavMeshAgent mNavMeshAgent;
    private bool isDeerDeath;
    /// <summary>
    /// Starts false and is set true by the arrival check in Update, which passes while the agent
    /// has no path, so the first flight waits for that check.
    /// </summary>
    private bool oneIndex;
    /// <summary>
    /// True while the agent is disabled during a kill, which stops Update's arrival check from
    /// re-arming flight.
    /// </summary>
    private bool isNavMesh;
    public bool isDeerRun;

    private AudioListenerScript mAudioScript;

    public bool waitingHealth = true;
    public bool oneTimeAttack = true;
    public bool gotoif;

    // Use this for initialization
    void Start () {
        
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
    }
   
	// Update is called once per frame
	void Update () 
    {
        float Dist = Vector3.Distance(Source.transform.position, gameObject.transform.position);

        // A distance of exactly 20 falls in neither band, so the deer's state is left as it was.
        if (Dist < 20 && Dist > 6)
        {
            isDeerRun = true;
        }
        if (Dist > 20)
        {
            isDeerRun = false;
            GetComponent<NavMeshAgent>().destination = gameObject.transform.position;
            gameObject.GetComponent<Animation>().Play("idle");
        }
        // oneIndex lets only one destination be picked per flight; the next is chosen only after
        // the agent arrives.
        if (isDeerRun && oneIndex)
        {
            oneIndex = false;
            i = Random.Range(0, 9);
            gameObject.GetComponent<Animation>().Play("run");
            iTween.LookTo(gameObject, DeerPos[i].position, 0f);
            GetComponent<NavMeshAgent>().destination = DeerPos[i].position;
            isDeerRun = false;
        }
        // Sets the public gotoif flag once per trigger contact, when Source's attack animation is
        // running after that contact.
        if (Source.GetComponent<Animation>().IsPlaying("attack") && isDeerDeath)
        {

            isDeerDeath = false;
            gotoif = true;
           
            
        }

        if (!isNavMesh && !mNavMeshAgent.pathPending)
        {
            if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
            {
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
                {
                    oneIndex = true;
                    gameObject.GetComponent<Animation>().Play("idle");

                }
            }
        }
    }

    void WaitForTrue()
    {
        waitingHealth = true;
    }


    void OnTriggerEnter(Collider other)
    {
        
        if (other.GetComponent<Collider>().tag == "Player")
        {

           
        
              
                isDeerDeath = true;

            

            Debug.Log("collided");
            StartCoroutine(death());
            
        }
}

    IEnumerator death()
    {
        
        int level = PlayerPrefs.GetInt("health_level1");
        
        
        float Dist = Vector3.Distance(Source.transform.position, gameObject.transform.position);



        

        // Contacts from farther than 6 units do nothing, so no health is granted and the deer
        // keeps its current behaviour.
        if (Dist <= 6)
        {
            // WaitForSeconds counts scaled time, so at 0.3 an attack clip of 1 second keeps the
            // slow motion for about 3.3 real seconds.
            Time.timeScale = 0.3f;
            isNavMesh = true;
            gameObject.GetComponent<NavMeshAgent>().enabled = false;
            
            
                gameObject.GetComponent<Animation>().Play("death");
            
            Source.GetComponent<Animation>().Play("attack");
            // Turning the collider off stops further trigger hits from starting a second death
            // while this one runs.
            gameObject.GetComponent<Collider>().enabled = false;
            gameObject.GetComponent<Collider>().isTrigger = false;
            yield return new WaitForSeconds(Source.GetComponent<Animation>()["attack"].length);
            Time.timeScale = 1f;
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);

            yield return new WaitForSeconds(5f);
            // For example a saved 40 becomes 45; a missing key reads as 0 and becomes 5.
            level = level + 5;
            PlayerPrefs.SetInt("health_level1", level);
            Time.timeScale = 1f;
            Source.GetComponent<Animation>().Play("idle");
            StartCoroutine(Normalizing());
             i = Random.Range(0, 9);

            gameObject.GetComponent<Collider>().enabled = true;
            gameObject.GetComponent<Collider>().isTrigger = true;
       
                // Respawn happens while the agent is still disabled; the agent is then re-enabled
                // and isNavMesh cleared so Update resumes steering.
                transform.position = new Vector3(DeerPos[i].position.x, DeerPos[i].position.y, DeerPos[i].position.z);

                gameObject.GetComponent<NavMeshAgent>().enabled = true;

                isNavMesh = false;
        }


    }

    void SkipClickListener(GameObject sender)
    {
      
        mAudioScript.playButtonClickSound();
    }


    /// <summary>
    /// Grants the same 5 health as the death coroutine and restores normal time, without moving the
    /// deer.
    /// </summary>
    void SkipUpClickListener(GameObject sender)
    {
        int level = PlayerPrefs.GetInt("health_level1");
        Time.timeScale = 1f;
                Source.GetComponent<Animation>().Play("idle");
                StartCoroutine(Normalizing());

                level = level + 5;

        PlayerPrefs.SetInt("health_level1", level);
    }

    void InitializeDeath()
    {
        Handheld.Vibrate();
   
    }


    IEnumerator Normalizing()
    {
        // Waits one attack clip length in scaled time before forcing normal speed and the idle
        // pose on Source.
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["attack"].length);
        Time.timeScale = 1;
        Source.GetComponent<Animation>().Play("idle");
    }
}
