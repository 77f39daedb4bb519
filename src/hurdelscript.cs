/*
 * Puts a physics hurdle back into its starting position and rotation every 3 seconds, undoing any
 * knock-over. It also flags whether a collider tagged "player" is touching it.
 */
using UnityEngine;

public class hurdelscript : MonoBehaviour {


	private Transform mHurdle;
	private Vector3 orignalPosition, orignalRotation;
	private bool isCollidedwithTriger,isCollidedwithFence;
	private bool checkForHurdleReset;
	private float delayTime=3;
	/// <summary>
	/// Records the starting pose before physics can move the hurdle.
	/// </summary>
	void Awake () {
		
		mHurdle = transform;
		orignalPosition = mHurdle.position;
		orignalRotation = mHurdle.eulerAngles;
	}
	

	/// <summary>
	/// Every 3 s of scaled time, hit or not, the pose is restored and both velocities are zeroed so
	/// the hurdle rests in place.
	/// </summary>
	void Update () {
		delayTime -= 1.0f *Time.deltaTime;
		if (delayTime <= 0) {

			mHurdle.position = orignalPosition;
			mHurdle.eulerAngles = orignalRotation;
			delayTime = 3;
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
			GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		}
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("player"))
		isCollidedwithTriger = true;
	}

	void OnTriggerExit(Collider other)
	{
		
		if (other.tag.Equals ("player")) {
			isCollidedwithTriger = false;
		}
	}


	void OnCollisionExit(Collision obj)
	{
		if (obj.transform.tag.Equals ("player")) {
			isCollidedwithFence = false;
		}
	}
}
