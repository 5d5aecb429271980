/*
 * Shows short in-game notifications in which a character portrait and a line of text slide and
 * fade in, then slide out. Events from putting, hole and out-of-bounds triggers become a numeric
 * message code, some only by chance. SetTextAndCharacter maps that code to a random line, picks a
 * portrait and sound by the current planet, and calls TweenIn for the timed show-and-hide.
 * PlaySelectedNotification shows a given text and character without the automatic hide.
 */
using System.Collections;
using System.Collections.Generic;
using CustomExtensions;
using UnityEngine;
using UnityEngine.UI;

public class Notifier : MonoBehaviour, ITweenInOut
{
    /// <summary>
    /// Notifications that PlaySelectedNotification is asked for by kind; the value is the character profile.
    /// </summary>
    public enum NotificationType
    {
        EnterYourName
    }

    [System.Serializable]
    public class HobbyCharacterNotificationProfile
    {
        public HobbyCharacters hobbyCharacter;
        public Sprite[] characterImages;
        public AudioClip[] characterSounds;
    }
    /// <summary>
    /// Indexed both by planet number (1 to 3) and by a random pick of 1 or 2, so entries must exist
    /// at those indexes.
    /// </summary>
    public HobbyCharacterNotificationProfile[] characterProfiles;

    [TextArea] public string[] badHit;
    [TextArea] public string[] okayHit;
    [TextArea] public string[] goodHit;
    [TextArea] public string[] outOfBounds;
    [TextArea] public string[] lose;
    [TextArea] public string[] win;
    [TextArea] public string[] tryHarder;
    [TextArea] public string[] holeInOne;
    [TextArea] public string[] lastHeart;

    static Notifier s_instance;
    public static Notifier Instance { get { return s_instance; } }

    public Text notificationText;
    public Image pocketWatchCharacter;
    public RectTransform MoveToRect;
    public RectTransform MoveBackRect;

    /// <summary>
    /// Handle to the running show-and-hide sequence, kept so a newer notification can stop the
    /// older one's pending hide.
    /// </summary>
    Coroutine tweenInRoutine;

    void Awake()
    {
        if (s_instance == null)
        {
            s_instance = this;
        }
    }

    void OnEnable()
    {
        // Each subscription is paired with a removal in OnDisable, so a disabled notifier gets no
        // events and re-enabling adds no duplicate handlers.
        PuttControls.OnBallHit += AnnounceOnHit;
        PuttControls.OnBallStop += AnnounceOnStop;
        HoleTrigger.EndHole += AnnounceOnWin;
        PuttControls.OutOfLivesEvent += AnnounceOnLose;
        OutOfBoundsTrigger.OnOutOfBoundsHit += AnnounceOnOutOfBounds;
    }

    void OnDisable()
    {
        PuttControls.OnBallHit -= AnnounceOnHit;
        PuttControls.OnBallStop -= AnnounceOnStop;
        HoleTrigger.EndHole -= AnnounceOnWin;
        PuttControls.OutOfLivesEvent -= AnnounceOnLose;
        OutOfBoundsTrigger.OnOutOfBoundsHit -= AnnounceOnOutOfBounds;
    }

    void Start()
    {
        gameObject.GetComponent<CanvasGroup>().alpha = 0;
    }

    void AnnounceOnHit()
    {
        // Range(0, 10) yields 0 to 9, so four of ten values pass, about a 40% chance; the "< 5"
        // checks below pass about half the time.
        if (Random.Range(0, 10) < 4)
        {
            SetTextAndCharacter(Random.Range(1, 3));    //BadHit or OkayHit only
        }
    }

    void AnnounceOnStop()
    {
        if (PuttControls.Instance.Lives == 1)       //Last Heart
        {
            SetTextAndCharacter(8);
        }

    }

    void AnnounceOnWin()
    {
        if (Random.Range(0, 10) < 5)
        {
            SetTextAndCharacter(5); //Win
        }
    }

    void AnnounceOnLose()
    {
        if (Random.Range(0, 10) < 5)
        {
            SetTextAndCharacter(6); //Lose
        }
    }

    void AnnounceOnOutOfBounds()
    {
        SetTextAndCharacter(4);     //Out of Bounds
    }

    IEnumerator TweenInRoutine()
    {
        CancelTweens();
        gameObject.AlphaIn();

        // The portrait bounces in only after the panel has finished sliding.
        gameObject.SlideInRight(MoveToRect).setOnComplete(() =>
        {
            pocketWatchCharacter.gameObject.BounceIn();
        });

        yield return new WaitForSeconds(0.2f);

        notificationText.gameObject.AlphaTextIn();

        // Hides itself three seconds after the text starts fading in; TweenIn stopping this
        // coroutine is what restarts the countdown for a newer message.
        yield return new WaitForSeconds(3f);
        TweenOut();
    }

