/*
 * Drives the player from an on-screen stick read from touches in FixedUpdate. A touch that hits
 * this object's GUITexture is tracked by its finger id. Each step, moveJoyStick turns the touch
 * into a clamped stick offset and picks a speed, clip and sound from that offset and from flags on
 * horsemain, jumpcode and StaticVariables. moveHorseWithRotation then turns and moves the
 * CharacterController. Lifting the finger puts the stick back and plays the next idle clip, and a
 * jump raises the collider center until a coroutine restores it after the clip.
 */
using UnityEngine;
using System.Collections;
public class joystick : MonoBehaviour
{
	public Transform player;
	public GameObject code;
	public bool isMovingBackWard;
  private AudioScript mAudioScript;
		public GameObject  MainCamera;
		/// <summary>
		/// Compared with touch positions divided by the screen size, so it is read as a fraction of
		/// the screen; every offset and reset is measured from it.
		/// </summary>
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		public bool isJoyStickTouched;
		private float distanceSpeed;
		/// <summary>
		/// Index of the tracked touch in this step's touch list, or -1 when that finger is no
		/// longer down.
		/// </summary>
		private int touchToWatch = -1;
		
		public string[] AnimationClipsIdle;
		public string[] AnimationClipsWalk;
		
		private float speed = 1f;
		
		public float playerSpeed=1.5f; 

		private Vector3 TouchPosition;
		private CharacterController controller;
		/// <summary>
		/// The same CharacterController as controller; only the jump code uses this reference, to
		/// raise and restore the collider center.
		/// </summary>
		private CharacterController controller1;
		
		/// <summary>
		/// Caps the stick offset, so distanceSpeed never exceeds this value; the speed bands in
		/// moveJoyStick are compared against it.
		/// </summary>
		public float maxJoyDelta=0.05f;
		
		private int fingerId;
		
		/// <summary>
		/// Next idle clip; runIdleAnim cycles it 1, 2, 3, 1, so entry 0 is played only if the field
		/// is set to 0 elsewhere.
		/// </summary>
		public int animIndex=1;

