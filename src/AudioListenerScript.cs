/*
 * Central sound player. Awake gives each assigned clip its own AudioSource on this object, so
 * different sounds can overlap. Other scripts then ask for sounds through playMusic with an
 * integer code, or through playButtonClickSound or stopWalkingSound. Every play path checks
 * StaticVariables.soundsEnabled, while the stop codes -100 and -2 work outside that check. The
 * sources exist only after Awake, so these methods must not be called before this object has
 * awoken; DeerBahaviour finds this component on the HudCamera object in its Start.
 */
using UnityEngine;


public class AudioListenerScript : MonoBehaviour
{
    
    public AudioClip HowlingClip;

    public AudioClip DeathClip;


    public AudioClip bgMusic;
    public AudioClip tigerAttackClip;
    public AudioClip CrocodileAttackClip;
    public AudioClip LevelCompleteClip;
    public AudioClip LevelFailClip;
    public AudioClip eatingClip;
    public AudioClip buttonClick;
    public AudioClip tigerDeathClip;
    public AudioClip smallAttackClip;
    public AudioClip runClip;
    public AudioClip waterSplashClip;
    public AudioClip crashClip;
    public AudioClip ElephantClip;
    public AudioClip zebraClip;
    public AudioClip wolfClip;
    public AudioClip horseClip;
    public AudioClip elephentRoar;

    /// <summary>
    /// Filled only by Awake, each with one clip; none of these components is removed anywhere in
    /// this class.
    /// </summary>
    AudioSource HowlingSource, DeathSource, bgMusicAudioSource, tigerAttackSource, CrocodileAttackSource, LevelCompleteSource, LevelFailSource, eatingSource, buttonClickSource, tigerDeathSource, smallAttackSource, runSource, crashSource, waterSplashSource, ElephantSource, zebraSource, horseSource, wolfSource, elephentroarSource;


    /// <summary>
    /// Looping running sound, started by code 100 and silenced by code -100; it is separate from
    /// runSource, which stopWalkingSound stops.
    /// </summary>
    public AudioClip runningSound;
    AudioSource runningLion;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global, so this resets any slow motion left behind, such as the 0.3
        // scale DeerBahaviour sets during a kill.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Adds a new AudioSource component on every call; calling it twice for one clip would give two
    /// sources rather than reuse one.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource _audioSource = gameObject.AddComponent<AudioSource>();
        _audioSource.clip = clip;
        _audioSource.loop = loop;
        _audioSource.playOnAwake = playAwake;
        _audioSource.volume = vol;

