/*
 * Steers the player from an on-screen stick polled in Update, from touches on iOS and Android and
 * from the mouse elsewhere. On mobile, the grab is rebuilt each frame from touches over the
 * GUITexture and is dropped when the grabbing finger ends. Elsewhere, a mouse press over the
 * texture grabs the stick and any release lets go. While grabbed, moveJoyStick turns the pointer
 * into a clamped stick offset and picks speed, clip and sound from it and from horsemain, jumpcode
 * and StaticVariables flags; moveHorseWithRotation then turns and moves the player. Jumps here
 * leave the collider center and the shared jump flag alone.
 */
using UnityEngine;
using System.Collections;
public class joystickmouse : MonoBehaviour
{
	public Transform player;
		public bool isMovingBackWard;
		public GameObject code;
		public GameObject  MainCamera;
      private AudioScript mAudioScript;
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		public bool isJoyStickTouched;
		private float distanceSpeed;

		public string[] AnimationClipsIdle;
		public string[] AnimationClipsWalk;
		
		private float speed = 1f;
		
		public float playerSpeed=1.5f; 

		/// <summary>
		/// Last position of the grabbing touch on mobile; moveJoyStick uses it there in place of
		/// the mouse position.
		/// </summary>
		private Vector3 TouchPosition;
		private CharacterController controller;
		
		public float maxJoyDelta=0.05f;
		/// <summary>
		/// Id of the grabbing finger, or -1 after it ends. It starts at 0, so an ending finger with
		/// id 0 triggers a release even before any grab.
		/// </summary>
		private int fingerId;

		public int animIndex=1;