		void Start () {
            mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
			joyTrans = transform;
			joystickOrigionalpos = transform.position;
			
			controller1 = player.transform.GetComponent(typeof(CharacterController)) as CharacterController;
	controller = player.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
    // These arrays replace whatever the Inspector assigned; runWalkAnim indexes AnimationClipsWalk
    // with 0, 1 or 2.
    AnimationClipsIdle =new string[]{"Fight Idle", "Idled","Fight Idle","Idled"};    
    AnimationClipsWalk=new string[]{"Walk", "Run","Walk","Jump LOw"};    

	controller = player.GetComponent(typeof(CharacterController)) as CharacterController;
			
			
		}
		void FixedUpdate (){
			// The held finger is followed by its id, since its index shifts when an earlier finger
			// lifts; once it is gone, touchToWatch stays -1 and the stick is released below.
			if (isJoyStickTouched) {
				touchToWatch = -1;
				for(int i=0;i<Input.touchCount;i++){
					if (Input.GetTouch(i).fingerId == fingerId) touchToWatch = i;
				}
			}
			// On a new grab the first touch over the GUITexture wins, and its finger id is kept so
			// the block above can find it again next step.
			if (Input.touchCount > 0 && !isJoyStickTouched){
				for(int i=0;i<Input.touchCount;i++){
					
					if (GetComponent<GUITexture>() != null) {
						if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)){
							isJoyStickTouched=true;
							touchToWatch =i;
							fingerId = Input.GetTouch(i).fingerId;
							break;
						}
					}
				}
				}else if (touchToWatch == -1 && isJoyStickTouched) {
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					touchToWatch = -1;
					
                    runIdleAnim();
					
                  print("JoystickTouch");

				}
				
				if (isJoyStickTouched && Input.touchCount > 0) {
					if (Input.GetTouch(touchToWatch).position.x < Screen.width / 1) {
						joyTrans.position = moveJoyStick();
						moveHorseWithRotation();
					} else {
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						
                      runIdleAnim();
					}
			
				}
	
		}
		
		private Vector3 moveJoyStick() {		
			// Dividing by the screen size puts the touch in the same units as
			// joystickOrigionalpos.
			float xPos =  Input.GetTouch (touchToWatch).position.x / Screen.width;
			float yPos =   Input.GetTouch (touchToWatch).position.y / Screen.height;
			
			
			
			// With maxJoyDelta 0.05, an offset of (0.06, 0.08) has length 0.1 and is scaled to
			// (0.03, 0.04), so temp sits 0.05 from the start and distanceSpeed is 0.05.
			Vector3 temp = Vector3.ClampMagnitude(new Vector3(xPos-joystickOrigionalpos.x,yPos - joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
			// Horizontal stick offset becomes z, which moveHorseWithRotation uses to turn.
			joyDelta = new Vector3(-1*(temp.y-joystickOrigionalpos.y), 0, temp.x-joystickOrigionalpos.x);
			distanceSpeed = Vector3.Distance(temp,joystickOrigionalpos);
		// This reads the stick position from the previous step, because the caller assigns temp
		// only after this returns; below 0.27 counts as pulling back.
		if(joyTrans.position.y<0.27){
				isMovingBackWard=true;
			}else{
			isMovingBackWard=false;
				}
			// Branches are tried in order, so running and jumping override the distance bands. A
			// distance from 0.03 up to just under 0.04 matches none and leaves speed and clip as
			// they were.
			if (player.GetComponent<horsemain>().isrunning&&isMovingBackWard==false)
			{
				 
					speed=4; 
				if(StaticVariables.isHorseAnimatingJumporRearUp ==false){
                    runWalkAnim(1);
                  mAudioScript.playMusic(7);

				}
				
				
			}
			else if (player.GetComponent<horsemain>().isJump)
			{
			
				// Set before the jump starts, so the run branch and the walking band stop
				// switching clips until the coroutine clears it.
				StaticVariables.isHorseAnimatingJumporRearUp =true;
				
				// Starts one jump; inputJump stays set until its coroutine clears it with isJump.
				if (!player.transform.GetComponent<CharacterMotor>().inputJump)
					JumpButtonClickListener();
			
			}
			else if (distanceSpeed < 0.03||isMovingBackWard==true)
			{
				
				
				// A negative speed makes moveHorseWithRotation move the player backwards: with
				// playerSpeed 1.5 that is 0.75 units per second.
				speed = -0.5f;
				print("coming back");
				
               runWalkAnim(2);
              mAudioScript.playMusic(6);

			}else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07 && code.GetComponent<jumpcode>().walkjump==false)
			{
			
				
				
					// A TigerID other than 1, 2 or 3 sets no speed here, so the previous value
					// stays.
					if(StaticVariables.TigerID==1){
						speed =1;
						
					}
					if(StaticVariables.TigerID==2){
						speed =2;
						
					}
					if(StaticVariables.TigerID==3){
						speed =3;
						
					}
				
				
				if(StaticVariables.isHorseAnimatingJumporRearUp==false && StaticVariables.stopwalking == false){
                  runWalkAnim(0);
                  mAudioScript.playMusic(6);

					
				}else if(StaticVariables.isHorseAnimatingJumporRearUp==false && StaticVariables.stopwalking == true){
					
					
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
					
				
				
				
				
			}else if(distanceSpeed > 0.07)
			{
			
				
				speed = 10;
              runWalkAnim(1);
              mAudioScript.playMusic(7);			

			}
			
			return temp;
		}
		
		/// <summary>
		/// Plays the clip at animIndex and then advances it, wrapping from 3 back to 1.
		/// </summary>
		public void runIdleAnim()
		{
		 player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
        mAudioScript.playMusic(2);			

            animIndex++;
        if(animIndex>3)
          animIndex=1;          
		}
		
		/// <summary>
		/// Speed 5 stays until a later branch sets another. The coroutine lowers the center to 1
		/// after the clip's length and clears inputJump, isJump and the shared flag, which ends the
		/// one-jump guard in moveJoyStick.
		/// </summary>
		public void JumpButtonClickListener()
		{
			
			speed=5;
			controller1.center = new Vector3(0.0f,2.0f,0.0f);  
			player.GetComponent<Animation>().Stop();
			player.GetComponent<Animation>().Play("Jump Low");
			StartCoroutine(OnJumpAnimEnd_coRoutine());
			player.transform.GetComponent<CharacterMotor>().inputJump = true;

	
		}
		private  IEnumerator OnJumpAnimEnd_coRoutine()
		{
			
			yield return  new WaitForSeconds(player.GetComponent<Animation>()["Jump Low"].length);
			controller1.center = new Vector3(0.0f,1.0f,0.0f);
			player.transform.GetComponent<CharacterMotor>().inputJump = false;
			player.GetComponent<horsemain>().isJump = false;
			StaticVariables.isHorseAnimatingJumporRearUp =false;
			
			yield return  null;
			
		}
		
		public void runWalkAnim(int animIndexX)
		{
			if (animIndexX == 1)
			{
				// Only the run clip is reset to normal playback speed before it plays.
				player.GetComponent<Animation>()["Run"].speed = 1;
			}
			player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
		
		 /// <summary>
		 /// Turns by joyDelta.z times 30 degrees per call, at most 1.5 degrees at the 0.05 cap. It
		 /// then moves along the player's forward axis by time step times playerSpeed times speed.
		 /// </summary>
		 public void moveHorseWithRotation ()
		{
			player.Rotate(player.up * joyDelta.z*30);
			if(isMovingBackWard)
      controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * playerSpeed * speed);
      else
			controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * playerSpeed * speed);
			
		}
}
