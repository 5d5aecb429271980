using System.Collections;
using UnityEngine;

/// <summary>
/// The map and camera controller: chooses the hole on the world map, the planet in the galaxy and the
/// asteroid, frames each with the camera, and moves between the maps, the confirm screen and play.
/// Everything else hears about it through the static events.
/// </summary>
public class WorldRotater : MonoBehaviour
{
    public delegate void WorldEvent();
    public static event WorldEvent LockLevel;
    public static event WorldEvent PlayLevel;
    public static event WorldEvent PlayButtonPressed;
    public static event WorldEvent PuttButtonPressed;
    public static event WorldEvent BackButtonGamePressed;
    public static event WorldEvent GalaxyButtonPressed;
    public static event WorldEvent PlanetButtonPressed;
    public static event WorldEvent AsteroidButtonPressed;
    public static event WorldEvent SolarSystemSwipeEvent;
    public static event WorldEvent PlanetSwipeEvent;
    public static event WorldEvent RunCheckHoleIcons;
    public static event WorldEvent StartTutorial;

    public Camera Cam;
    public Transform target;
    public Transform lockTarget;
    public float distanceGalaxy = 4f;
    public float distanceMap = 2f;
    public float DistancePlay = 1f;
    public GameObject AsteroidParent;
    public GameObject AsteroidMapObj;
    public PlanetManager PM;
    // Where each planet sits in the galaxy view, by planet number.
    public Transform[] GalaxyPlanets;
    // The star count shown over each planet in the galaxy.
    public TextMesh[] PlanetStarCounts;

    public bool isTutorialComplete;
    public bool isZooming;
    public bool isplayingUnlock;
    public bool transition;

    public float rotateTime = 0.5f;
    public float zoomTime = 2f;
    int loadedPlanet;
    bool settingSlider;
    Camera framedCamera;

    void OnEnable()
    {
        TouchInputManager.SwipedLeft += NextHole;
        TouchInputManager.SwipedRight += PreviousHole;
    }

    void OnDisable()
    {
        TouchInputManager.SwipedLeft -= NextHole;
        TouchInputManager.SwipedRight -= PreviousHole;
    }

    void Start()
    {
        ReRunStart();
    }

    // The AR/2D switch in the confirm screen or in play hands over to the other camera and target: they frame
    // the hole (or the asteroid) as the one before did.
    void LateUpdate()
    {
        PuttPuttWorld.GameState state = PuttPuttWorld.Instance.CurrentState;
        if (Cam != framedCamera && (state == PuttPuttWorld.GameState.Setup || state == PuttPuttWorld.GameState.Playing))
        {
            FramePlay();
        }
    }

    // The next and back buttons step through the holes on the world map and through the planets in the galaxy.
    public void NextHole()
    {
        RotateSlider(Chosen() + 1);
    }

    public void PreviousHole()
    {
        RotateSlider(Chosen() - 1);
    }

