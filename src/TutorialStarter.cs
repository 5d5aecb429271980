/*
 * Runs the first-time tutorial by reacting to static events from WorldRotater and HoleTrigger.
 * Start copies the player's FirstTime flag. OnEnable subscribes the handlers and pulls tutorial
 * objects from the current planet, and OnDisable unsubscribes them and unlocks the UI.
 * TutorialSwitch steps tutorialCount through animator triggers and Notifier messages, and after
 * the first hole the stage checks lock and unlock menu buttons on holes 1 and 2 until
 * SliderTutoiralSwipe disables the component. Delayed steps use Invoke with method names as
 * strings, so renaming those methods means updating the strings.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BansheeGz.BGSpline.Curve;
using BansheeGz.BGSpline.Components;

public class TutorialStarter : MonoBehaviour {

    public SpaceCamera SpaceCam;

    /// <summary>
    /// Set by TutorialSwitch and cleared by SliderTutoiralSwipe; the button stages act only while
    /// it is true.
    /// </summary>
    public bool playedFirstHole;

    public WorldRotater worldRotater;
    [Space]
    public GameObject[] StartUI;
    public GameObject BackButtonSetup;
    public GameObject ComfirmButon;

    public bool testTurorial;

    /// <summary>
    /// Copied from FirstTime in Start, so clearing FirstTime later does not change it for this run.
    /// </summary>
    bool runTutorial;

    Vector3 scale;

    /// <summary>
    /// Incremented by every TutorialButtons call and compared with ActualHoleNumber. The first
    /// EndHole makes it 1 on hole 1; the call Invoked after the back press makes it 2, which
    /// matches only if the hole is 2 by then.
    /// </summary>
    public int TutorialButtonsCount;

    public Button NextHoleButton;
    public Button BackHoleButton;
    public Button GalaxyButton;
    public Button ShopButton;
    public Button VisitButton;
    public Button ConfirmZoomout;
    public Button ConfrimShop;

    public GameObject SliderButton;
    // Use this for initialization
    void Start()
    {

        // A first-time player starts with isTutorialComplete false on the WorldRotater; everyone
        // else starts with it true.
        if (PuttPuttWorld.Instance.CurrentPlayersData.FirstTime)
        {

            worldRotater.isTutorialComplete = false;

        }
        else
        {

            worldRotater.isTutorialComplete = true;
        }

        runTutorial = PuttPuttWorld.Instance.CurrentPlayersData.FirstTime;
    }

    public bool isTutorialComplete;
    public int tutorialCount;
    public Animator AnimTutorial;
    public GameObject TutorialPanel;
    public GameObject TutorialObjects;
    public GameObject TutPlayButton;
    public GameObject TutNextButton;
    public Slider PlanetSlider;
    public Button playButton;
    public Text playButtonText;

    /// <summary>
    /// Unlocks the gated controls; BackHoleButton is not among them. OnDisable calls it, so
    /// disabling the component never leaves these locked.
    /// </summary>
    void SetButtonActive()
    {
        ConfrimShop.interactable = true;
        ConfirmZoomout.interactable = true;
        NextHoleButton.interactable = true;
        ShopButton.interactable = true;
        GalaxyButton.interactable = true;
        VisitButton.interactable = true;
        PlanetSlider.interactable = true;

    }


    public PlanetManager PM;
    /// <summary>
    /// Acts only on hole 1 before playedFirstHole is set. It replaces the inspector animator,
    /// tutorial objects and phone point with those of the current planet's PlanetManager.
    /// </summary>
    void GetReferences()
    {
        if (UniverseData.Instance.ActualHoleNumber == 1 && playedFirstHole == false)
        {
            PM = UniverseData.Instance.GetPlanetManager();
            AnimTutorial = PM.TutorialAnim;
            TutorialObjects = PM.TutorialObjects;
            PhonePoint = PM.iPhone;

        }

    }

    void OnEnable()
    {

        // Every subscription here has a matching removal in OnDisable; the events are static, so
        // the removals must stay in step.
        GetReferences();

        WorldRotater.StartTutorial += RunTut;

        WorldRotater.BackButtonGamePressed += TurnOffTutorialStarter;
        HoleTrigger.EndHole += TurnOffTutorialStarter;

        WorldRotater.PlayButtonPressed += GetReferences;


        //first tutorial
        HoleTrigger.EndHole += TutorialButtons;
        WorldRotater.BackButtonGamePressed += TutorialStage2ButtonCheck;
        WorldRotater.PlayButtonPressed += TutorialStage3ButtonCheck;
        WorldRotater.PuttButtonPressed += TutorialStage4ButtonCheck;
        HoleTrigger.EndHole += TutorialStage5ButtonCheck;
        WorldRotater.BackButtonGamePressed += SliderIntro;


    }

    void OnDisable()
    {

        // Runs before the removals, so buttons locked by a stage are freed, including when
        // SliderTutoiralSwipe disables the component.
        SetButtonActive();



        WorldRotater.StartTutorial -= RunTut;
        WorldRotater.BackButtonGamePressed -= TurnOffTutorialStarter;
        HoleTrigger.EndHole -= TurnOffTutorialStarter;

        WorldRotater.PlayButtonPressed -= GetReferences;
        //first tutorial
        HoleTrigger.EndHole -= TutorialButtons;
        HoleTrigger.EndHole -= TutorialStage5ButtonCheck;
        WorldRotater.BackButtonGamePressed -= SliderIntro;

        WorldRotater.BackButtonGamePressed -= TutorialStage2ButtonCheck;
        WorldRotater.PlayButtonPressed -= TutorialStage3ButtonCheck;
        WorldRotater.PuttButtonPressed -= TutorialStage4ButtonCheck;

    }

    /// <summary>
    /// Every back press after the first hole is played schedules TutorialButtons 5 s later, which
    /// advances TutorialButtonsCount whether or not a case matches.
    /// </summary>
    public void TutorialStage2ButtonCheck()
    {
        if (playedFirstHole == true)
        {
            Debug.Log("next tut button");
            Invoke("TutorialButtons", 5.0f);
        }
    }
    public void TutorialStage3ButtonCheck()
    {
        // Stage 3, on PlayButtonPressed at hole 2: locks both confirm buttons and shows "Press
        // Play!" 2 s later, which PressPlay dismisses 1 s after that.
        if (UniverseData.Instance.ActualHoleNumber == 2 && playedFirstHole == true)
        {
            ConfrimShop.interactable = false;
            ConfirmZoomout.interactable = false;

            Notifier.Instance.TweenOut();

            Invoke("PressPlay", 2.0f);

        }
    }

    public void PressPlay()
    {
        Notifier.Instance.PlaySelectedNotification(2, "Press Play!");
        Invoke("TweenOut", 1.0f);
    }

    public void TutorialStage4ButtonCheck()
    {
        // Stage 4, on PuttButtonPressed at hole 2: the confirm buttons unlock, while Next, Shop,
        // Galaxy and Visit stay locked until SliderTutoiralSwipe and LastTween unlock them.
        if (UniverseData.Instance.ActualHoleNumber == 2 && playedFirstHole == true)
        {

            ConfrimShop.interactable = true;
            ConfirmZoomout.interactable = true;

            Notifier.Instance.TweenOut();

            NextHoleButton.interactable = false;
            ShopButton.interactable = false;
            GalaxyButton.interactable = false;
            VisitButton.interactable = false;



        }


    }

    void SliderIntro()
    {
        // After hole 2, a back press dismisses the notification at 1 s and starts SliderTutorial
        // at 4 s. Its own delays put the swipe hint at 8.5 s and LastTween at 12 s.
        if (UniverseData.Instance.ActualHoleNumber == 2 && playedFirstHole == true)
        {

            Invoke("SliderTutorial", 4.0f);
            Invoke("TweenOut", 1.0f);
        }


    }

    public void TutorialStage5ButtonCheck()
    {
        // Stage 5, when hole 2 ends: enables BackHoleButton and asks for a back press 0.1 s after
        // dismissing the current notification.
        if (UniverseData.Instance.ActualHoleNumber == 2 && playedFirstHole == true)
        {

            TweenOut();
            Invoke("BackPres", 0.1f);
            BackHoleButton.interactable = true;
        }
    }

    public void TweenOut()
    {
        Notifier.Instance.TweenOut();
    }


    public void BackPres()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Press the Back Button");
    }

    public void SliderTutorial()
    {
        Notifier.Instance.TweenOut();

        PlanetSlider.interactable = true;

        Notifier.Instance.PlaySelectedNotification(3, "Move the slider back and forth to change the course!");

        // Ping-pongs the slider handle toward scale 1.2 for 8 loops of 0.5 s tweens.
        LeanTween.scale(SliderButton, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong(8);

        Invoke("TweenOut", 4.0f);
        Invoke("SliderTutoiralSwipe", 4.5f);



    }


    public void LastTween()
    {
        Notifier.Instance.TweenOut();

        ShopButton.interactable = true;
        GalaxyButton.interactable = true;
        PlanetSlider.interactable = true;
        VisitButton.interactable = true;



    }

    /// <summary>
    /// Final step: unlocks Next and Back and resets playedFirstHole and TutorialButtonsCount, so no
    /// stage check matches again. It snaps the pulsed objects back to scale one with zero-length
    /// tweens, then disables the component, which runs OnDisable.
    /// </summary>
    public void SliderTutoiralSwipe()
    {
        Notifier.Instance.PlaySelectedNotification(2, "Or Swipe the Planet to move between courses");

        Invoke("LastTween", 3.5f);

        NextHoleButton.interactable = true;
        BackHoleButton.interactable = true;

        playedFirstHole = false;
        TutorialButtonsCount = 0;

        LeanTween.scale(TutNextButton, Vector3.one, 0.0f);
        LeanTween.scale(SliderButton, Vector3.one, 0.0f);
        LeanTween.scale(VisitButton.GetComponentInChildren<Image>().gameObject, Vector3.one, 0.0f);

        this.enabled = false;


    }

    /// <summary>
    /// Tutorial players get isRunningTut set and the first hole set up 1.5 s after the planet load
    /// is requested; others only load it.
    /// </summary>
    public void TutorialStage1()
    {
        if (runTutorial == true)
        {

            PuttPuttWorld.Instance.isRunningTut = true;

            PuttPuttWorld.Instance.LoadLastPlanetPlayed();
            Invoke("SetFirstHoleUp", 1.5f);

        }
        else
        {
            PuttPuttWorld.Instance.isRunningTut = false;

            PuttPuttWorld.Instance.LoadLastPlanetPlayed();
        }
    }

    /// <summary>
    /// Prepares the WorldRotater and locks the back button and every StartUI button until the
    /// walkthrough ends.
    /// </summary>
    void SetFirstHoleUp()
    {
        worldRotater.Setup();

        BackButtonSetup.SetActive(false);
        for (var i = 0; i < StartUI.Length; i++)
        {
            StartUI[i].GetComponent<Button>().interactable = false;
        }
    }


    /// <summary>
    /// Acts only on hole 1. It clears the tutorial flags, so the next Start sees FirstTime false.
    /// It then picks the curve mover for the current mode, stops and disables it, resets
    /// tutorialCount and hides the tutorial UI. In 2D it also sets the camera distance to 1.2.
    /// </summary>
    void TurnOffTutorialStarter()
    {

        if (UniverseData.Instance.ActualHoleNumber == 1)
        {
            PuttPuttWorld.Instance.isRunningTut = false;
            PuttPuttWorld.Instance.CurrentPlayersData.FirstTime = false;

       
            BackButtonSetup.SetActive(true);


            if (PuttPuttWorld.Instance.UnityAR2D.AR_VR == true)
            {
                TRS = AR_TRS;
                CurvEnd = CurvEndPhone;
            }
            else
            {
                TRS = Space_TRS;
                CurvEnd = CurvEndEditor;

                SpaceCam.desiredDistance = 1.2f;

            }

            TRS.Speed = 0f;
            TRS.Distance = 0f;
            TRS.enabled = false;

            tutorialCount = 0;
       
            TutPlayButton.SetActive(false);
            TutorialObjects.SetActive(false);
            TutorialPanel.SetActive(false);
            Notifier.Instance.TweenOut();
            
            AnimTutorial.enabled = false;
            AnimTutorial.enabled = true;
        }

    }

    /// <summary>
    /// Forces hole 1 with CurrentHole 0, enters play with the flag on, shows the tutorial objects
    /// and enables the curve mover for the current mode.
    /// </summary>
    public void RunTut()
    {
        Debug.Log("RunTut");
        UniverseData.Instance.ActualHoleNumber = 1;

        UniverseData.Instance.CurrentHole = 0;
        PuttPuttWorld.Instance.TurnOnFlag();
        PuttPuttWorld.Instance.Playing();
        TutorialPanel.SetActive(true);
        TutorialObjects.SetActive(true);

        if (PuttPuttWorld.Instance.UnityAR2D.AR_VR == true)
        {
            TRS = AR_TRS;
            CurvEnd = CurvEndPhone;
        }
        else
        {
            TRS = Space_TRS;
            CurvEnd = CurvEndEditor;
        }
        TRS.enabled = true;
        // Returning players get the play button at once; first-time players get it only after
        // stepping past 12 in TutorialSwitch.
        if (PuttPuttWorld.Instance.CurrentPlayersData.FirstTime == false)
        {
            TutPlayButton.SetActive(true);
        }
    }



    public BGCcTrs Space_TRS;
    /// <summary>
    /// Active curve mover, assigned from AR_TRS or Space_TRS by RunTut and TurnOffTutorialStarter;
    /// TutorialSwitch and TutorialOffAndPlay use whichever is current.
    /// </summary>
    public BGCcTrs TRS;
    public BGCcTrs AR_TRS;

    public Transform CurvEndEditor;
    public Transform CurvEndPhone;
    public Transform PhonePoint;
    public Transform CurvEnd;




    protected void Update()
    {

        // Counts 5 to 7 are the AR phone steps, during which the curve end tracks PhonePoint every
        // frame. In 2D, case -1 sets the count to 7, so tracking also runs for that step.
        if (tutorialCount > 4 && tutorialCount < 8)
        {
            CurvEnd.position = PhonePoint.position;

        }

    }

    public void TutorialButtons()
    {
        Debug.Log("Button tut");

        // Incremented before the check, so a call whose hole does not match still uses up a
        // number.
        TutorialButtonsCount = TutorialButtonsCount + 1;

        // Case 1 (hole 1) locks the slider and hole buttons and asks for Next after 0.5 s. Case 2
        // (hole 2) locks Galaxy, Shop and Visit, then reopens only Visit.
        if (UniverseData.Instance.ActualHoleNumber == TutorialButtonsCount && playedFirstHole == true)
        {

            switch (TutorialButtonsCount)
            {
                case 1:
                    Debug.Log("Case button 1");
                    PlanetSlider.interactable = false;
                    BackHoleButton.interactable = false;
                    NextHoleButton.interactable = false;

                    Notifier.Instance.TweenOut();
                    Invoke("Case1button", 0.5f);
                    break;

                case 2:
                    Debug.Log("Case button 2");
                    Notifier.Instance.TweenOut();
                    GalaxyButton.interactable = false;
                    ShopButton.interactable = false;
                    VisitButton.interactable = false;
                    Case2button();
                    break;

                   


            }

        }
    }

    void Case1button()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Press the next button!");
        NextHoleButton.interactable = true;
    }

    void Case2button()
    {
        VisitButton.interactable = true;
        // Targets the first Image on the Visit button or its children, ping-ponging it toward
        // scale 1.3 for 3 loops of 0.25 s.
        LeanTween.scale(VisitButton.GetComponentInChildren<Image>().gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.25f).setLoopPingPong(3);
        Notifier.Instance.PlaySelectedNotification(3, "Press the visit button to fly to the course");

    }

    //tutorial specific code
    public void TutorialSwitch()
    {
        playedFirstHole = true;
        SoundManager.instance.PlayButtonSelect();
        LeanTween.scale(TutNextButton, new Vector3(1.5f, 1.5f, 1.5f), 0.1f).setEase(LeanTweenType.easeInQuint).setLoopPingPong(1);

        tutorialCount = tutorialCount + 1;

        // In 2D mode step 5 becomes -2, so the sequence runs 1 to 4, then -2 and -1. Case -1 jumps
        // to 7, so the next call gives 8 and the AR phone steps 5 to 7 are skipped.
        if (PuttPuttWorld.Instance.UnityAR2D.AR_VR == false && tutorialCount == 5)
        {
            tutorialCount = -2;
        }

        // On the 13th step the count resets to 0, which has no case, and the play and StartUI
        // buttons come back. The next call starts again at the welcome message.
        if (tutorialCount > 12)
        {
            tutorialCount = 0;

            TutPlayButton.SetActive(true);

            for (var i = 0; i < StartUI.Length; i++)
            {
                StartUI[i].GetComponent<Button>().interactable = true;
            }
        }

        switch (tutorialCount)
        {
            // Cases other than 1 and -1 dismiss the current notification and show the next one
            // through a TutorialCaseN method 0.5 s later. Case 1 shows its welcome at once, and
            // case -1 shows its message without dismissing first.
            case -2:

                Notifier.Instance.TweenOut();
                AnimTutorial.SetTrigger("Pan");
                AnimTutorial.SetTrigger("Stay");
                Invoke("TutorialCaseNegative2", 0.5f);
                break;
            case -1:

                AnimTutorial.SetTrigger("Zoom");
                tutorialCount = 7;

                Invoke("TutorialCaseNegative1", 0.5f);
                break;
            case 1:

                Notifier.Instance.PlaySelectedNotification(0, "Hello! Welcome to Putting Planet!");

                break;
            case 2:

                AnimTutorial.SetTrigger("Aim");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase2", 0.5f);

                break;
            case 3:

                AnimTutorial.SetTrigger("Shoot");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase3", 0.5f);

                break;
            case 4:

                AnimTutorial.SetTrigger("Cancel");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase4", 0.5f);

                break;
            case 5:

                // Step 5 starts the curve mover from distance 0 at speed 0.5 and shows its object;
                // step 8 stops, hides and disables it again.
                TRS.enabled = true;

                TRS.ObjectToManipulate.gameObject.SetActive(true);
                TRS.Speed = 0.5f;
                TRS.Distance = 0f;
                AnimTutorial.SetTrigger("move1");

                Notifier.Instance.TweenOut();

                Invoke("TutorialCase5", 0.5f);

                break;
            case 6:

                AnimTutorial.SetTrigger("move2");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase6", 0.5f);

                break;
            case 7:

                AnimTutorial.SetTrigger("move3");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase7", 0.5f);
                break;
            case 8:

                AnimTutorial.SetTrigger("GloveDefault");
                AnimTutorial.SetTrigger("Hearts");

                TRS.Distance = 0f;
                TRS.Speed = 0f;

                TRS.ObjectToManipulate.gameObject.SetActive(false);
                TRS.enabled = false;
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase8", 0.5f);



                break;
            case 9:

                AnimTutorial.SetTrigger("HeartsRemoved");

                Notifier.Instance.TweenOut();

                Invoke("TutorialCase9", 0.5f);

                break;
            case 10:

                AnimTutorial.SetTrigger("LoseAllHearts");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase10", 0.5f);

                break;
            case 11:


                AnimTutorial.SetTrigger("StarShot");
                Notifier.Instance.TweenOut();
                Invoke("TutorialCase11", 0.5f);
                break;
            case 12:

                Notifier.Instance.TweenOut();

                Invoke("TutorialCase12", 0.5f);

                break;

        }
    }

    /// <summary>
    /// Stops and hides the curve mover, enters play with controls on, refreshes the heart count,
    /// hides the tutorial objects and unlocks StartUI.
    /// </summary>
    public void TutorialOffAndPlay()
    {

        TRS.Speed = 0f;
        TRS.Distance = 0f;


        TutPlayButton.SetActive(false);

        TRS.ObjectToManipulate.gameObject.SetActive(false);

        PuttPuttWorld.Instance.Playing();
        PuttPuttWorld.Instance.TurnControllsOn();
        PuttControls.Instance.GetHeartCount();
        TutorialObjects.SetActive(false);
        Notifier.Instance.TweenOut();


        TRS.enabled = false;

        for (var i = 0; i < StartUI.Length; i++)
        {
            StartUI[i].GetComponent<Button>().interactable = true;
        }


    }

    void TutorialCaseNegative2()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Touch the screen and drag with 2 fingers to rotate around the ball");
    }
    void TutorialCaseNegative1()
    {
        Notifier.Instance.PlaySelectedNotification(2, "Pinch with 2 fingers to zoom in and out");
    }

    void TutorialCase2()
    {
        Notifier.Instance.PlaySelectedNotification(2, "Touch the screen and drag to set power and direction");
    }

    void TutorialCase3()
    {
        Notifier.Instance.PlaySelectedNotification(3, "Release to shoot");
    }

    void TutorialCase4()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Touch the screen with another finger to cancel");
    }



    void TutorialCase5()
    {
        Notifier.Instance.PlaySelectedNotification(2, "Try to match up your Phone!");
    }

    void TutorialCase6()
    {
        Notifier.Instance.PlaySelectedNotification(3, "If you can't see the best shot just move around the hole!");
    }

    void TutorialCase7()
    {
        Notifier.Instance.PlaySelectedNotification(2, "AR allows you to view the best shot!");
    }

    void TutorialCase8()
    {
        Notifier.Instance.PlaySelectedNotification(3, "<color=red>❤</color>s are the amount of shots you have on each hole");
    }

    void TutorialCase9()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Every hit will remove a <color=red>❤</color>");
    }

    void TutorialCase10()
    {
        Notifier.Instance.PlaySelectedNotification(2, "When you have no more <color=red>❤</color>s the hole ends");
    }

    void TutorialCase11()
    {
        Notifier.Instance.PlaySelectedNotification(3, "Collect <color=#EAB912>★</color>s by rolling over them!");

    }

    void TutorialCase12()
    {
        Notifier.Instance.PlaySelectedNotification(1, "Collect enough <color=#EAB912>★</color>s and we can visit another planet!");

    }
    //end of tutoorial code
}
