/*
 * Plays the game's music and sound effects from one persistent object. Short effects go through a
 * small pool of AudioSources added in Start, looping cues through loopSource, and randomized
 * effects through a separate efxSource. Each world track starts through MusicPlayRoutine, which
 * fades the current clip out, stores where it stopped so that track resumes there next time, then
 * fades the new one in. Hole end and running out of lives lower the music through static event
 * subscriptions made in Awake and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    #region singelton
    /// <summary>
    /// Set by the first instance to wake; later copies destroy their own GameObject.
    /// </summary>
    public static SoundManager instance = null;
    #endregion

    private AudioSource efxSource;
    public AudioSource musicSource;
    public AudioSource loopSource;

    [Header("UI Sounds")]
    public AudioClip buttonSelect;
    public AudioClip modalIn;
    public AudioClip modalOut;
    public AudioClip winHole;
    public AudioClip loseHole;
    public AudioClip completePlanet;
    public AudioClip cloudsRemoved;
    public AudioClip bubbleIn;
    public AudioClip starCount;
    public AudioClip rockets;
    public AudioClip equipItem;
    public AudioClip timeRunningOut;
    public AudioClip countDown;
    public AudioClip whistle;
    public AudioClip[] starEarned;

    [Header("Enviroment Sounds")]
    public AudioClip ballInHole;
    public AudioClip portal;

    [Header("Music")]
    public AudioClip titleScreenMusic;
    public AudioClip puttPuttWorldMusic;
    public AudioClip iceWorldMusic;
    public AudioClip tronWorldMusic;
    public AudioClip underWaterWorldMusic;
    public AudioClip crayonWorldMusic;
    public AudioClip asteroidWorldMusic;

    /// <summary>
    /// Playback position of each track when it was last faded out; it is passed back as the start
    /// time, so a world's music resumes instead of restarting.
    /// </summary>
    private float titleClipPos;
    private float puttPuttClipPos;
    private float iceClipPos;
    private float tronClipPos;
    private float underwaterClipPos;
    private float crayonClipPos;
    private float asteroidClipPos;

    /// <summary>
    /// Pool of effect channels sized in Awake from numOfChannels and filled in Start, so a
    /// Play2dClip call before Start finds null entries.
    /// </summary>
    private AudioSource[] effectsAudio;

    public float lowPitchRange = 0.95f;
    public float highPitchRange = 1.05f;
    public int numOfChannels = 4;
    public float fadeTime = 3f;
    [Range(0f, 1f)]
    public float maxMusicVolume = 0.75f;
    [Range(0f, 1f)]
    public float maxEffectsVolume = 1f;

    private void Awake()
    {

        if (instance == null)
        {
            instance = this;
        }

        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);


        effectsAudio = new AudioSource[numOfChannels];

        PuttControls.OutOfLivesEvent += LowerMusic;
        HoleTrigger.EndHole += LowerMusic;

    }

    private void OnDestroy()
    {
        PuttControls.OutOfLivesEvent -= LowerMusic;
        HoleTrigger.EndHole -= LowerMusic;
    }

    private void Start()
    {
        for(int i = 0; i < numOfChannels; i++)
        {
            effectsAudio[i] = gameObject.AddComponent<AudioSource>();
        }
        efxSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Takes the first idle channel in pool order and plays the clip at the current effects volume;
    /// if every channel is busy, the clip is dropped, not queued.
    /// </summary>
    public void Play2dClip(AudioClip clipToPlay)
    {
        for (int i = 0; i < effectsAudio.Length; i++)
        {
            if (!effectsAudio[i].isPlaying)
            {
                effectsAudio[i].volume = maxEffectsVolume;
                effectsAudio[i].clip = clipToPlay;
                effectsAudio[i].Play();
                break;
            }
        }
    }

    public void PlayLooping(AudioClip clip)
    {
        loopSource.clip = clip;
        loopSource.Play();
    }

    public void StopLooping()
    {
        loopSource.Stop();
    }

    /// <summary>
    /// Picks one of the given clips at random and plays it at a pitch between lowPitchRange and
    /// highPitchRange (0.95 to 1.05 by default); clips must not be empty. efxSource is a single
    /// source, so each call cuts off the previous randomized effect.
    /// </summary>
    public void RandomizeSfx(params AudioClip[] clips)
    {
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);
        efxSource.pitch = randomPitch;
        efxSource.clip = clips[randomIndex];
        efxSource.Play();
    }

    IEnumerator MusicPlayRoutine(AudioClip musicIn, float clipPosition = 0f)
    {
        
        if (musicSource.clip != null)
        {
            var currVol = musicSource.volume;

            // Subtracts currVol per second, so the fade-out lasts about one second whatever the
            // starting volume; from 0.75 the volume loses 0.75 times the frame time each frame.
            while (musicSource.volume > 0)
            {
                yield return null;
                musicSource.volume -= Time.deltaTime * currVol;
            }
            // Records where the outgoing clip stopped in that track's position field; a clip that
            // matches none of the tracks keeps no position.
            if (musicSource.clip == titleScreenMusic)
                titleClipPos = musicSource.time;
            if (musicSource.clip == puttPuttWorldMusic)
                puttPuttClipPos = musicSource.time;
            if (musicSource.clip == iceWorldMusic)
                iceClipPos = musicSource.time;
            if (musicSource.clip == tronWorldMusic)
                tronClipPos = musicSource.time;
            if (musicSource.clip == underWaterWorldMusic)
                underwaterClipPos = musicSource.time;
            if (musicSource.clip == crayonWorldMusic)
                crayonClipPos = musicSource.time;
            if (musicSource.clip == asteroidWorldMusic)
                asteroidClipPos = musicSource.time;
        }
        musicSource.loop = true;
        musicSource.clip = musicIn;
        musicSource.volume = 0;
        // Starting at the stored position resumes the track; a position of 0 starts it from the
        // top.
        musicSource.time = clipPosition;
        musicSource.Play();

        float finalVol = maxMusicVolume;

        while (musicSource.volume < maxMusicVolume)
        {
            yield return null;
            // Adds maxMusicVolume divided by fadeTime per second, so the fade-in takes fadeTime
            // seconds: with 0.75 and 3, the volume gains 0.25 per second.
            musicSource.volume += Time.deltaTime * finalVol / fadeTime;
        }
        // Clamps the overshoot from the last frame's step; the target follows the settings slider.
        musicSource.volume = maxMusicVolume;

    }

    /// <summary>
    /// Runs at hole end and when lives run out. While maxMusicVolume still equals its 0.75 default,
    /// the music drops to 0.3; otherwise it is set to the player's chosen maximum.
    /// </summary>
    private void LowerMusic()
    {
        if (maxMusicVolume != 0.75f) // defaults
        {
            musicSource.volume = maxMusicVolume;
        }
        else
        {
            musicSource.volume = 0.3f;

        }
    }

    /// <summary>
    /// Changes the level at once, and also the target that any running fade-in aims for.
    /// </summary>
    public void AdjustMusicVolume(float newVolume)
    {
        maxMusicVolume = newVolume;
        musicSource.volume = newVolume;
    }

    public void AdjustEffectsVolume(float newVolume)
    {
        // Only later Play2dClip calls use the new level; channels that are already playing keep
        // theirs.
        maxEffectsVolume = newVolume;
    }

    #region Public Methods
    
    // Start Music

    public void PlayTitleMusic()
    {
        // Stopping every coroutine first keeps an earlier fade from fighting the new one over
        // musicSource.volume.
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(titleScreenMusic, titleClipPos));
    }

    public void PlayPuttPuttWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(puttPuttWorldMusic, puttPuttClipPos));
    }

    public void PlayIceWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(iceWorldMusic, iceClipPos));
    }

    public void PlayTronWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(tronWorldMusic, tronClipPos));
    }

    public void PlayUnderWaterWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(underWaterWorldMusic, underwaterClipPos));

    }

    public void PlayAsteroidWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(asteroidWorldMusic, asteroidClipPos));
    }

    public void PlayCrayonWorldMusic()
    {
        StopAllCoroutines();
        StartCoroutine(MusicPlayRoutine(crayonWorldMusic, crayonClipPos));
    }




    // Play Sound Effects

    public void PlayButtonSelect()
    {
        Play2dClip(buttonSelect);
    }

    public void PlayCloudsRemoved()
    {
        Play2dClip(cloudsRemoved);
    }

    public void PlayModalIn()
    {
        Play2dClip(modalIn);
    }

    public void PlayModalOut()
    {
        Play2dClip(modalOut);
    }

    public void PlayWinHole()
    {
        Play2dClip(winHole);
    }

    public void PlayLoseHole()
    {
        Play2dClip(loseHole);
    }

    public void PlayCompletePlanet()
    {
        Play2dClip(completePlanet);
    }

    public void PlayBubbleIn()
    {
        Play2dClip(bubbleIn);

    }

    public void PlayStarCount()
    {
        Play2dClip(starCount);


    }

    public void PlayRockets()
    {
        Play2dClip(rockets);
    }

    public void PlayEquip()
    {
        Play2dClip(equipItem);
    }

    public void PlayTimeRunningOut()
    {
        // Uses loopSource rather than the effect pool, so the cue keeps sounding until StopLooping
        // is called.
        PlayLooping(timeRunningOut);
    }

    public void PlayCountdown()
    {
        Play2dClip(countDown);
    }

    public void PlayWhistle()
    {
        Play2dClip(whistle);
    }

    public void PlayStarEarned(int starNumber)
    {
        // starNumber is a zero-based index into starEarned and must be below its length.
        Play2dClip(starEarned[starNumber]);
    }

    public void PlayNotification(AudioClip clip)
    {
        Play2dClip(clip);
    }

    public void PlayBallInHole()
    {
        Play2dClip(ballInHole);
    }


    #endregion
}
