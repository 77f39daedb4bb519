/*
 * Steers the player from an on-screen stick polled in Update, from touches on iOS and Android and
 * from the mouse elsewhere. It works the same way as joystickmouse, except that the mid distance
 * band plays the run clip whether or not stopwalking is set, and releasing the stick plays the
 * next idle clip without a sound. moveJoyStick both returns the clamped stick position and sets
 * speed, clip and sound; moveHorseWithRotation then turns and moves the player with the values it
 * left behind.
 */
using UnityEngine;
using System.Collections;

public class joystickmouseKid : MonoBehaviour
{
	public Transform player;
	public bool isMovingBackWard;
	public GameObject code;
	public GameObject MainCamera;
	private AudioScript mAudioScript;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	public bool isJoyStickTouched;
	private float distanceSpeed;

	public string[] AnimationClipsIdle;
	public string[] AnimationClipsWalk;
	
	private float speed = 1f;
	
	public float playerSpeed = 1.5f; 

	private Vector3 TouchPosition;
	private CharacterController controller;
	
	public float maxJoyDelta = 0.05f;
	/// <summary>
	/// Id of the grabbing finger, or -1 after release; it starts at 0, so an ending finger with id
	/// 0 releases even before a grab.
	/// </summary>
	private int fingerId;

	public int animIndex = 1;

	void Start ()
	{
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		joyTrans = transform;
		joystickOrigionalpos = transform.position;

		controller = player.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		AnimationClipsIdle = new string[]{"Fight Idle", "Idled", "Fight Idle", "Idled"};    
		AnimationClipsWalk = new string[]{"Walk", "Run", "Walk", "Jump LOw"};    

		controller = player.GetComponent(typeof(CharacterController)) as CharacterController;
	}
	