        return _audioSource;
    }

    void Awake()
    {
        // Background music is the only source built looping with playOnAwake set; code -1 plays it
        // and code -2 stops it.
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
        tigerAttackSource = getAudioSource(tigerAttackClip, false, false, 1f);
        CrocodileAttackSource = getAudioSource(CrocodileAttackClip, false, false, 3f);
        LevelCompleteSource = getAudioSource(LevelCompleteClip, false, false, 1);
        LevelFailSource = getAudioSource(LevelFailClip, false, false, 1);
        eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
        tigerDeathSource = getAudioSource(tigerDeathClip, false, false, 1f);
        smallAttackSource = getAudioSource(smallAttackClip, false, false, 1f);
        crashSource = getAudioSource(crashClip, false, false, 1f);
        runSource = getAudioSource(runClip, false, false, 0.1f);
        waterSplashSource = getAudioSource(waterSplashClip, false, false, 1f);
        HowlingSource = getAudioSource(HowlingClip, false, false, 1f);
        ElephantSource = getAudioSource(ElephantClip, false, false, 1f);
         zebraSource = getAudioSource(zebraClip,false , false, 1f);
        horseSource = getAudioSource(horseClip, false, false, 1f);
        wolfSource = getAudioSource(wolfClip, false, false, 1f);
        DeathSource = getAudioSource(DeathClip, false,false,1f);
        elephentroarSource = getAudioSource(elephentRoar, false, false, 1f);









        buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
        // Built with loop on but playOnAwake off, so it stays silent until code 100 starts it.
        runningLion = getAudioSource(runningSound, true, false, 1f);
    }

    /// <summary>
    /// Maps one integer code to one sound. Codes 0, 1, 3, 4, 5 to 9 and 11 to 13 play only when
    /// their source is idle; codes 2, -1, 111, 121, 131, 141 and 500 to 502 call Play
    /// unconditionally, which restarts a sound already playing. Some sources share codes: 0 and 111
    /// both use the tiger attack, 131 and 501 the wolf, 141 and 502 the horse. Any other code does
    /// nothing.
    /// </summary>
    public void playMusic(int animation)
    {

        // Runs before the sound check, so the running loop stops even with sounds disabled; volume
        // and loop are cleared too, which is why code 100 restores both before playing.
        if (animation == -100)
        {
            runningLion.volume = 0f;
            runningLion.loop = false;
            runningLion.Stop();

        }
        if (StaticVariables.soundsEnabled)
        {

            // The isPlaying test is part of the condition, so while the tiger attack plays a code
            // 0 falls through, matches no later branch, and nothing happens.
            if (animation == 0 && !tigerAttackSource.isPlaying)
            {
                tigerAttackSource.Play();

            }
            else if (animation == 1 && !CrocodileAttackSource.isPlaying)
            {
                CrocodileAttackSource.Play();

            }
            else if (animation == 3 && !LevelCompleteSource.isPlaying)
            {
                LevelCompleteSource.Play();

            }
            else if (animation == 4 && !LevelFailSource.isPlaying)
            {
                LevelFailSource.Play();
            }
            else if (animation == 2)
            {
                eatingSource.Play();

            }
            else if (animation == -1)
            {
                bgMusicAudioSource.Play();

            }

            else if (animation == 111)
            {
                tigerAttackSource.Play();
            }

            else if (animation == 121)
            {
                elephentroarSource.Play();

            }
            else if (animation == 131)
            {
                wolfSource.Play();
            }
            else if (animation == 141)
            {
                horseSource.Play();
            }
            else if (animation == 500)
            {
                zebraSource.Play();
            }
            else if (animation == 501)
            {
                wolfSource.Play();
            }
            else if (animation == 502)
            {
                horseSource.Play();
            }

            else if (animation == 5)
            {
                if (!tigerDeathSource.isPlaying)
                {
                    tigerDeathSource.Play();
                }
            }
            else if (animation == 6)
            {
                if (!smallAttackSource.isPlaying)
                {
                    smallAttackSource.Play();
                }
            }
            else if (animation == 7)
            {
                if (!runSource.isPlaying)
                {
                    runSource.Play();
                }
            }
            else if (animation == 8)
            {
                if (!waterSplashSource.isPlaying)
                    waterSplashSource.Play();
            }
            else if (animation == 9)
            {
                if (!crashSource.isPlaying)
                {
                    crashSource.Play();
                }
            }
            
              else if (animation == 11)
              {
                  if (!HowlingSource.isPlaying)
                  {
                      HowlingSource.Play();
                  }
              }
              else if (animation == 12)
              {
                  if (!DeathSource.isPlaying)
                  {
                      DeathSource.Play();
                  }
              }
              else if (animation == 13)
              {
                  if (!ElephantSource.isPlaying)
                  {
                      ElephantSource.Play();
                  }
              }
              else if (animation == 100)
              {
                      // Guarded by isPlaying, so sending 100 every frame keeps one continuous loop
                      // instead of restarting it.
                      if (!runningLion.isPlaying)
                      {

                          runningLion.volume = 1f;
                          runningLion.loop = true;
                          runningLion.Play();

                      }
              }
        }

        else if (animation == -2)
        {

            // This branch is the else of the soundsEnabled check, so code -2 stops the background
            // music only when sounds are disabled; with sounds on, -2 matches nothing.
            print("stop bg music");
            bgMusicAudioSource.Stop();

        }

    }

    public void playButtonClickSound()
    {
        // Uses the same global sound switch as playMusic.
        if (StaticVariables.soundsEnabled)
        {
            buttonClickSource.Play();
        }
    }
    public void stopWalkingSound()
    {
        // Stops only the code 7 source; the looping runningLion source is stopped through code
        // -100 instead.
        runSource.Stop();
    }
}
