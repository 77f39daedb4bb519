/*
 * Builds one AudioSource per clip on this GameObject during Awake, then lets other code trigger
 * them by integer code through playMusic, gated by the shared StaticVariables.soundsEnabled flag.
 * Button clicks have their own gated method, and stopWalkingSound halts the gait sources. Every
 * play and stop call relies on Awake having filled the private source fields.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {
	public AudioClip backLegClip;
	public AudioClip breathingClip;
	public AudioClip bgMusic;
	public AudioClip horseStandClip;
	public AudioClip SniffClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
    private AudioSource backLegSource;
	private AudioSource breathingSource;
	private AudioSource bgMusicAudioSource;
	private AudioSource horseStandSource;
	private AudioSource snorSource,snorSource2,snorSource4;
	private AudioSource eatingSource;
	private AudioSource buttonClickSource;
	private AudioSource trotClipSource;
	private AudioSource walkSource;
	private AudioSource runSource;
	private AudioSource crashSource;
	private AudioSource singleWheenSource;

	void Start () {
	
	}

	/// <summary>
	/// Adds a new AudioSource component with the given clip, loop flag, play-on-awake flag and
	/// volume, so each call adds one more component to this GameObject.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol)
	{
		AudioSource a=gameObject.AddComponent<AudioSource>();
		a.clip=clip;
		a.loop=loop;
		a.playOnAwake=playAwake;
		a.volume=vol;
		return a;
		
	}

	/// <summary>
	/// Awake runs before any Start, so the sources exist before other scripts' Start methods can
	/// call playMusic; only the background music loops.
	/// </summary>
	void Awake()
	{
		bgMusicAudioSource=getAudioSource(bgMusic,true,true,0.40f);
		horseStandSource=getAudioSource(horseStandClip,false,false,0.20f);
		snorSource=getAudioSource(SniffClip,false,false,0.3f);
		snorSource2 = getAudioSource (kickGroundClip,false, false,0.3f);
		snorSource4 = getAudioSource (lookAroundClip, false, false,1f);
		eatingSource=getAudioSource(eatingClip,false,false,0.1f);
		trotClipSource=getAudioSource(trotClip,false,false,0.1f);
		walkSource=getAudioSource(walkClip,false,false,0.3f);
		crashSource=getAudioSource(crashClip,false,false,1.0f);
		runSource=getAudioSource(runClip,false,false,1.0f);
		singleWheenSource  = getAudioSource (singleWheenClip,false,false,0.5f); 
		backLegSource = getAudioSource(backLegClip,false,false,1f);
		breathingSource=getAudioSource(breathingClip,false,false,0.5f);
		buttonClickSource = getAudioSource (buttonClick,false, false,1f);
	}

	/// <summary>
	/// Plays the music.
	/// </summary>
	public void playMusic(int animation)
	{
		#region Sounds
		if(StaticVariables.soundsEnabled == true)
		{
			#region Breathing Sound
			// The breathing codes are tested before the main chain and act alongside it: 786
			// starts the breathing clip and 687 stops it.
			if(animation==786)
			{
				
				breathingSource.Play();
			}
			
			if(animation==687)
			{
				breathingSource.Stop();
			}
			
			#endregion
			
			
			
		if(animation==0)
		{

			horseStandSource.Play();

		}
		else if(animation==1)
		{
			

			snorSource.Play();
		}
		else if(animation==3)
		{

			snorSource2.Play ();
		
		}
		else if(animation==4)
		{
			

			snorSource4.Play();
		}
		
		
		else if(animation==2)
		{
			

			eatingSource.Play();
		}
		
		else if(animation==-1)
		{
			

			bgMusicAudioSource.Play();
			
		}
		
		
		else if(animation==5)
		{
			if(!trotClipSource.isPlaying&&!StaticVariables.isHorseAnimatingJumporRearUp&&!StaticVariables.isStandAnimRunning)
			{
				
			}
			
		}
		else if(animation==6)
		{
			// Walk and run start only when their clip is not already playing and no jump or
			// rear-up is animating, so repeated calls do not restart the clip.
			if(!walkSource.isPlaying&&!StaticVariables.isHorseAnimatingJumporRearUp)
				walkSource.Play();
			
		}
		
		else if(animation==7)
		{
			if(!runSource.isPlaying&&!StaticVariables.isHorseAnimatingJumporRearUp)
				runSource.Play();
			
		}

		else if(animation==8)
		{

			singleWheenSource.Play();
		}		
		
			
		else if(animation==9)
		{
			// Skipping while the clip is playing keeps repeated crash codes from restarting it.
			if(!crashSource.isPlaying)
			{
				crashSource.Play();
				
			}
			
		}
			
		else if(animation == 11)
		       {
				backLegSource.Play();
				
				}

			
		else if(animation == 12)
		       {
				breathingSource.Play();
				
				}
			}
		


		
		#endregion
		
		else if(animation==-2)
		{
			
			bgMusicAudioSource.Stop();
		}
	}

	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled == true)
		{
			buttonClickSource.Play();
		}
	}

	/// <summary>
	/// Stops the trot, walk and run sources whether or not sounds are enabled.
	/// </summary>
	public void stopWalkingSound()
	{
		trotClipSource.Stop();
		walkSource.Stop();
		runSource.Stop();
	}

}