	void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// Rebuilt every frame, so on mobile the player is driven only while a finger stays
			// over the texture.
			isJoyStickTouched = false;
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (GetComponent<GUITexture>() != null) {
					if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && isJoyStickTouched == false)
					{
						TouchPosition = Input.GetTouch(i).position;
						isJoyStickTouched = true;
						
						fingerId = Input.GetTouch(i).fingerId;
					}
				} 
				// Tested after the grab, so the grabbing finger's last frame both grabs and
				// releases.
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if (Input.GetTouch(i).fingerId == fingerId)
					{
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						fingerId = -1;
						runIdleAnim();
						print("JoystickTouch");
					}
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			if (GetComponent<GUITexture>() != null) {
				if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
				{
					// The grab then persists across frames until the button is released.
					isJoyStickTouched = true;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Any release lets go, with or without a grab, and advances the idle cycle.
			isJoyStickTouched = false;
			joyTrans.position = joystickOrigionalpos;
			runIdleAnim();
		}
		
		if (isJoyStickTouched)
		{
			if (Input.mousePosition.x < Screen.width)
			{
				joyTrans.position = moveJoyStick();
				moveHorseWithRotation();
			}
			else
			{
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
				runIdleAnim();
			}
		}
	}
	
	private Vector3 moveJoyStick()
	{		
		float xPos = Input.mousePosition.x / Screen.width;
		float yPos = Input.mousePosition.y / Screen.height;
		
		// On mobile the stored touch replaces the mouse position.
		if(Application.platform == RuntimePlatform.IPhonePlayer||Application.platform == RuntimePlatform.Android)
		{
			xPos =  TouchPosition.x / Screen.width;
			yPos =  TouchPosition.y / Screen.height;
		}
		
		// A pointer 0.03 right and 0.04 up passes unchanged, since its length 0.05 equals the
		// default cap; distanceSpeed 0.05 then falls in the walking band.
		Vector3 temp = Vector3.ClampMagnitude(new Vector3(xPos-joystickOrigionalpos.x,yPos - joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
		joyDelta = new Vector3(-1*(temp.y-joystickOrigionalpos.y), 0, temp.x-joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(temp,joystickOrigionalpos);
		
		// Uses the stick position from the previous frame, because temp is assigned by the caller
		// afterwards.
		if(joyTrans.position.y<0.27) {
			isMovingBackWard=true;
		} else {
			isMovingBackWard=false;
		}
		
		// Branches are tried in order, and a distance from 0.03 to just under 0.04 matches none,
		// leaving speed and clip unchanged.
		if (player.GetComponent<horsemain>().isrunning) {
			speed = 5;
			
			mAudioScript.playMusic(7);			
			runWalkAnim(1);
		} else if (player.GetComponent<horsemain>().isJump) {
			// One jump and sound at a time; inputJump stays set until its coroutine ends.
			if (!player.transform.GetComponent<CharacterMotor>().inputJump) {
				JumpButtonClickListener();
				mAudioScript.playMusic(4);			
			}
		} else if (distanceSpeed < 0.03||isMovingBackWard==true) {
			// With playerSpeed 1.5 this moves the player backwards at 0.75 units per second.
			speed = -0.5f;
			print("coming back");
			runWalkAnim(2);
		} else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07 && code.GetComponent<jumpcode>().walkjump==false) {
			if(StaticVariables.TigerID==1){
				speed =1;
			}
			if(StaticVariables.TigerID==2){
				speed =2;
			}
			if(StaticVariables.TigerID==3){
				speed =3;
			}
			
			// Both sides of this test play the run clip; stopwalking only changes the speed, so
			// TigerID 2 moves at 2 or 2.5.
			if(StaticVariables.stopwalking == false){
				runWalkAnim(1);
				mAudioScript.playMusic(6);
			} else if(StaticVariables.stopwalking == true) {
				if(StaticVariables.TigerID==1){
					speed =1.5f;
				}
				if(StaticVariables.TigerID==2){
					speed =2.5f;
				}
				if(StaticVariables.TigerID==3){
					speed =3.5f;
				}
				runWalkAnim(1);
				mAudioScript.playMusic(7);
			}
		} else if(distanceSpeed > 0.07) {
			speed = 4;		
			runWalkAnim(1);
			mAudioScript.playMusic(7);			
		}
		
		return temp;
	}
	
	/// <summary>
	/// Advances through clips 1, 2, 3 and back to 1, with no sound.
	/// </summary>
	public void runIdleAnim()
	{
		player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);        
		animIndex++;
		if(animIndex > 3)
			animIndex = 1;          
	}
	
	/// <summary>
	/// After the clip's length, the coroutine clears inputJump and isJump, ending the one-jump
	/// guard in moveJoyStick.
	/// </summary>
	public void JumpButtonClickListener()
	{
		speed = 5;
		player.GetComponent<Animation>().Stop();
		player.GetComponent<Animation>().Play("Jump Low");
		StartCoroutine(OnJumpAnimEnd_coRoutine());
		player.transform.GetComponent<CharacterMotor>().inputJump = true;
	}
	
	private IEnumerator OnJumpAnimEnd_coRoutine()
	{
		yield return new WaitForSeconds(player.GetComponent<Animation>()["Jump Low"].length);
		player.transform.GetComponent<CharacterMotor>().inputJump = false;
		player.GetComponent<horsemain>().isJump = false;
		yield return null;
	}
	
	/// <summary>
	/// The run clip's speed is reset even when the play below is skipped during a jump or rear-up.
	/// </summary>
	public void runWalkAnim(int animIndexX)
	{
		if (animIndexX == 1)
		{
			player.GetComponent<Animation>()["Run"].speed = 1;
		}
		if(StaticVariables.isHorseAnimatingJumporRearUp == false)
		{
			player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
	}
	
	/// <summary>
	/// Turns by joyDelta.z times 30 degrees, then moves forward by frame time times playerSpeed
	/// times speed.
	/// </summary>
	public void moveHorseWithRotation()
	{
		player.Rotate(player.up * joyDelta.z * 30);
		if(isMovingBackWard)
			controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * playerSpeed * speed);
		else
			controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * playerSpeed * speed);
	}
}