    int Chosen()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
        {
            return UniverseData.Instance.CurrentPlanet;
        }
        return UniverseData.Instance.CurrentHole;
    }

    /// <summary>
    /// Chooses the hole (world map) or the planet (galaxy), framing it; the events follow once the turn is done,
    /// and until then the play button is off, as after a swipe.
    /// </summary>
    public void RotateSlider(int value)
    {
        if (settingSlider)
        {
            return;
        }
        settingSlider = true;
        PuttPuttWorld world = PuttPuttWorld.Instance;
        PlanetSelectScreen pss = UIMain.Instance.pss;
        if (world.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
        {
            value = Mathf.Clamp(value, 0, world.SliderMaxValue() - 1);
            UniverseData.Instance.CurrentPlanet = value;
            world.PlanetNumber = value;
            pss.slider.value = value;
            pss.OnSelectedPlanet();
            world.InteractableButton();
            StartCoroutine(Turn(GalaxyPlanets[value].position, distanceGalaxy));
        }
        else if (world.CurrentState == PuttPuttWorld.GameState.AsteroidMap)
        {
            StartCoroutine(Turn(AsteroidMapObj.transform.position, distanceMap));
        }
        else
        {
            value = Mathf.Clamp(value, 0, UniverseData.Instance.GetPlanetManager().holeData.Length - 1);
            UniverseData.Instance.CurrentHole = value;
            UniverseData.Instance.ActualHoleNumber = UniverseData.Instance.CurrentPlanet * 10 + value + 1;
            world.CurrentHole = UniverseData.Instance.ActualHoleNumber;
            pss.slider.value = value;
            world.InteractableButton();
            StartCoroutine(Turn(HolePosition(), distanceMap));
        }
        settingSlider = false;
    }

    IEnumerator Turn(Vector3 focus, float distance)
    {
        transition = true;
        Frame(focus, distance, rotateTime);
        yield return new WaitForSeconds(rotateTime);
        transition = false;

        PuttPuttWorld.GameState state = PuttPuttWorld.Instance.CurrentState;
        if (state == PuttPuttWorld.GameState.GalaxyMap)
        {
            if (SolarSystemSwipeEvent != null)
            {
                SolarSystemSwipeEvent();
            }
            if (PlayLevel != null)
            {
                PlayLevel();
            }
        }
        else if (state == PuttPuttWorld.GameState.WorldMap)
        {
            UIMain.Instance.pss.OnSelectedHole();
            if (PlanetSwipeEvent != null)
            {
                PlanetSwipeEvent();
            }
            if (RunCheckHoleIcons != null)
            {
                RunCheckHoleIcons();
            }
            QuickLevelCheck();
        }
        else if (state == PuttPuttWorld.GameState.AsteroidMap)
        {
            // On the asteroid map the planet screen's zoom out and visit take it as endless mode.
            PuttPuttWorld.Instance.inEndlessMode = true;
        }
    }

    Vector3 HolePosition()
    {
        return UniverseData.Instance.GetPlanetManager().holeData[UniverseData.Instance.CurrentHole].HoleStartPosition.transform.position;
    }

    // Moves the camera's target to the focus; the orbit camera is given the distance (also as the one it starts
    // from when it is switched on, as the 2D switch does after framing), any other camera is placed.
    void Frame(Vector3 focus, float distance, float time)
    {
        framedCamera = Cam;
        LeanTween.cancel(target.gameObject);
        LeanTween.move(target.gameObject, focus, time).setEase(LeanTweenType.easeInOutCirc);
        lockTarget.position = focus;
        SpaceCamera orbit = Cam.GetComponent<SpaceCamera>();
        if (orbit != null)
        {
            orbit.distance = distance;
            orbit.desiredDistance = distance;
        }
        else
        {
            Cam.transform.position = focus + new Vector3(0f, 0.8f, -0.6f) * distance;
            Cam.transform.LookAt(focus);
        }
    }

    IEnumerator Zoom()
    {
        isZooming = true;
        yield return new WaitForSeconds(zoomTime);
        isZooming = false;
    }

    /// <summary>
    /// The world map of the loaded planet at its current hole.
    /// </summary>
    public void SetWorldMap2D()
    {
        PuttPuttWorld.Instance.WorldMap();
        PM = UniverseData.Instance.GetPlanetManager();
        loadedPlanet = PuttPuttWorld.Instance.PlanetNumber;
        if (PlanetButtonPressed != null)
        {
            PlanetButtonPressed();
        }
        RotateSlider(UniverseData.Instance.CurrentHole);
    }

    public void SetGalaxyMap()
    {
        PuttPuttWorld.Instance.GalaxyMap();
        StartCoroutine(Zoom());
        for (int i = 0; i < PlanetStarCounts.Length; i++)
        {
            PlanetStarCounts[i].gameObject.SetActive(true);
            if (PuttPuttWorld.Instance.isPlanetPlayable(i))
            {
                PlanetStarCounts[i].text = PuttPuttWorld.Instance.TotalStartForPlanet(i) + "/40";
            }
            else
            {
                PlanetStarCounts[i].text = PuttPuttWorld.Instance.StarLockCount(i) + " more";
            }
        }
        if (GalaxyButtonPressed != null)
        {
            GalaxyButtonPressed();
        }
        RotateSlider(UniverseData.Instance.CurrentPlanet);
    }

    public void SetAsteroidMap()
    {
        TurnOffStarCount();
        StartCoroutine(Zoom());
        PuttPuttWorld.Instance.AsteroidMapState();
        if (AsteroidButtonPressed != null)
        {
            AsteroidButtonPressed();
        }
    }

    public void TurnOffStarCount()
    {
        for (int i = 0; i < PlanetStarCounts.Length; i++)
        {
            PlanetStarCounts[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The zoom-in and visit button: from the galaxy to the chosen planet's world map (loading its prefab when it
    /// is another planet), from the world map or the asteroid to the confirm screen.
    /// </summary>
    public void Setup()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
        {
            isplayingUnlock = false;
            StartCoroutine(Zoom());
            if (PuttPuttWorld.Instance.CurrentPlayersData.PlanetPlayed != loadedPlanet)
            {
                PuttPuttWorld.Instance.Trans();
                PuttPuttWorld.Instance.ReloadingData();
            }
            else
            {
                SetWorldMap2D();
            }
            return;
        }

        PuttPuttWorld.Instance.Setup();
        FramePlay();
        if (PlayButtonPressed != null)
        {
            PlayButtonPressed();
        }
    }

    void FramePlay()
    {
        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            Frame(PuttPuttWorld.Instance.AsteroidMap.BallPoistion.position, DistancePlay, rotateTime);
        }
        else
        {
            Frame(HolePosition(), DistancePlay, rotateTime);
        }
    }

    /// <summary>
    /// Putt: play starts on the chosen hole (or an endless round on the asteroid); the first hole runs the tutorial.
    /// </summary>
    public void Playtime()
    {
        if (PuttButtonPressed != null)
        {
            PuttButtonPressed();
        }

        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            EndlessModeManager.Instance.RestartEndless();
            return;
        }

        PuttPuttWorld.Instance.SetCurretHoleInfo();
        PuttPuttWorld.Instance.SaveGameData();
        PuttPuttWorld.Instance.TurnOnFlag();
        PuttPuttWorld.Instance.jewelManager.SetUpLoop();

        if (UniverseData.Instance.ActualHoleNumber == 1 && !isTutorialComplete)
        {
            if (StartTutorial != null)
            {
                StartTutorial();
            }
            return;
        }

        PuttPuttWorld.Instance.Playing();
        if (UniverseData.Instance.ActualHoleNumber == 1)
        {
            PuttPuttWorld.Instance.TurnControllsOn();
        }
    }

    /// <summary>
    /// Back from the confirm screen or from play to the map.
    /// </summary>
    public void PlayFalse()
    {
        PuttPuttWorld.Instance.TurnControllsOff();
        PuttPuttWorld.Instance.jewelManager.TurnOff();

        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            PuttPuttWorld.Instance.AsteroidMapState();
            if (BackButtonGamePressed != null)
            {
                BackButtonGamePressed();
            }
            if (AsteroidButtonPressed != null)
            {
                AsteroidButtonPressed();
            }
            return;
        }

        PuttPuttWorld.Instance.TurnOffFlag();
        PuttPuttWorld.Instance.SetCurretHoleInfo();
        PuttPuttWorld.Instance.SaveGameData();
        PuttPuttWorld.Instance.WorldMap();
        if (BackButtonGamePressed != null)
        {
            BackButtonGamePressed();
        }
        RotateSlider(UniverseData.Instance.CurrentHole);
    }

    /// <summary>
    /// The hole's play button: visit when the hole is completed or the next one to play, locked otherwise.
    /// </summary>
    public void QuickLevelCheck()
    {
        if (PuttPuttWorld.Instance.CurrentState != PuttPuttWorld.GameState.WorldMap)
        {
            return;
        }
        if (PuttPuttWorld.Instance.LevelCheck() || PuttPuttWorld.Instance.UnlockedLevel(UniverseData.Instance.ActualHoleNumber))
        {
            if (PlayLevel != null)
            {
                PlayLevel();
            }
        }
        else if (LockLevel != null)
        {
            LockLevel();
        }
    }

    /// <summary>
    /// Unlocks the chosen planet, which has enough stars, and saves it. The planet screen stays blocked until
    /// the zoom-in that follows (Setup).
    /// </summary>
    public void PlayLockAnimation()
    {
        isplayingUnlock = true;
        PuttPuttWorld.Instance.SetPlanetStateUnlocked(UniverseData.Instance.CurrentPlanet);
        SoundManager.instance.PlayCloudsRemoved();
        LeanTween.scale(GalaxyPlanets[UniverseData.Instance.CurrentPlanet].gameObject, Vector3.one * 1.2f, 0.5f).setLoopPingPong(2).setOnComplete(() =>
        {
            SoundManager.instance.PlayCompletePlanet();
        });
    }

    public void ReRunStart()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
        {
            RotateSlider(UniverseData.Instance.CurrentPlanet);
        }
        else if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
            RotateSlider(UniverseData.Instance.CurrentHole);
        }
    }
}
