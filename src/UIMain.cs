/*
 * Coordinates the game's UI screens and modals, and the sounds and music tied to them. It reacts
 * to static events from PuttControls, HoleTrigger and WorldRotater: it shows win or lose modals,
 * swaps between the planet select and placement screens, and starts world music. It raises its own
 * static events for retry, extra hearts and the shop. Each frame, Update shows or hides the
 * in-game options from PuttPuttWorld's state and dims them while a modal is open or the ball has
 * entered the hole.
 */
using CustomExtensions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UIMain : MonoBehaviour
{
    public delegate void RetryDelegate();
    public delegate void ShopButtonPressed();
    public delegate void CloseShopButtonPressed();

    /// <summary>
    /// These events are static, so subscribers need no UIMain reference; the methods that raise
    /// them check for null in case nothing has subscribed.
    /// </summary>
    public static event RetryDelegate R_Retry;
    public static event RetryDelegate R_AddHeart;
    public static event RetryDelegate R_Home;
    public static event ShopButtonPressed ShopPressed;
    public static event CloseShopButtonPressed CloseShopPressed;
    /// <summary>
    /// Set only by the first UIMain to wake; a second one leaves it pointing at the first.
    /// </summary>
    private static UIMain s_instance;
    public static UIMain Instance
    {
        get
        {
            return s_instance;
        }
    }

    public bool shopAd;

    public SettingsModal settingsModal;
    public WinModal winModal;
    public ShopModal shopModal;
    public LoseModal loseModal;
    public AsteroidEndModal asteroidEndModal;
    public GameObject gameOptions;
    public GameObject titleSelectScreen;
    public PlanetScreenTween planetSelectScreen;
    public PlanetSelectScreen pss;
    public ConfirmScreenTween confirmPlaceScreen;
    public EndlesssModeScreen endlesssModeScreen;
    public CanvasGroup gameHUD;
    public CanvasGroup emptyScreen;
    public GameObject victoryScreen;

    CanvasGroup currentScreen;
    /// <summary>
    /// Set by HoleTrigger.HoleEnter and cleared when the hole is won or lost; while it is true, the
    /// game options stay dimmed.
    /// </summary>
    private bool hasEnteredHole;

    public int activeScreen;
    /// <summary>
    /// Closed by CloseModals when set; null means there is nothing to close.
    /// </summary>
    public Modal currentModal;

    private void Awake()
    {
        if(s_instance == null)
        {
            s_instance = this;
        }
    }

    void OnEnable()
    {
        PuttControls.OutOfLivesEvent += LoseHole;
        HoleTrigger.EndHole += WonHole;
        WorldRotater.PlayButtonPressed += PlayButtonClicked;
        WorldRotater.PuttButtonPressed += StartPutting;
        WorldRotater.BackButtonGamePressed += BackPressed;
        HoleTrigger.HoleEnter += SetEnteredHoleTrue;
    }

    private void Start()
    {
        titleSelectScreen.SetActive(true);

        gameHUD.gameObject.SetActive(true);

    }
    void Update()
    {
        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing ||
            PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Setup)
        {
            // During the tutorial, the options keep whatever visibility they already had.
            if (PuttPuttWorld.Instance.isRunningTut) 
                return;

            ShowGameOptions();

            // The options are shown and then hidden again in the same frame while the asteroid end
            // modal or the leaderboard is open.
            if (asteroidEndModal.gameObject.activeSelf || LeaderboardCanvas.Instance.leaderboardObj.activeSelf)
                HideGameOptions();
        }
        else
        {
            HideGameOptions();
        }
    }


    private void OnDisable()
    {
        PuttControls.OutOfLivesEvent -= LoseHole;
        HoleTrigger.EndHole -= WonHole;
        WorldRotater.PlayButtonPressed -= PlayButtonClicked;
        WorldRotater.PuttButtonPressed -= StartPutting;
        WorldRotater.BackButtonGamePressed -= BackPressed;
        HoleTrigger.HoleEnter -= SetEnteredHoleTrue;
    }

    public void ClosedShop()
    {
        if (CloseShopPressed != null)
        {
            CloseShopPressed();
        }
    }

    public void OpenShop()
    {
        PuttPuttWorld.Instance.GetShopBeforeOpenState();
        PuttPuttWorld.Instance.Shop();

        SoundManager.instance.PlayButtonSelect();
        // Hides whichever of the two screens is currently showing; in play neither is (2).
        activeScreen = 2;
        if (confirmPlaceScreen.gameObject.activeSelf)
        {
            activeScreen = 1;
            confirmPlaceScreen.TweenOut();
        }
        else if (planetSelectScreen.gameObject.activeSelf)
        {
            activeScreen = 0;
            planetSelectScreen.TweenOut();
        }
        shopModal.Show();
        if (ShopPressed != null)
        {
            ShopPressed();
        }

        // Show the golden putter ad message
        if (SIS.DBManager.isPurchased("golden_putter_club"))
        {
            // do nothing
        }
        else
        {
            // Invoke finds the method by name, so renaming ShowAdMessage stops the message without
            // any error; it runs 1.1 seconds after the shop opens.
            Invoke("ShowAdMessage", 1.1f);
        }
        
    }

    /// <summary>
    /// If player false to buy something that removes Ads from the shop
    /// Will tell the player why they will see the ad
    /// </summary>
    public void ShowAdMessage()
    {
        Notifier.Instance.TweenOutDelay(5.0f);
        Notifier.Instance.PlaySelectedNotification((int)Notifier.NotificationType.EnterYourName, "Buy the Golden Putter. It will remove Ads after retry and holes");
    }

    public void CloseModals()
    {
        CloseCurrentModal();

        SoundManager.instance.PlayButtonSelect();
        // Restores the screen the modal covered: planet select on the galaxy and world maps,
        // placement in Setup. In Playing and any other state, no screen is tweened in.
        switch (PuttPuttWorld.Instance.CurrentState)
        {
            case PuttPuttWorld.GameState.GalaxyMap:
                planetSelectScreen.TweenIn();
                break;
            case PuttPuttWorld.GameState.WorldMap:
                planetSelectScreen.TweenIn();
                break;

            case PuttPuttWorld.GameState.Setup:
                confirmPlaceScreen.TweenIn();

                break;
            
            case PuttPuttWorld.GameState.Playing:
                break;
        }
        
        // Undoes the emptyScreen shown by OpenSettingsModal; currentScreen still refers to it.
        emptyScreen.gameObject.SetActive(false);
    }

    public void OpenSettingsModal()
    {
        SoundManager.instance.PlayButtonSelect();
        // The button sound has already played, so a press at hole end still clicks but opens
        // nothing.
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.EndHole) 
            return;
        settingsModal.Show();

        // we have to close the places screen
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Setup)
            confirmPlaceScreen.TweenOut();

        // emptyScreen becomes currentScreen, which hides whatever ShowScreen showed before.
        ShowScreen(emptyScreen);
    }

    public void TriggerAddHeartEvent()
    {
        if(R_AddHeart != null)
        {
            R_AddHeart();
        }
    }

    public void TriggerRetryEvent()
    {
        if(R_Retry != null)
        {
            R_Retry();
        }
    }


    void WonHole()
    {
        SoundManager.instance.PlayWinHole();
        // Clearing the flag here lets the game options brighten again once the modal closes.
        hasEnteredHole = false;

        winModal.Show();
    }

    void LoseHole()
    {
        SoundManager.instance.PlayLoseHole();
        hasEnteredHole = false;

        loseModal.Show();
    }

    void PlayButtonClicked()
    {
        confirmPlaceScreen.isComingFromPlanet = true;


        SoundManager.instance.PlayButtonSelect();
        confirmPlaceScreen.TweenIn();
        if(!PuttPuttWorld.Instance.isRunningTut)
            planetSelectScreen.TweenOut();

        int planet = UniverseData.Instance.CurrentPlanet;

        // Endless mode always uses the asteroid track; otherwise Earth, and any planet value
        // without its own case, gets the putt-putt track.
        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            SoundManager.instance.PlayAsteroidWorldMusic();
        }
        else
        {
            switch (planet)
            {
                case (int)PuttballUniverse.Planets.Earth:
                default:
                    SoundManager.instance.PlayPuttPuttWorldMusic();
                    break;

                case (int)PuttballUniverse.Planets.Mars:
                    SoundManager.instance.PlayIceWorldMusic();
                    break;

                case (int)PuttballUniverse.Planets.Tron:
                    SoundManager.instance.PlayTronWorldMusic();
                    break;

                case (int)PuttballUniverse.Planets.ArcticOcean:
                    SoundManager.instance.PlayUnderWaterWorldMusic();
                    break;
            }

            
        }
    }

    void StartPutting()
    {
        SoundManager.instance.PlayButtonSelect();
        confirmPlaceScreen.TweenOut();
        gameHUD.gameObject.SetActive(true);
    }

    void BackPressed()
    {
        SoundManager.instance.PlayButtonSelect();
        // The three checks are independent, so more than one branch can run on a single press.
        if (confirmPlaceScreen.gameObject.activeSelf)
        {
            TweenInPlanetScreen();
            confirmPlaceScreen.TweenOut();

        }
        if(winModal.gameObject.activeSelf)
        {
            // Called by name after 4 seconds, so the method must keep the name
            // TweenInPlanetScreen.
            Invoke("TweenInPlanetScreen", 4);
        }

        if(endlesssModeScreen.gameObject.activeSelf)
        {
            endlesssModeScreen.TweenOut();
        }
    }

    public void TweenInPlanetScreen()
    {
        planetSelectScreen.TweenIn();
    }

    public void TweenInEndlessScreen()
    {
        OpenScreen(endlesssModeScreen.gameObject);
    }

    public void TweenOutEndlessScreen()
    {
        endlesssModeScreen.TweenOut();
    }


    /// <summary>
    /// Either side may be null: a null newScreen only hides the current screen, and a null current
    /// screen is skipped.
    /// </summary>
    public void ShowScreen(CanvasGroup newScreen)
    {
        if (currentScreen != null)
        {
            currentScreen.gameObject.SetActive(false);

        }
        currentScreen = newScreen;

        if (currentScreen != null)
        {
            currentScreen.gameObject.SetActive(true);

        }
    }

    public void OpenScreen(GameObject screenToOpen)
    {
        // The object must have a component that implements ITweenInOut; otherwise GetComponent
        // returns null and the call throws.
        screenToOpen.GetComponent<ITweenInOut>().TweenIn();
    }

    public void ShowGameOptions()
    {
        gameOptions.SetActive(true);
        
        // Any open modal, or a ball already in the hole, dims the options to half alpha and blocks
        // input; otherwise they are fully visible and interactive.
        if(winModal.gameObject.activeSelf || 
            loseModal.gameObject.activeSelf ||
            settingsModal.gameObject.activeSelf ||
            shopModal.gameObject.activeSelf ||
            hasEnteredHole)
        {
            CanvasGroup can = gameOptions.GetComponent<CanvasGroup>();
            can.alpha = 0.5f;
            can.interactable = false;
        }
        else
        {
            CanvasGroup can = gameOptions.GetComponent<CanvasGroup>();
            can.alpha = 1;
            can.interactable = true;
        }
    }

    public void HideGameOptions()
    {
        gameOptions.SetActive(false);
    }

    void SetEnteredHoleTrue()
    {
        hasEnteredHole = true;
    }

    void CloseCurrentModal()
    {
        if (currentModal != null)
            currentModal.Close();
    }
}
