/*
 * Moves a racer forward at a fixed speed. Each frame it faces loc if it is the object named
 * horse_021 and loc2 if it is any other, and it jumps hurdles that a forward raycast finds.
 * Entering an "end" trigger advances a checkpoint counter that moves the checkpoint objects
 * through fixed points. Entering a "raceend2" trigger increments StaticVariables.RaceID and stops
 * forward motion. While StaticVariables.ourracedone is set, the racer and its checkpoints snap
 * back to where Start recorded them.
 */
using UnityEngine;
using System.Collections;

public class racinglogic : MonoBehaviour
{
	private Animator anim;
	public int level;
	public int checkpoint=0;
	public GameObject checkPointOnj;
	public GameObject checkPointOnj2;
	public Transform loc;
	public Transform loc2;
	/// <summary>
	/// Static, so a change applies to every racer; it is the speed in units per second along User.
	/// </summary>
	public static int move=10;

	public Vector3 User = Vector3.forward;
	CharacterController controller;
	CharacterMotorC cmotor;
  public  bool racedone=false;
	Transform mRacer;

	/// <summary>
	/// Start pose recorded in Start and restored while StaticVariables.ourracedone is true.
	/// </summary>
	Vector3 orignalPosition;
	Vector3 orignalRotation;
	Vector3 orignalCheckPoint;

	void Start()
	{
		mRacer=transform;
		orignalPosition=mRacer.position;
		orignalRotation=mRacer.eulerAngles;
		orignalCheckPoint=checkPointOnj.transform.position;

		// Disables racinglogic on the object named horse_022 (1), including this instance if the
		// script sits on that object.
		GameObject.Find("horse_022 (1)").GetComponent<racinglogic>().enabled=false;
		cmotor = gameObject.GetComponent<CharacterMotorC>();
		controller = transform.gameObject.GetComponent<CharacterController>();
		if(gameObject.name=="horse_021")
		{
			transform.LookAt(loc);
		}
		else
		{
			transform.LookAt(loc2);
		}
	}
	void Update ()
	{
		// Runs every frame; horse_021 faces loc and every other racer loc2, as in Start.
		transform.LookAt(gameObject.name=="horse_021" ? loc : loc2);

		// The reset repeats every frame while the flag stays set. checkPointOnj2 goes to a fixed
		// point rather than a recorded one.
		if (StaticVariables.ourracedone) 
		{
			mRacer.position=orignalPosition;
			mRacer.eulerAngles=orignalRotation;
		checkPointOnj.transform.position=orignalCheckPoint;
		checkPointOnj2.transform.position=new Vector3(356.3f,91.65f,-283.4f);
		checkpoint=0;
		}
		if(!racedone)
		{
			// Translate works in local space. With the defaults (forward, move 10) and 0.02 s
			// frames, the racer advances 0.2 units per frame.
			transform.Translate (User *move* Time.deltaTime);
		}
		else 
		{
			// The racetrack flag of gameLogic on the object named code chooses Trot or Idlle once
			// the race is done.
			if(GameObject.Find("code").GetComponent<gameLogic>().racetrack)
			{
				gameObject.GetComponent<Animation >().Play("Trot");

			}
			else
			{
			gameObject.GetComponent<Animation >().Stop();
			gameObject.GetComponent<Animation >().Play("Idlle");
			}

		}
		RaycastHit hit ;   
			// Looks 8 units ahead; a hurdle in range starts a jump unless one is running, which
			// keeps the motor off until it ends.
			if(Physics.Raycast(transform.position,transform.forward,out hit , 8f))
			{
				if (hit.collider.gameObject.tag == "Hurdle" && cmotor.enabled) 
				{
					Debug.DrawLine(transform.position,hit.point);
					cmotor.enabled=false;
					StartCoroutine(jumpOverHurdle());
				}
			}
			
		}
	
	/// <summary>
	/// Raises the controller center to 2 for the length of the Jump clip, then plays Gallop,
	/// re-enables the motor and restores the center to 0.84; the motor being on again is what
	/// allows the next jump.
	/// </summary>
	IEnumerator jumpOverHurdle()
	{
		
		gameObject.GetComponent<Animation >().Play("Jump");

		controller.center = new Vector3 (0f,2f,0f);
		yield return new WaitForSeconds(gameObject.GetComponent<Animation >()["Jump"].length);
		gameObject.GetComponent<Animation >().Play("Gallop");
		cmotor.enabled=true;
		controller.center = new Vector3 (0f,0.84f,0f);
		yield return null;
	}

	void OnTriggerEnter (Collider other)  
	{
		if (other.tag == "end") 
		{
			StartCoroutine(nextCheckpoint());

		}
		if(other.gameObject.tag =="raceend2")
		{
			StaticVariables.RaceID++;
			racedone=true;




		}

	}

	/// <summary>
	/// Increments the checkpoint count and, for counts 1 to 3, moves this racer's checkpoint object
	/// (checkPointOnj for horse_021, checkPointOnj2 for any other) to the next fixed point; counts
	/// above 3 move nothing. The short wait delays the move to a later frame.
	/// </summary>
	IEnumerator nextCheckpoint()
	{	
		checkpoint=checkpoint+1;
		yield return new WaitForSeconds (0.005f);
		if (checkpoint == 1) 
		{
			if(gameObject.name=="horse_021")
			{
			checkPointOnj.transform.position = new Vector3 (236.5f, 91.65f, -283.4f);
			}
			else
			{
				checkPointOnj2.transform.position = new Vector3 (225.8f, 91.65f, -294f);
			}
		}
		if (checkpoint == 2) 
		{
			if(gameObject.name=="horse_021")
			{
			checkPointOnj.transform.position = new Vector3 (226.8f, 91.65f, -480f);
			}
			else
			{
				checkPointOnj2.transform.position = new Vector3 (225.5f, 91.65f, -493.4f);
			}
		}
		if (checkpoint == 3)
		{
			if (gameObject.name == "horse_021") 
			{
					checkPointOnj.transform.position = new Vector3 (354.12f, 91.65f, -489f);
			} 
			else 
			{
				checkPointOnj2.transform.position = new Vector3 (350.5f, 91.65f, -498.4f);
			}

		}
	
		if(gameObject.name=="horse_021")
		{
		transform.LookAt(loc);
		}
		else
		{
			transform.LookAt(loc2);
		}
	}
	public void OnTriggerStay(Collider other)
	{
			if(other.gameObject.tag =="raceend2")
				{
							StaticVariables.RaceID=StaticVariables.RaceID;
				}
	}
}
