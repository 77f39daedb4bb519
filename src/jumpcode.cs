/*
 * Handles the jump and eat buttons and the eat bar. A jump release, or the Z key, plays the jump
 * clip, disables CharacterMotorC and raises the collider center until a coroutine undoes both
 * shortly before the clip ends. Meanwhile walkjump keeps the joystick scripts out of their walking
 * band. Pressing eat fills eatSlider by 0.01 each frame and releasing drains it. A full bar during
 * the matching quest step sets the done flags before check empties it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class jumpcode : MonoBehaviour {
	public GameObject JumpButton;
	public GameObject eatbtn;
	public GameObject player;
	private CharacterController controller;
	public Slider slider;
	public Slider waterSlider;
	public Slider grassSlider;
	/// <summary>
	/// True from a jump's start until its coroutine ends; read by the joystick scripts.
	/// </summary>
	public bool walkjump;
	/// <summary>
	/// A press sets eating, which fills the bar in Update; a release sets backwrd, which drains it.
	/// </summary>
	public bool eating;
	public bool backwrd;
	/// <summary>
	/// Set when the bar is found full on a press or release; Update then empties the bar and clears
	/// it.
	/// </summary>
	public bool check;
	CharacterMotorC cmotor;
    private AudioScript mAudioScript;
// Use this for initialization
void Start () {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		cmotor = player.GetComponent<CharacterMotorC>();

	controller = player.transform.GetComponent(typeof(CharacterController)) as CharacterController;
	if(JumpButton != null)
		{
		JumpButton.GetComponent<DialogButton>().TouchDown_Click_Event += JumButtonClickListener;
		JumpButton.GetComponent<DialogButton>().TouchUp_Click_Event += JumButtonClickUpListener;
		}
		
		
		
		if(eatbtn != null)
		{
			grassSlider = GameObject.Find("food").GetComponent(typeof(Slider)) as Slider;
			waterSlider = GameObject.Find("water").GetComponent(typeof(Slider)) as Slider;
		eatbtn.GetComponent<DialogButton>().TouchDown_Click_Event += EatButtonClickListener;
		eatbtn.GetComponent<DialogButton>().TouchUp_Click_Event += EatButtonClickUpListener;

		}
	}
	private void EatButtonClickListener(GameObject Sender)
		{
		// slider is assigned only here and on release, so Update's bar changes assume an eat press
		// or release has happened.
		slider = GameObject.Find("eatSlider").GetComponent(typeof(Slider)) as Slider;
		slider.interactable =false;
			player.GetComponent<Animation>().Play("Eating");
		eating = true;
		backwrd = false;
		if(slider.value >= 1 ){
				check = true;
		}
		// Returns to Idled after the Eating clip's length, even if the button was released
		// earlier.
		StartCoroutine(OnEatingEnd_coRoutine());
		}
		private void EatButtonClickUpListener(GameObject Sender)
		{
			slider = GameObject.Find("eatSlider").GetComponent(typeof(Slider)) as Slider;
			slider.interactable =false;
				// backwrd stays set until the next press, so draining continues each frame within
				// the slider's range.
				backwrd = true;
		 eating=false;
		  if(slider.value >= 1 )
		  {
			check = true;
		  }
		}
		private  IEnumerator OnEatingEnd_coRoutine()
		{
			yield return  new WaitForSeconds(player.GetComponent<Animation>()["Eating"].length);
			player.GetComponent<Animation>().Play("Idled");
		}
	
	public void JumButtonClickUpListener(GameObject Sender)
		{

		print("jump clicked");
			// One jump at a time: walkjump stays true until the coroutine ends.
			if(walkjump==false)
			{
			walkjump = true;
			StaticVariables.isHorseAnimatingJumporRearUp =true;
			player.GetComponent<Animation>().Stop();
			player.GetComponent<Animation>().Play("Jump Low");
              mAudioScript.playMusic(4);
				controller.center = new Vector3(0.0f,2.0f,0.0f); 
			StartCoroutine(OnJumpAnimEnd_coRoutine());
			
			// The motor stays off for the jump; the coroutine re-enables it and sets the center to
			// 0.84.
			cmotor.enabled = false;
				
			}
	
		}
		public void JumButtonClickListener(GameObject Sender)
		{
			
			Debug.Log("elribex");
	
		}
		private  IEnumerator OnJumpAnimEnd_coRoutine()
		{
			
			// Ends half a second before the clip does: a 1.5 s clip gives control back after 1 s.
			yield return  new WaitForSeconds((player.GetComponent<Animation>()["Jump Low"].length)-0.5f);
			walkjump=false;
		StaticVariables.isHorseAnimatingJumporRearUp =false;		
			cmotor.enabled = true;
				controller.center = new Vector3(0.0f,0.84f,0.0f); 
		}
		
void Update()
{

	if (Input.GetKeyUp(KeyCode.Z))
	{
		JumButtonClickUpListener(player);
	}
	
	if(backwrd)
	{
		// At 0.01 per frame and 60 frames per second, a full bar empties in about 1.7 s.
		slider.value= slider.value-0.01f;
	}
	if(eating)
	{
		slider.value= slider.value+0.01f;
			// Both quest checks can match in the same frame, setting both pairs of done flags.
			if(slider.value >= 1 && StaticVariables.quest[3]==4){
				eating = false;
				StaticVariables.eatingdoneblocker =true;
				StaticVariables.eatingdone = true;
				slider.value = 1;
			}
			if(slider.value >= 1 && StaticVariables.quest[0]==1){
				
				eating = false;
				StaticVariables.waterdoneblocker =true;
				StaticVariables.waterdone = true;
				slider.value = 1;
				
			}
	}
	
	// Without an eat button, as Start allows, only check empties the bar.
	if(check==true || (eatbtn != null && eatbtn.activeSelf==false))
	{
		 if(slider.value>=1)
		 slider.value=0;
		 else
		 slider.value=0;
		// Stops filling so the emptied bar does not rise again.
		eating = false;
		check = false;
	}
}
}