		void Start () {
            mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
			joyTrans = transform;
			joystickOrigionalpos = transform.position;

			controller = player.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
    AnimationClipsIdle =new string[]{"Fight Idle", "Idled","Fight Idle","Idled"};    
    AnimationClipsWalk=new string[]{"Walk", "Run","Walk","Jump LOw"};    

	controller = player.GetComponent(typeof(CharacterController)) as CharacterController;
			
			
		}
		void Update (){
			
			if(Application.platform == RuntimePlatform.IPhonePlayer||Application.platform == RuntimePlatform.Android)
			{
			
				// Cleared every frame and set again only while a touch lies over the texture. A
				// finger that slides off stops driving the player, but the stick returns home only
				// when that finger ends.
				isJoyStickTouched=false;
					for(int i=0;i<Input.touchCount;i++){
					
						if (GetComponent<GUITexture>() != null) {
						// Only the first touch over the texture in this frame is taken.
						if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&& isJoyStickTouched ==false){
							TouchPosition = Input.GetTouch(i).position;
							isJoyStickTouched=true;
							
							fingerId =Input.GetTouch(i).fingerId;
							

						}
						} 
						// Checked for every touch after the grab test, so on the grabbing finger's
						// last frame it both grabs and releases.
						if(Input.GetTouch(i).phase == TouchPhase.Ended)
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
				
			}else if(Input.GetMouseButtonDown(0)){
				
								// A mouse press grabs only over the texture; the grab then stays
								// set across frames until the button is released.
								if (GetComponent<GUITexture>() != null) {
									if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
									{
									
											isJoyStickTouched=true;
									}
									
								}
								
					
			}else if(Input.GetMouseButtonUp(0)){
				

							    // Any mouse release lets go, even without a grab, so each click
							    // plays an idle clip and advances animIndex.
							    isJoyStickTouched = false;
								joyTrans.position = joystickOrigionalpos;
							
                               runIdleAnim();
				
				
			}
			
				if (isJoyStickTouched ) {
					if (Input.mousePosition.x < Screen.width ) {
	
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
			float xPos =  Input.mousePosition.x / Screen.width;
			float yPos =  Input.mousePosition.y / Screen.height;
			
			if(Application.platform == RuntimePlatform.IPhonePlayer||Application.platform == RuntimePlatform.Android)
			{
			// On mobile the stored touch replaces the mouse and is normalized the same way.
			xPos =  TouchPosition.x / Screen.width;
			yPos =  TouchPosition.y / Screen.height;
			}
			
			// With maxJoyDelta 0.05, a pointer 0.1 right of the start is pulled back to 0.05,
			// giving distanceSpeed 0.05 and joyDelta.z 0.05.
			Vector3 temp = Vector3.ClampMagnitude(new Vector3(xPos-joystickOrigionalpos.x,yPos - joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
			joyDelta = new Vector3(-1*(temp.y-joystickOrigionalpos.y), 0, temp.x-joystickOrigionalpos.x);
			distanceSpeed = Vector3.Distance(temp,joystickOrigionalpos);
			
			// Uses the stick position from before this call, because the caller assigns temp
			// afterwards.
			if(joyTrans.position.y<0.27){
				isMovingBackWard=true;
			}else{
			isMovingBackWard=false;
				}
			// Running wins here whether or not the stick is pulled back, at speed 5.
			if (player.GetComponent<horsemain>().isrunning)
			{
				
					
					speed=5; 
					
					mAudioScript.playMusic(7);			
					runWalkAnim(1);
				
				
			}
			else if (player.GetComponent<horsemain>().isJump)
			{
			
				
				
				// Starts one jump, with its sound; inputJump stays set until its coroutine clears
				// it with isJump.
				if (!player.transform.GetComponent<CharacterMotor>().inputJump) {
				JumpButtonClickListener();
			    mAudioScript.playMusic(4);			
				}

			}
			
			else if (distanceSpeed < 0.03||isMovingBackWard==true)
			{
				
				
				// Backward and near-center both give speed -0.5, with no sound in this branch.
				speed = -0.5f;
				print("coming back");
				
				runWalkAnim(2);
			}else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07 && code.GetComponent<jumpcode>().walkjump==false)
			{
				
			
					// A TigerID other than 1, 2 or 3 keeps the previous speed.
					if(StaticVariables.TigerID==1){
						speed =1;
						
					}
					if(StaticVariables.TigerID==2){
						speed =2;
						
					}
					if(StaticVariables.TigerID==3){
						speed =3;
						
					}
				
				// Only stopwalking is tested here; runWalkAnim itself holds the clip while a jump
				// or rear-up is animating.
				if(StaticVariables.stopwalking == false){
                  runWalkAnim(0);
                  mAudioScript.playMusic(6);
					
				}else if(StaticVariables.stopwalking == true){
					
					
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
				
				
				// Reached only if maxJoyDelta is set above 0.07, since distanceSpeed cannot exceed
				// the cap.
				speed = 4;		
              runWalkAnim(1);
              mAudioScript.playMusic(7);			

			}
			
			
			return temp;
		}
		/// <summary>
		/// Plays the clip at animIndex with sound 2, then advances it, wrapping from 3 back to 1.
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
		/// After the clip's length the coroutine clears inputJump and isJump; speed 5 stays until a
		/// later branch sets another.
		/// </summary>
		public void JumpButtonClickListener()
		{
			
			speed=5;
			player.GetComponent<Animation>().Stop();
			player.GetComponent<Animation>().Play("Jump Low");
			StartCoroutine(OnJumpAnimEnd_coRoutine());
			player.transform.GetComponent<CharacterMotor>().inputJump = true;

	
		}
		private  IEnumerator OnJumpAnimEnd_coRoutine()
		{
			
			yield return  new WaitForSeconds(player.GetComponent<Animation>()["Jump Low"].length);
			
			player.transform.GetComponent<CharacterMotor>().inputJump = false;
			player.GetComponent<horsemain>().isJump = false;
			yield return  null;
			
		}
		
		/// <summary>
		/// The run clip's speed is reset even when the play below is skipped.
		/// </summary>
		public void runWalkAnim(int animIndexX)
		{

            if (animIndexX == 1)
            {
                player.GetComponent<Animation>()["Run"].speed = 1;
            }
			if(StaticVariables.isHorseAnimatingJumporRearUp ==false){
				player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
			}

		}
		
		 /// <summary>
		 /// Turns by joyDelta.z times 30 degrees, then moves forward by frame time times
		 /// playerSpeed times speed; a negative speed moves the player backwards.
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