    public void TweenIn()
    {
        if (tweenInRoutine != null)
        {
            StopCoroutine(tweenInRoutine);
        }
        tweenInRoutine = StartCoroutine(TweenInRoutine());
    }

    public void TweenOut()
    {
        gameObject.SlideOutLeft(MoveBackRect);
        gameObject.AlphaOut();
    }

    public void TweenOutDelay(float time)
    {
        Invoke("TweenOut", time);
    }

    public string PlayRandomString(string[] array)
    {
        // Integer Range excludes the upper bound, so n runs from 0 to Length - 1; the array needs
        // at least one entry.
        int n = Random.Range(0, array.Length);
        return array[n];
    }

    void SetTextAndCharacter(int range)
    {
        // Codes outside 1 to 8, such as 0 or 9, fall to default and show a tryHarder line.
        switch (range)
        {
            default:
                notificationText.text = PlayRandomString(tryHarder);
                break;
            case 1:
                notificationText.text = PlayRandomString(badHit);
                break;
            case 2:
                notificationText.text = PlayRandomString(okayHit);
                break;
            case 3:
                notificationText.text = PlayRandomString(goodHit);
                break;
            case 4:
                notificationText.text = PlayRandomString(outOfBounds);
                break;
            case 5:
                notificationText.text = PlayRandomString(win);
                break;
            case 6:
                notificationText.text = PlayRandomString(lose);
                break;
            case 7:
                notificationText.text = PlayRandomString(holeInOne);
                break;
            case 8:
                notificationText.text = PlayRandomString(lastHeart);
                break;
        }

        switch (UniverseData.Instance.CurrentPlanet)
        {
            // Planets other than 1 to 3 borrow profile 1 or 2 at random (Range(1, 3) excludes 3)
            // for both portrait and sound, and return early so the shared sound line below, which
            // indexes by CurrentPlanet, is never reached.
            default:
                int random = Random.Range(1, 3);

                pocketWatchCharacter.sprite = characterProfiles[random].characterImages[Random.Range(0, characterProfiles[random].characterImages.Length)];
                SoundManager.instance.PlayNotification(characterProfiles[random].characterSounds[Random.Range(0, characterProfiles[random].characterSounds.Length)]);
                TweenIn();
                return;
            case 1:
                pocketWatchCharacter.sprite = characterProfiles[1].characterImages[Random.Range(0, characterProfiles[1].characterImages.Length)];
                break;
            case 2:
                pocketWatchCharacter.sprite = characterProfiles[2].characterImages[Random.Range(0, characterProfiles[2].characterImages.Length)];
                break;
            case 3:
                pocketWatchCharacter.sprite = characterProfiles[3].characterImages[Random.Range(0, characterProfiles[3].characterImages.Length)];
                break;
        }

        // For planets 1 to 3 the sound comes from the same profile as the portrait; planet 2, for
        // example, uses characterProfiles[2] for both.
        SoundManager.instance.PlayNotification(characterProfiles[UniverseData.Instance.CurrentPlanet].characterSounds[Random.Range(0, characterProfiles[UniverseData.Instance.CurrentPlanet].characterSounds.Length)]);
        TweenIn();
    }

    public void PlaySelectedNotification(int character, string textToSay)
    {
        // Same entrance as TweenInRoutine but done inline: the pending coroutine is stopped and no
        // timed hide is scheduled, so the message stays until TweenOut or TweenOutDelay runs.
        pocketWatchCharacter.sprite = characterProfiles[character].characterImages[Random.Range(0, characterProfiles[character].characterImages.Length)];
        notificationText.text = textToSay;

        if (tweenInRoutine != null)
        {
            StopCoroutine(tweenInRoutine);
        }
        CancelTweens();

        gameObject.AlphaIn();

        gameObject.SlideInRight(MoveToRect).setOnComplete(() =>
        {
            
            pocketWatchCharacter.gameObject.BounceIn();
        });

		// Play the selected sound
		SoundManager.instance.PlayNotification(characterProfiles[character].characterSounds[Random.Range(0, characterProfiles[character].characterSounds.Length)]);

        // The 0.2 s delay matches the wait TweenInRoutine uses before fading in the text.
        notificationText.gameObject.AlphaTextIn().setDelay(0.2f);
    }

    void CancelTweens()
    {
        // Clears every tween on the panel, text and portrait so a new sequence does not compete
        // with half-finished ones.
        LeanTween.cancel(gameObject);
        LeanTween.cancel(notificationText.gameObject);
        LeanTween.cancel(pocketWatchCharacter.gameObject);
    }
}
