/*
 * Acts as the central controller for a mini golf game. It loads and saves the player's progress as
 * JSON in the persistent data path, counts stars per hole and per planet, swaps ball and putter
 * prefabs, tracks the current GameState and sets the play button's label. Awake sets the static
 * instance, loads the saved data (which also recomputes star totals) and subscribes handlers to
 * static events on WorldRotater and TouchInputManager, and OnDestroy removes all six of them.
 * Planet changes run as coroutines: they destroy the loaded planet, instantiate the chosen planet
 * prefab under UniverseData, save, and then have UniverseData read the new planet. Most queries
 * index PlayersData by hole and planetState by planet, so callers must pass in-range indexes.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System.IO;


/// <summary>
/// Other scripts reach this component through the static Instance, which holds whichever instance
/// ran Awake most recently.
/// </summary>
public class PuttPuttWorld : MonoBehaviour
{
    /// <summary>
    /// SetupYoutube sets this player's url from YoutubeLinks[PlanetNumber], so YoutubeLinks needs
    /// an entry for every planet number that can be active.
    /// </summary>
    public YoutubePlayer YoutubePlayBack;//videos without adds
    public string[] YoutubeLinks;
    /// <summary>
    /// True while the video panel is shown; SetupYoutube reads it to switch between opening and
    /// closing the panel.
    /// </summary>
    public bool youtube;
    [FormerlySerializedAs("TotalStarValue")]
    public UnityEngine.UI.Text TotalStarText;
    public UnityPuttPutt UnityAR2D;
    public TutorialStarter tutorialStarter;
    /// <summary>
    /// Allocated only by RunPlanetStars and null until then, so NotificationEvent must not run
    /// before RunPlanetStars.
    /// </summary>
    int[] CurrentStarCount;
    public Transform CelebrateParticlesFlameTransform;
    public HoleCelebration holeCelebration;
    public GameObject CelebrateBall;
    public Asteroid AsteroidMap;
    /// <summary>
    /// Chooses between the hole start position with hearts and the asteroid start position without
    /// hearts in TurnControllsOn; GalaxyMap and WorldMap reset it to false.
    /// </summary>
    public bool inEndlessMode;
    /// <summary>
    /// When true, StartClubsandBalls calls StarCheat and TotalStars skips the milestone
    /// notifications.
    /// </summary>
    public bool addStars;
    /// <summary>
    /// Index into SolarSystem; PlanetNumber then picks the planet prefab that LoadDataGame loads
    /// and the video link.
    /// </summary>
    public int SolarSystemNumber;
    public int PlanetNumber;
    public SolarSystemData[] SolarSystem;
    public bool RunReloader;
    public WorldRotater worldRotater;
    public bool isRunningTut;
    /// <summary>
    /// Holds the material taken from the current putter's renderer, which is handed to PuttControls
    /// as the arrow material.
    /// </summary>
    public Material mat;
    public GameObject GolfBallPoistion;//hear is where you will add balls
    public GameObject PutterPoistion;//hear is where you will add putters
    public Rigidbody GolfBallRigi;
    public GameObject gameBall;
    public GameObject putter;
    private static PuttPuttWorld s_instance;

    //Controls
    public GameObject Controlls;

    //jewels
    public JewelManager jewelManager;

    /// <summary>
    /// Per-planet star totals rebuilt by RunPlanetStars; the four slots match its four hard-coded
    /// hole ranges.
    /// </summary>
    public int[] PlanetStarCount = new int[4];
    /// <summary>
    /// The whole save state. LoadGameData replaces it with the deserialized file, and every
    /// SaveGameData writes all of it.
    /// </summary>
    public PlayerDataObject CurrentPlayersData;
    /// <summary>
    /// Index into PlayersData used by SaveStroke and the neighbour checks; it is separate from
    /// UniverseData's CurrentHole and ActualHoleNumber.
    /// </summary>
    public int CurrentHole;
    public string GolfBall = "GolfBall";
    public string GolfClub = "GolfClub";
    // Save system variables.
    String gameDataProjectFilePath = "/StreamingAssets/data.json";
    /// <summary>
    /// Combined with Application.persistentDataPath for both loading and saving.
    /// </summary>
    String gameDataFileName = "data.json";
    public GameObject Youtube;
    public GameState CurrentState;
    /// <summary>
    /// Set by GetShopBeforeOpenState and restored by CloseShopBackToState when the shop closes.
    /// </summary>
    public GameState BeforeShopOpenState;
    /// <summary>
    /// The video panel's scale as set in the scene, captured in Awake; the panel is zeroed when
    /// hidden, and the open tween grows it back to this size.
    /// </summary>
    Vector3 size;
    public GameObject videoBG;
    public GameObject flagAnim;

    public Button playButton;
    public Button galaxyButton;
    public Text playButtonText;
    /// <summary>
    /// LockButton, PlayButton and CloseShopBackToState read the current value, and the one-line
    /// state methods near the end of the class set it.
    /// </summary>
    public enum GameState
    {
        Loading,
        Saving,
        WorldMap,
        Setup,
        Playing,
        EndHole,
        Trans,
        Settings,
        Shop,
        GalaxyMap,
        AsteroidMap
    }

    public static PuttPuttWorld Instance
    {
        get { return s_instance; }
    }

    public delegate void PlanetReloaded();
    /// <summary>
    /// ReloadData raises this, after a null check, before it destroys the loaded planet.
    /// </summary>
    public static event PlanetReloaded ReloadedPlanet;

    /// <summary>
    /// Serialized with the save data; it has the same shape as HeartClub, whose lock timer is
    /// handled by the methods in this class.
    /// </summary>
    [Serializable]
    public class StarClub
    {
        public ClubState starClubState;
        public enum ClubState
        {
            equiped,
            locked,
            unlocked
        }

        public DateTime TimeStarted;
        public DateTime TimeEnded;
        public TimeSpan TimeLeft;

        public int amountUsed; //this is to get the locked state.
        public bool startedTimer = false; //this is on the start of the timer stays true once pressed from the beginning
    }

    /// <summary>
    /// Serialized club state: EquipedHeartClub moves it from unlocked to equiped, three uses lock
    /// it with a six-hour timer, and HeartClubTimerCheck returns it to unlocked once that time has
    /// passed.
    /// </summary>
    [Serializable]
    public class HeartClub
    {
        public ClubState heartClubState;
        public enum ClubState
        {
            equiped,
            locked,
            unlocked
        }
        public DateTime TimeStarted;
        public DateTime TimeEnded;
        public TimeSpan TimeLeft;

        public int amountUsed; //this is to get the locked state.
        public bool startedTimer = false; //this is on the start of the timer stays true once pressed from the beginning
    }

    /// <summary>
    /// Marks hole 0 as completed so that hole 1 passes UnlockedLevel, which requires the previous
    /// hole to be complete; this change stays in memory until the next save.
    /// </summary>
    private void FirstStagesUnlocked()
    {
        CurrentPlayersData.PlayersData[0].Completed = true;
    }

    /// <summary>
    /// Per-planet flags matched by index to amountToCheck thresholds; NotificationEvent sets flag i
    /// when the planet's star count equals amountToCheck[i].
    /// </summary>
    [Serializable]
    public class NotifiCheck
    {
        public bool[] planetNotifiCheck = new bool[4];
        public int[] amountToCheck = new int[4];
    }

    /// <summary>
    /// Endless-mode record; GetCurrenHighScore reads highscore and SaveScore raises it.
    /// </summary>
    [Serializable]
    public class AsteroidScore
    {
        public int highscore;
        public DateTime DateTime;
        public int strokes;
        public int amountUsed; //this is to get the locked state.
    }

    /// <summary>
    /// Scene references for the asteroid map; Awake passes the parent and map object to
    /// worldRotater, and BallPoistion is the start point in endless mode.
    /// </summary>
    [Serializable]
    public class Asteroid
    {
        public GameObject UjniverseAsteroid;
        public GameObject AsteroidParent;
        public GameObject AsteroidObj;
        public AsteroidScore highscore;
        public Transform CameraPostion;
        public Transform BallPoistion;
    }

    public int GetCurrenHighScore()
    {
        return CurrentPlayersData.EndlessModeData.highscore;
    }

    /// <summary>
    /// Only a strictly higher score is stored, saved and submitted. For example, with 12 stored, a
    /// new 12 takes the else branch and only shows the leaderboard and the end modal.
    /// </summary>
    public void SaveScore(int highscore)
    {
        if (highscore > CurrentPlayersData.EndlessModeData.highscore)
        {
            CurrentPlayersData.EndlessModeData.highscore = highscore;
            SaveGameData();
            LeaderboardManager.Instance.SubmitScoreToGPGS(highscore);
            LeaderboardManager.Instance.ShowGPGSLeaderboard();
        }
        else
        {
            //show some type of ui
            LeaderboardManager.Instance.ShowGPGSLeaderboard();
            UIMain.Instance.asteroidEndModal.Show();
        }
    }

    /// <summary>
    /// LoadGameData must run before anything reads CurrentPlayersData. It calls TotalStars, so
    /// TotalStarText has to be assigned by this point.
    /// </summary>
    private void Awake()
    {
        s_instance = this; //this is for getting other script easier

        LoadGameData();
        CurrentState = GameState.WorldMap;

        size = Youtube.transform.localScale;
        // These events are static, so they keep a reference to this component until OnDestroy
        // unsubscribes it.
        WorldRotater.PuttButtonPressed += SaveCurrentPlayedPlanet;
        WorldRotater.PlayLevel += PlayButton;
        WorldRotater.LockLevel += LockButton;
        TouchInputManager.SwipedRight += InteractableButton;
        TouchInputManager.SwipedLeft += InteractableButton;
        WorldRotater.AsteroidButtonPressed += SetAsteroidButtons;
        worldRotater.AsteroidParent = AsteroidMap.AsteroidParent;
        worldRotater.AsteroidMapObj = AsteroidMap.AsteroidObj;
    }

    /// <summary>
    /// Copies UniverseData's current planet into the save data and into PlanetNumber; writing it
    /// back to UniverseData leaves the same value. Nothing is written to disk here.
    /// </summary>
    public void SaveCurrentPlayedPlanet()
    {
        CurrentPlayersData.PlanetPlayed = UniverseData.Instance.CurrentPlanet;
        PlanetNumber = CurrentPlayersData.PlanetPlayed;
        UniverseData.Instance.CurrentPlanet = PlanetNumber;
    }

    /// <summary>
    /// PlanetNumber is set before the coroutine starts because LoadDataGame reads it after its
    /// first wait to choose the prefab.
    /// </summary>
    public void LoadLastPlanetPlayed()
    {
        PlanetNumber = CurrentPlayersData.PlanetPlayed;
        GameStartLoadingData();
        UniverseData.Instance.CurrentPlanet = CurrentPlayersData.PlanetPlayed;
    }

    void SetSlider()
    {
        worldRotater.RotateSlider(CurrentPlayersData.HolePlayed);
    }
    //adds to interstitial ads
    public void PlusAdd()
    {
        // Counts toward the next interstitial ad; the counter is persisted with the next
        // SaveGameData.
        CurrentPlayersData.Adcounter++;
    }
    //checks fot when ads get played
    public bool CheckAdCount()
    {
        // Fires on every third count. For example, after three PlusAdd calls this returns true and
        // resets the counter to 0, so the next two checks return false.
        if (CurrentPlayersData.Adcounter >= 3)
        {
            Debug.Log("true to play ad");
            CurrentPlayersData.Adcounter = 0;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Rebuilds the ball and putter from the saved names, falling back to the default resource
    /// names when a saved name is empty. It runs after the planet is instantiated in LoadDataGame.
    /// </summary>
    private void StartClubsandBalls()
    {
        PuttControls.Instance.ArrowMat = mat;
        //add all clubs and balls
        if (CurrentPlayersData.CurrentBall == string.Empty)
        {
            AddGolf(GolfBall);
        }
        else
        {
            AddGolf(CurrentPlayersData.CurrentBall);
        }
        if (CurrentPlayersData.CurrentClub == string.Empty)
        {
            AddPutter(GolfClub);
        }
        else
        {
            AddPutter(CurrentPlayersData.CurrentClub);
        }

        if (addStars)
        {
            StarCheat();
        }
    }

    #region HeartClub
    /// <summary>
    /// True only while the heart club is equiped; locked and unlocked both give false.
    /// </summary>
    public bool ClubExtraHeart()
    {
        if ((CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.locked || CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.unlocked))
        {
            return false;
        }
        return true;
    }

    public void EquipedHeartClub()
    {
        if (CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.unlocked && CurrentPlayersData.CurrentClub == "HeartClub")
        {
            CurrentPlayersData.HeartClubInfo.heartClubState = HeartClub.ClubState.equiped;
        }
    }

    /// <summary>
    /// startedTimer stops a running lock from being restarted. The end time is six hours after the
    /// local time when the lock starts.
    /// </summary>
    public void StartHeartClubTimer()
    {
        if (CurrentPlayersData.HeartClubInfo.startedTimer == false && CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.equiped)
        {
            CurrentPlayersData.HeartClubInfo.heartClubState = HeartClub.ClubState.locked;
            CurrentPlayersData.HeartClubInfo.TimeStarted = System.DateTime.Now;
            CurrentPlayersData.HeartClubInfo.TimeEnded = CurrentPlayersData.HeartClubInfo.TimeStarted.AddHours(6);
            CurrentPlayersData.HeartClubInfo.startedTimer = true;
        }
    }

    /// <summary>
    /// Counts uses only while the club is equiped. The equality test starts the timer exactly when
    /// the count reaches 3.
    /// </summary>
    public void AddHeartClubAmount()
    {
        if (CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.equiped)
        {
            CurrentPlayersData.HeartClubInfo.amountUsed += 1;
            if (CurrentPlayersData.HeartClubInfo.amountUsed == 3)
            {
                StartHeartClubTimer();
            }
        }
    }

    /// <summary>
    /// TimeLeft is the end time minus now. For example, one hour after locking, six hours minus one
    /// gives five hours left; once it is zero or negative, the club unlocks and startedTimer clears
    /// so a later lock can start a new timer.
    /// </summary>
    public void HeartClubTimerCheck()
    {
        if (CurrentPlayersData.HeartClubInfo.startedTimer && CurrentPlayersData.HeartClubInfo.heartClubState == HeartClub.ClubState.locked)
        {
            CurrentPlayersData.HeartClubInfo.TimeLeft = CurrentPlayersData.HeartClubInfo.TimeEnded.Subtract(System.DateTime.Now);

            if (CurrentPlayersData.HeartClubInfo.TimeLeft <= TimeSpan.Zero)
            {
                CurrentPlayersData.HeartClubInfo.heartClubState = HeartClub.ClubState.unlocked;
                CurrentPlayersData.HeartClubInfo.startedTimer = false;
            }
        }
    }
    #endregion

    public void RotateToCurrentPlanet()
    {
        worldRotater.RotateSlider(UniverseData.Instance.CurrentPlanet);
    }

    /// <summary>
    /// The absolute gap between total stars and the requirement of a planet in SolarSystem[0]. For
    /// example, a requirement of 20 gives 5 both for 15 stars and for 25 stars.
    /// </summary>
    public int StarLockCount(int planet)
    {
        return Mathf.Abs(CurrentPlayersData.totalStars - SolarSystem[0].Planets[planet].StarsToUnlock);
    }

    /// <summary>
    /// Returns the planet count of the active solar system, the same value as
    /// GetSolarSystemPlanetLegnth.
    /// </summary>
    public int SliderMaxValue()
    {
        //Checks the solar number for the amount of planets in use 
        return SolarSystem[SolarSystemNumber].Planets.Length;
    }

    /// <summary>
    /// Saves the ball name, replaces the visible ball with a new prefab instance at
    /// GolfBallPoistion's origin, and copies the ball's physics settings onto the shared
    /// GolfBallRigi rather than onto the prefab.
    /// </summary>
    public void AddGolf(string name)
    {
        //goes of string names in ProjectsDesign->Resources->Scriptable objects(in resources for the actual names)
        CurrentPlayersData.CurrentBall = name;

        //find the ball or the clug that match
        BallData BallData = ShopObjectLibrary.instance.GetBallDataByString(name);
        if (gameBall != null)
        {
            Destroy(gameBall);
        }
        //add ball and Rigibody
        gameBall = Instantiate(BallData.Prefab);
        gameBall.transform.parent = GolfBallPoistion.transform;
        gameBall.transform.localPosition = Vector3.zero;

        GolfBallRigi.gameObject.transform.eulerAngles = Vector3.zero;
        GolfBallRigi.mass = BallData.Mass;
        GolfBallRigi.drag = BallData.Drag;
        GolfBallRigi.angularDrag = BallData.AngularDrag;
        GolfBallRigi.useGravity = BallData.UseGravity;
        GolfBallRigi.isKinematic = BallData.IsKinematic;
        // RigidbodyConstraints is a flags enum, so OR merges the per-axis freeze settings from the
        // ball data.
        GolfBallRigi.constraints = BallData.x | BallData.y | BallData.z;

        GolfBallRigi.gameObject.transform.rotation = Quaternion.identity;
        GolfBallPoistion.transform.rotation = Quaternion.identity;
        if (CelebrateBall != null)
        {
            Destroy(CelebrateBall);
        }
        // A second instance of the same prefab is made for the hole celebration. It is hidden,
        // tagged and given to holeCelebration so the celebration shows the equipped ball.
        CelebrateBall = Instantiate(BallData.Prefab);// //add GameBall for the celebrate ball
        // FacingForward is disabled on the celebration copy so it doesn't reorient while parented
        // to the particle transform.
        if (CelebrateBall.GetComponentInChildren<FacingForward>() != null)
        {
            CelebrateBall.GetComponentInChildren<FacingForward>().enabled = false;
        }
        CelebrateBall.transform.parent = CelebrateParticlesFlameTransform;
        CelebrateBall.transform.localPosition = Vector3.zero;
        CelebrateBall.SetActive(false);
        CelebrateBall.tag = "celebrateBall";
        holeCelebration.Ball = CelebrateBall;

        //add sounds for objects
        if (BallData.HitSound != null)
        {
            // Sounds are only overwritten when the ball supplies one, so a ball without a sound
            // keeps the previous ball's sound.
            PuttControls.Instance.HitSFX = BallData.HitSound;
        }
        if (BallData.HoleInSound != null)
        {
            SoundManager.instance.ballInHole = BallData.HoleInSound;
        }
    }

    /// <summary>
    /// Saves the club name, replaces the putter instance under PutterPoistion, and sets the arrow
    /// material and visibility on PuttControls.
    /// </summary>
    public void AddPutter(string name)
    {
        CurrentPlayersData.CurrentClub = name;
        //make sure the putter is the same even if it is not visable
        ClubData ClubData = ShopObjectLibrary.instance.GetClubByString(name);
        Destroy(putter);
        putter = Instantiate(ClubData.Prefab, PutterPoistion.transform);
        //this is for the putter making the right color (visable or not)
        if (putter.GetComponentInChildren<MeshRenderer>() != null)
        {
            MeshRenderer PutterColor = putter.GetComponentInChildren<MeshRenderer>();
            mat = PutterColor.material;
        }
        // Checked after the MeshRenderer, so a putter with both renderer types takes its material
        // from the skinned one; with neither, mat keeps its previous value.
        if (putter.GetComponentInChildren<SkinnedMeshRenderer>() != null)
        {
            SkinnedMeshRenderer PutterColor = putter.GetComponentInChildren<SkinnedMeshRenderer>();
            mat = PutterColor.material;
        }
        PuttControls.Instance.ArrowMat = mat;

        // Visible clubs clear the arrow material. Other clubs keep the material set above and are
        // scaled to three times their size.
        if (ClubData.Visible == true)
        {
            PuttControls.Instance.isPutterVisible = true;
            PuttControls.Instance.ArrowMat = null;
        }
        else
        {
            //lesser putter size that is to fit the mini golf vibe
            putter.transform.localScale = (Vector3.one * 3);
        }

        //add sounds for objects
        if (ClubData.SwooshSound != null)
        {
            PuttControls.Instance.SwingSFX = ClubData.SwooshSound;
        }
    }

    /// <summary>
    /// Records a finished attempt on PlayersData[CurrentHole]. Completed and the stroke count are
    /// overwritten with the latest attempt, but each star only turns on, never off.
    /// </summary>
    public void SaveStroke(bool completed, bool star1, bool star2, bool star3, bool star4)
    {
        CurrentPlayersData.PlayersData[CurrentHole].Completed = completed; //this is for completing you get all the stars

        CurrentPlayersData.PlayersData[CurrentHole].DateTime = System.DateTime.Now;

        // This if/else chain keeps a star that was earned earlier. For example, if Star2 was saved
        // true and a replay reports star2 false, Star2 stays true.
        if (CurrentPlayersData.PlayersData[CurrentHole].Star1 == true)
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star1 = true;
        }
        else
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star1 = star1;
        }

        if (CurrentPlayersData.PlayersData[CurrentHole].Star2 == true)
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star2 = true;
        }
        else
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star2 = star2;
        }

        if (CurrentPlayersData.PlayersData[CurrentHole].Star3 == true)
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star3 = true;
        }
        else
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star3 = star3;
        }

        if (CurrentPlayersData.PlayersData[CurrentHole].Star4 == true)
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star4 = true;
        }
        else
        {
            CurrentPlayersData.PlayersData[CurrentHole].Star4 = star4;
        }
        // HolePlayed comes from UniverseData's hole number, while the row written above is chosen
        // by this class's CurrentHole.
        CurrentPlayersData.HolePlayed = UniverseData.Instance.CurrentHole;
        CurrentPlayersData.PlayersData[CurrentHole].stroke = PuttControls.Instance.strokeCout;
        CurrentPlayersData.PlayersData[CurrentHole].timesPlayed++;
        TotalStars(); //this is to add up the players total amount of stars
        SaveGameData(); //save 
    }

    /// <summary>
    /// Recomputes the total from scratch over every PlayersData slot, each adding 0 to 4. It needs
    /// every slot to hold an instance.
    /// </summary>
    public void TotalStars() //Check for the total starts from playerdata
    {
        CurrentPlayersData.totalStars = 0;
        //total stars from all of them combined
        for (int i = 0; i < CurrentPlayersData.PlayersData.Length; i++)
        {
            if (CurrentPlayersData.PlayersData[i].Star1 == true)
            {
                CurrentPlayersData.totalStars += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star2 == true)
            {
                CurrentPlayersData.totalStars += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star3 == true)
            {
                CurrentPlayersData.totalStars += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star4 == true)
            {
                CurrentPlayersData.totalStars += 1;
            }
        }

        TotalStarText.text = CurrentPlayersData.totalStars.ToString();

        //Notifications
        if (addStars == false)
        {
            // Each milestone flag fires once and then stays set. The thresholds are 20, 60 and 80,
            // and one call can fire several: going from 0 to 65 stars shows the first two
            // notifications.
            if (CurrentPlayersData.totalStars >= 20 && CurrentPlayersData.Stars20 == false)
            {
                CurrentPlayersData.Stars20 = true;
                Notifier.Instance.PlaySelectedNotification(3, "We unlocked another Planet! Press the Galaxy Button!");
                // Invoke looks the method up by its name string, so renaming TweenOutP would stop
                // the notification from tweening out without a compile error.
                Invoke("TweenOutP", 3);
                SaveGameData();
            }
            if (CurrentPlayersData.totalStars >= 60 && CurrentPlayersData.Stars40 == false)
            {
                CurrentPlayersData.Stars40 = true;
                Notifier.Instance.PlaySelectedNotification(2, "We unlocked another Planet! Press the Galaxy Button!");
                Invoke("TweenOutP", 3);
                SaveGameData();
            }
            if (CurrentPlayersData.totalStars >= 80 && CurrentPlayersData.Stars60 == false)
            {
                CurrentPlayersData.Stars60 = true;
                Notifier.Instance.PlaySelectedNotification(1, "We unlocked another Planet! Press the Galaxy Button!");
                Invoke("TweenOutP", 3);
                SaveGameData();
            }
        }
    }

    private void TweenOutP()
    {
        Notifier.Instance.TweenOut();
    }

    /// <summary>
    /// Called through WorldRotater.LockLevel. The map states lock the button, while the asteroid
    /// map keeps it usable with a visit label.
    /// </summary>
    public void LockButton()
    {
        if (CurrentState == GameState.WorldMap)
        {
            playButton.interactable = false;
            playButtonText.text = "locked";
        }
        if (CurrentState == GameState.GalaxyMap)
        {
            playButton.interactable = false;
            playButtonText.text = "locked";
        }

        if (CurrentState == GameState.AsteroidMap)
        {
            playButton.interactable = true;
            playButtonText.text = "visit";
        }
    }

    /// <summary>
    /// Called through WorldRotater.AsteroidButtonPressed, in any state.
    /// </summary>
    public void SetAsteroidButtons()
    {
        playButton.interactable = true;
        playButtonText.text = "Visit";
    }

    /// <summary>
    /// Called through WorldRotater.PlayLevel. In the galaxy map the label and interactability
    /// follow the saved planetState of the selected planet, and in other states the button is left
    /// as it was.
    /// </summary>
    public void PlayButton()
    {
        if (CurrentState == GameState.WorldMap)
        {
            playButton.interactable = true;
            playButtonText.text = "visit";
        }
        if (CurrentState == GameState.GalaxyMap)
        {
            if (CurrenPlanetState(UniverseData.Instance.CurrentPlanet) == (int)PlayerDataObject.PlanetStates.Locked) //player needs to get stars for this planet
            {
                playButton.interactable = false;

                playButtonText.text = "locked";
            }
            if (CurrenPlanetState(UniverseData.Instance.CurrentPlanet) == (int)PlayerDataObject.PlanetStates.Unlocked) //player is abvle to play the planet without unlocking
            {
                playButton.interactable = true;
                playButtonText.text = "planet";
            }
            if (CurrenPlanetState(UniverseData.Instance.CurrentPlanet) == (int)PlayerDataObject.PlanetStates.readyToUnlock) //player needs to unlock teh planet
            {
                playButton.interactable = true;
                playButtonText.text = "unlock";
            }
        }
    }

    public string GetPlanetName()
    {
        return SolarSystem[SolarSystemNumber].Planets[UniverseData.Instance.CurrentPlanet].PlanetName;
    }

    /// <summary>
    /// Every swipe disables the button. Only PlayButton, LockButton or SetAsteroidButtons enable it
    /// again.
    /// </summary>
    public void InteractableButton()
    {
        playButton.interactable = false;
    }

    /// <summary>
    /// Compares the total stars with UniverseData's unlock requirement for the currently selected
    /// planet.
    /// </summary>
    public bool PlanetCheck()
    {
        if (CurrentPlayersData.totalStars >= UniverseData.Instance.PlanetsInfo[UniverseData.Instance.CurrentPlanet].data.StarsUnlock)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Recounts before returning; PlanetStarTotal instead returns the count cached by the last
    /// RunPlanetStars.
    /// </summary>
    public int TotalStartForPlanet(int planet)
    {
        RunPlanetStars();
        return PlanetStarCount[planet];
    }

    /// <summary>
    /// Uses UniverseData's ActualHoleNumber, while RealLevelCheck below uses this class's
    /// CurrentHole.
    /// </summary>
    public bool LevelCheck()
    {
        if (CurrentPlayersData.PlayersData[UniverseData.Instance.ActualHoleNumber].Completed == true)
        {
            return true;
        }
        else return false;
    }

    public bool RealLevelCheck()
    {
        if (CurrentPlayersData.PlayersData[CurrentHole].Completed == true)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// CurrentHole + 1 must be below the PlayersData length.
    /// </summary>
    public bool NextlLevelCheck()
    {
        if (CurrentPlayersData.PlayersData[CurrentHole + 1].Completed == true)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// True only for the frontier hole: this hole and the next are incomplete and the previous one
    /// is complete. With holes 0 to 4 complete, level 5 gives true and level 4 gives false. level
    /// must lie between 1 and the array length minus 2.
    /// </summary>
    public bool UnlockedLevel(int level)
    {
        if (CurrentPlayersData.PlayersData[level].Completed == false && CurrentPlayersData.PlayersData[level + 1].Completed == false && CurrentPlayersData.PlayersData[level - 1].Completed == true)
        {
            return true;
        }
        else return false;
    }

    public bool HoleCompletedCheck(int i)
    {
        if (CurrentPlayersData.PlayersData[i].Completed == true)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// CurrentHole must be at least 1.
    /// </summary>
    public bool PreviousLevelCheck()
    {
        if (CurrentPlayersData.PlayersData[CurrentHole - 1].Completed == true)
        {
            return true;
        }
        else return false;
    }

    public int GetSolarSystemPlanetLegnth() //get string values from the number inside the current planet
    {
        return SolarSystem[SolarSystemNumber].Planets.Length;
    }

    /// <summary>
    /// Writes to disk immediately, unlike isPlanetPlayable, which only changes the state in memory.
    /// </summary>
    public void SetPlanetStateUnlocked(int planet)
    {
        CurrentPlayersData.planetState[planet] = PlayerDataObject.PlanetStates.Unlocked;
        SaveGameData();
    }

    public int GetCurrenPlanetState()
    {
        return (int)CurrentPlayersData.planetState[UniverseData.Instance.CurrentPlanet];
    }

    public int CurrenPlanetState(int planet)
    {
        return (int)CurrentPlayersData.planetState[planet];
    }

    public int PlanetStarTotal(int planet)
    {
        return PlanetStarCount[planet];
    }

    /// <summary>
    /// Has side effects: it forces planet 0 to Unlocked and moves a Locked planet to readyToUnlock
    /// once its requirement is met, and it never moves a planet back. The return value depends only
    /// on stars. For example, a requirement of 20 with 25 stars turns Locked into readyToUnlock and
    /// returns true.
    /// </summary>
    public bool isPlanetPlayable(int planet)
    {
        if (planet == 0)
        {
            CurrentPlayersData.planetState[planet] = PlayerDataObject.PlanetStates.Unlocked;
        }
        if (SolarSystem[SolarSystemNumber].Planets[planet].StarsToUnlock <= CurrentPlayersData.totalStars)
        {
            if (CurrentPlayersData.planetState[planet] == PlayerDataObject.PlanetStates.Locked)
            {
                CurrentPlayersData.planetState[planet] = PlayerDataObject.PlanetStates.readyToUnlock;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Marks flag i when a planet's count exactly equals amountToCheck[i], so passing a threshold
    /// without landing on it sets nothing. Nplanet has to stay within both planetNotifiCheck and
    /// CurrentStarCount.
    /// </summary>
    public void NotificationEvent()
    {
        for (int Nplanet = 0; Nplanet < CurrentPlayersData.planetNotifiCheck.Length; Nplanet++)
        {
            for (int i = 0; i < CurrentPlayersData.planetNotifiCheck[Nplanet].amountToCheck.Length; i++)
            {
                if (CurrentStarCount[Nplanet] == CurrentPlayersData.planetNotifiCheck[Nplanet].amountToCheck[i] && CurrentPlayersData.planetNotifiCheck[Nplanet].planetNotifiCheck[i] == false)
                {
                    CurrentPlayersData.planetNotifiCheck[Nplanet].planetNotifiCheck[i] = true;
                }
            }
        }
    }

    /// <summary>
    /// Counts stars per planet from fixed hole ranges: holes 1 to 10 for planet 0, 11 to 20 for
    /// planet 1, 21 to 30 for planet 2 and 31 to 40 for planet 3. Hole 0 is not counted, so each
    /// planet can reach at most 40. PlayersData needs at least 41 slots.
    /// </summary>
    public void RunPlanetStars()
    {
        CurrentStarCount = new int[PlanetStarCount.Length];
        for (int i = 0; i < PlanetStarCount.Length; i++)
        {
            PlanetStarCount[i] = 0;
        }
        // For example, hole 12 with Star1 and Star3 set adds 2 to slot 1 of both arrays.
        for (int i = 1; i < 11; i++)
        {
            if (CurrentPlayersData.PlayersData[i].Star1 == true)
            {
                PlanetStarCount[0] += 1;
                CurrentStarCount[0] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star2 == true)
            {
                PlanetStarCount[0] += 1;
                CurrentStarCount[0] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star3 == true)
            {
                PlanetStarCount[0] += 1;
                CurrentStarCount[0] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star4 == true)
            {
                PlanetStarCount[0] += 1;
                CurrentStarCount[0] += 1;
            }
        }
        for (int i = 11; i < 21; i++)
        {
            if (CurrentPlayersData.PlayersData[i].Star1 == true)
            {
                PlanetStarCount[1] += 1;
                CurrentStarCount[1] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star2 == true)
            {
                PlanetStarCount[1] += 1;
                CurrentStarCount[1] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star3 == true)
            {
                PlanetStarCount[1] += 1;
                CurrentStarCount[1] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star4 == true)
            {
                PlanetStarCount[1] += 1;
                CurrentStarCount[1] += 1;
            }
        }
        for (int i = 21; i < 31; i++)
        {
            if (CurrentPlayersData.PlayersData[i].Star1 == true)
            {
                PlanetStarCount[2] += 1;
                CurrentStarCount[2] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star2 == true)
            {
                PlanetStarCount[2] += 1;
                CurrentStarCount[2] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star3 == true)
            {
                PlanetStarCount[2] += 1;
                CurrentStarCount[2] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star4 == true)
            {
                PlanetStarCount[2] += 1;
                CurrentStarCount[2] += 1;
            }
        }
        for (int i = 31; i < 41; i++)
        {
            if (CurrentPlayersData.PlayersData[i].Star1 == true)
            {
                PlanetStarCount[3] += 1;
                CurrentStarCount[3] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star2 == true)
            {
                PlanetStarCount[3] += 1;
                CurrentStarCount[3] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star3 == true)
            {
                PlanetStarCount[3] += 1;
                CurrentStarCount[3] += 1;
            }
            if (CurrentPlayersData.PlayersData[i].Star4 == true)
            {
                PlanetStarCount[3] += 1;
                CurrentStarCount[3] += 1;
            }
        }
    }

    /// <summary>
    /// Marks holes 0 to 39 completed with two stars each, which makes TotalStars reach 80. It saves
    /// before TotalStars runs.
    /// </summary>
    public void StarCheat()
    {
        int amount = 40;

        for (int i = 0; i < amount; i++)
        {
            CurrentPlayersData.PlayersData[i].Completed = true;
            CurrentPlayersData.PlayersData[i].Star1 = true;
            CurrentPlayersData.PlayersData[i].Star2 = true;
        }
        // Planets 1 to 3 become ready to unlock without checking their star requirements.
        CurrentPlayersData.planetState[1] = PlayerDataObject.PlanetStates.readyToUnlock;
        CurrentPlayersData.planetState[2] = PlayerDataObject.PlanetStates.readyToUnlock;
        CurrentPlayersData.planetState[3] = PlayerDataObject.PlanetStates.readyToUnlock;
        SaveGameData();
        TotalStars();
    }

    //this is to add particles for when you have stars earned for that level
    public bool LevelCheckParticle(int num)
    {
        // Returns the same result as HoleCompletedCheck for the given hole.
        if (CurrentPlayersData.PlayersData[num].Completed == true)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Only re-enables the controls, without resetting PuttControls or the ball.
    /// </summary>
    public void AddedHeartsControllsOn()
    {
        Controlls.SetActive(true);
    }

    public void TurnControllsOff()
    {
        Controlls.SetActive(false);
    }

    /// <summary>
    /// Both branches reset the rotations of the ball holder, the rigidbody and the ball, so
    /// gameBall must already exist from AddGolf. Calling Start directly makes PuttControls
    /// initialise again with the new start position.
    /// </summary>
    public void TurnControllsOn()
    {
        if (inEndlessMode == false)
        {

            GolfBallRigi.gameObject.transform.rotation = Quaternion.identity;
            GolfBallPoistion.transform.rotation = Quaternion.identity;
            gameBall.transform.rotation = Quaternion.identity;
            PuttControls.Instance.Nohearts = false;
            // The start position comes from the loaded planet, PlanetsInfo[0], at UniverseData's
            // current hole.
            PuttControls.Instance.startPoistion = UniverseData.Instance.PlanetsInfo[0].data.holeData[UniverseData.Instance.CurrentHole].HoleStartPosition;
            PuttControls.Instance.Start();
            PuttControls.Instance.GetHeartCount();
            Controlls.SetActive(true);
        }
        else
        {
            GolfBallRigi.gameObject.transform.rotation = Quaternion.identity;
            GolfBallPoistion.transform.rotation = Quaternion.identity;
            gameBall.transform.rotation = Quaternion.identity;
            // In endless mode the no-hearts flag is set and the heart count read before Start
            // runs, which is the reverse of the normal branch.
            PuttControls.Instance.Nohearts = true;
            PuttControls.Instance.GetHeartCount();
            //SET UP THE BALL POISITION IN TH CAMERA
            PuttControls.Instance.startPoistion = AsteroidMap.BallPoistion.gameObject;
            PuttControls.Instance.Start();
            Controlls.SetActive(true);
        }
    }

    //planetloader 
    public void ReloadingData()
    {
        // Reloads the planet stored in PlanetPlayed rather than the one in PlanetNumber.
        StartCoroutine(ReloadData());
    }

    IEnumerator ReloadData()
    {
        // Unity's Destroy takes effect at the end of the frame, and the short waits between steps
        // let each step finish before the next one relies on it. In total this sequence waits 0.8
        // seconds.
        yield return new WaitForSeconds(.1f);

        //planet change reloadinguniversedata
        if (ReloadedPlanet != null)
        {
            ReloadedPlanet();
        }

        Debug.Log("State loading");
        yield return new WaitForSeconds(.1f);
        //destrong object
        if (UniverseData.Instance.PlanetsInfo[0].gameObject != null)
        {
            Debug.Log("Destroyed Planet");
        }
        // PlanetsInfo[0] holds the loaded planet; its object is removed before the replacement
        // prefab is spawned under UniverseData.
        Destroy(UniverseData.Instance.PlanetsInfo[0].gameObject);
        yield return new WaitForSeconds(.1f);

        Debug.Log("Loaded Planet");
        Instantiate(SolarSystem[SolarSystemNumber].Planets[CurrentPlayersData.PlanetPlayed].PlanetObj, UniverseData.Instance.gameObject.transform);
        yield return new WaitForSeconds(.1f);

        yield return new WaitForSeconds(.2f);
        yield return new WaitForSeconds(.2f);
        // Saving leaves CurrentState as Saving until another state method changes it.
        Saving();
        Debug.Log("Reloading UniverseData");
        UniverseData.Instance.GetPlanetData();
    }

    public void GameStartLoadingData()
    {
        StartCoroutine(LoadDataGame());
    }

    /// <summary>
    /// Startup counterpart of ReloadData. It loads the PlanetNumber prefab, checks the device,
    /// builds the ball and putter, saves, and then has UniverseData read the planet. Its waits also
    /// total 0.8 seconds.
    /// </summary>
    IEnumerator LoadDataGame()
    {
        yield return new WaitForSeconds(.1f);

        CurrentState = GameState.Loading;

        Debug.Log("State loading");
        yield return new WaitForSeconds(.1f);
        //destrong object
        if (UniverseData.Instance.PlanetsInfo[0].gameObject != null)
        {
            Debug.Log("Destroyed Planet");
        }
        Destroy(UniverseData.Instance.PlanetsInfo[0].gameObject);
        yield return new WaitForSeconds(.1f);

        Debug.Log("Loaded Planet");
        Instantiate(SolarSystem[SolarSystemNumber].Planets[PlanetNumber].PlanetObj, UniverseData.Instance.gameObject.transform);
        yield return new WaitForSeconds(.1f);

        UnityAR2D.CheckDevice();
        yield return new WaitForSeconds(.2f);
        // Runs after the planet exists, because AddGolf and AddPutter set up PuttControls for the
        // new scene state.
        StartClubsandBalls();
        yield return new WaitForSeconds(.2f);
        Saving();
        UniverseData.Instance.GetPlanetDataOnStart();
    }

    /// <summary>
    /// Stores where the player left off in the save data in memory; GetCurrentHoleInfo copies these
    /// values back into UniverseData. Neither writes to disk.
    /// </summary>
    public void SetCurretHoleInfo()
    {
        //when exiting play it saves the position of the current hole your on.
        CurrentPlayersData.PlanetPlayed = PlanetNumber;
        CurrentPlayersData.HolePlayed = UniverseData.Instance.CurrentHole;
        CurrentPlayersData.ActualHole = UniverseData.Instance.ActualHoleNumber;
    }

    public void GetCurrentHoleInfo()
    {
        UniverseData.Instance.CurrentPlanet = CurrentPlayersData.PlanetPlayed;
        UniverseData.Instance.CurrentHole = CurrentPlayersData.HolePlayed;
        UniverseData.Instance.ActualHoleNumber = CurrentPlayersData.ActualHole;
    }

    /// <summary>
    /// Loads the scene by name, so that scene must be included in the build.
    /// </summary>
    public void RestartGame()
    {
        SceneManager.LoadScene("Loading Scene");
    }

    /// <summary>
    /// Re-reads the save file and discards any unsaved changes in memory.
    /// </summary>
    public void Loading()
    {
        CurrentState = GameState.Loading;
        LoadGameData();
    }

    public void Shop()
    {
        CurrentState = GameState.Shop;
    }

    public void Saving()
    {
        CurrentState = GameState.Saving;
        SaveGameData();
    }

    /// <summary>
    /// Recounts per-planet stars each time the galaxy map opens, so PlanetStarTotal returns current
    /// values there.
    /// </summary>
    public void GalaxyMap()
    {
        CurrentState = GameState.GalaxyMap;
        RunPlanetStars();//checking what planets are unlocked and which are not.
        inEndlessMode = false;
    }

    /// <summary>
    /// Moves the slider back to the first entry when the asteroid map opens.
    /// </summary>
    public void AsteroidMapState()
    {
        CurrentState = GameState.AsteroidMap;
        worldRotater.RotateSlider(0);
    }

    public void WorldMap()
    {
        CurrentState = GameState.WorldMap;
        inEndlessMode = false;
    }
    public void Setup()
    {
        CurrentState = GameState.Setup;
    }

    public void GetShopBeforeOpenState()
    {
        BeforeShopOpenState = CurrentState;
    }

    /// <summary>
    /// GetShopBeforeOpenState must run when the shop opens; otherwise this restores whatever value
    /// was stored last. The slider goes back to the current hole or the current planet.
    /// </summary>
    public void CloseShopBackToState()
    {
        CurrentState = BeforeShopOpenState;
        if (BeforeShopOpenState == GameState.WorldMap)
        {
            worldRotater.RotateSlider(UniverseData.Instance.CurrentHole);
        }
        if (BeforeShopOpenState == GameState.GalaxyMap)
        {
            worldRotater.RotateSlider(UniverseData.Instance.CurrentPlanet);
        }
    }

    public void Playing()
    {
        //for setting stuff up before the game starts
        CurrentState = GameState.Playing;

        // When ActualHoleNumber is 1, the controls are left as they are and some other caller has
        // to turn them on.
        if (UniverseData.Instance.ActualHoleNumber != 1)//certin hole to add controlls at the start of the game
        {
            TurnControllsOn();
        }
    }

    public void EndHole()
    {
        CurrentState = GameState.EndHole;
    }

    public void Trans()
    {
        CurrentState = GameState.Trans;
    }

    public void Settings()
    {
        CurrentState = GameState.Settings;
    }


    //Flag

    public void TurnOnFlag()
    {
        // Replaces the hole's own flag with the planet's shared Flag, placed at the same position
        // and rotation. Nothing happens when the planet has no shared Flag.
        if (UniverseData.Instance.PlanetsInfo[0].data.Flag != null)
        {
            GameObject Flag = UniverseData.Instance.PlanetsInfo[0].data.holeData[UniverseData.Instance.CurrentHole].holeManager.flagCurrent;
            UniverseData.Instance.PlanetsInfo[0].data.Flag.transform.position = Flag.transform.position;
            UniverseData.Instance.PlanetsInfo[0].data.Flag.transform.rotation = Flag.transform.rotation;
            Flag.SetActive(false);
            UniverseData.Instance.PlanetsInfo[0].data.Flag.SetActive(true);
        }
    }

    /// <summary>
    /// Reverses TurnOnFlag by showing the hole's flag again and hiding the shared one.
    /// </summary>
    public void TurnOffFlag()
    {
        if (UniverseData.Instance.PlanetsInfo[0].data.Flag != null)
        {
            UniverseData.Instance.PlanetsInfo[0].data.holeData[UniverseData.Instance.CurrentHole].holeManager.flagCurrent.SetActive(true);
            UniverseData.Instance.PlanetsInfo[0].data.Flag.SetActive(false);
        }
    }
    //endflag

    //start youtube
    public void SetupYoutube()
    {
        // Works as a toggle: the first call opens the panel and the next call closes it through
        // ExitYoutube.
        if (youtube == false)
        {
            YoutubePlayBack.Stop();
            youtube = true;
            YoutubePlayBack.youtubeUrl = YoutubeLinks[PlanetNumber];
            Youtube.transform.localScale = Vector3.zero;
            Youtube.SetActive(true);
            // The panel grows from zero to the scale saved in Awake over one second with an
            // elastic ease.
            LeanTween.scale(Youtube, size, 1f).setEase(LeanTweenType.easeOutElastic);
            YoutubePlayBack.Play();
        }
        else
        {
            ExitYoutube();
        }
    }

    /// <summary>
    /// Also hides videoBG, which SetupYoutube does not show itself.
    /// </summary>
    public void ExitYoutube()
    {
        YoutubePlayBack.Stop();
        Youtube.transform.localScale = Vector3.zero;
        Youtube.SetActive(false);
        videoBG.SetActive(false);
        youtube = false;
    }



    //end youtube

    // Load the saved data from the persistent data path.
    private void LoadGameData()
    {
        // Builds the path with Path.Combine, while SaveGameData joins it with a slash; both give
        // the same file under persistentDataPath.
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, gameDataFileName);

        if (System.IO.File.Exists(filePath))
        {
            string dataAsJson = System.IO.File.ReadAllText(filePath);
            // Replaces the inspector-assigned object with the deserialized one.
            CurrentPlayersData = JsonUtility.FromJson<PlayerDataObject>(dataAsJson);
        }
        else
        {
            // On first launch the inspector defaults are marked FirstTime and written out, so the
            // next launch finds a file.
            CurrentPlayersData.FirstTime = true;
            SaveGameData();
            Debug.Log("Cannot load game data! Its a new player");
        }

        TotalStars();
        FirstStagesUnlocked();
    }

    /// <summary>
    /// Sets the notification thresholds 10, 20, 30 and 40 for every planet. It needs each
    /// NotifiCheck to exist with at least four amountToCheck slots.
    /// </summary>
    private void AmountToCheckTotall()
    {
        for (int i = 0; i < CurrentPlayersData.planetNotifiCheck.Length; i++)
        {
            CurrentPlayersData.planetNotifiCheck[i].amountToCheck[0] = 10;
            CurrentPlayersData.planetNotifiCheck[i].amountToCheck[1] = 20;
            CurrentPlayersData.planetNotifiCheck[i].amountToCheck[2] = 30;
            CurrentPlayersData.planetNotifiCheck[i].amountToCheck[3] = 40;
        }
    }

    /// <summary>
    /// Writes the whole save synchronously, overwriting the file each time it is called.
    /// </summary>
    public void SaveGameData()
    {
        string dataAsJson = JsonUtility.ToJson(CurrentPlayersData);
        string filePath = Application.persistentDataPath + "/" + gameDataFileName;
        System.IO.File.WriteAllText(filePath, dataAsJson);
    }

    /// <summary>
    /// One row per hole. Its four star flags are what TotalStars and RunPlanetStars add up.
    /// </summary>
    [Serializable]
    public class PlayerHoleData
    {
        public int stroke;
        public int timesPlayed;
        public bool Completed;
        public bool Star1;
        public bool Star2;
        public bool Star3;
        public bool Star4;
        public System.DateTime DateTime;
    }

    /// <summary>
    /// The full save, turned into JSON by JsonUtility. The star loops need every PlayersData slot
    /// they touch to hold an instance.
    /// </summary>
    [Serializable]
    public class PlayerDataObject
    {
        public int Adcounter;
        /// <summary>
        /// Set once the notifications at 20, 60 and 80 total stars have been shown, so each one
        /// appears only once.
        /// </summary>
        public bool Stars20;
        public bool Stars40;
        public bool Stars60;
        public StarClub StarClubInfo;
        public HeartClub HeartClubInfo;
        public AsteroidScore EndlessModeData;
        public int PlanetPlayed;
        public int HolePlayed;
        public int ActualHole;
        public string CurrentBall;
        public string CurrentClub;
        public int totalJewel;
        public NotifiCheck[] planetNotifiCheck = new NotifiCheck[4];
        public int totalStars;//total amount of stars you have

        public enum PlanetStates
        {
            Locked,
            Unlocked,
            readyToUnlock,
        }

        /// <summary>
        /// One entry per planet, read by PlayButton and changed by isPlanetPlayable,
        /// SetPlanetStateUnlocked and StarCheat.
        /// </summary>
        public PlanetStates[] planetState = new PlanetStates[4];
        /// <summary>
        /// 100 slots; RunPlanetStars reads slots 1 to 40 and StarCheat writes slots 0 to 39.
        /// </summary>
        public PlayerHoleData[] PlayersData = new PlayerHoleData[100]; //holes

        //check if it is the users first time to play or not 
        public bool FirstTime;

        public int strokes;

        public int PlusBogey;
        public int TrippleBogey;
        public int DoubleBogey;
        public int Bogey;
        public int Par;
        public int Birdie;
        public int Eagle;
        public int Condor;
        public int HoleInOne;
    }

    /// <summary>
    /// Unsubscribes all six handlers added in Awake, so the static events no longer call a
    /// destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        WorldRotater.PlayLevel -= PlayButton;
        WorldRotater.LockLevel -= LockButton;
        TouchInputManager.SwipedRight -= InteractableButton;
        TouchInputManager.SwipedLeft -= InteractableButton;
        WorldRotater.PuttButtonPressed -= SaveCurrentPlayedPlanet;//save planet number
        WorldRotater.AsteroidButtonPressed -= SetAsteroidButtons;
    }
}
