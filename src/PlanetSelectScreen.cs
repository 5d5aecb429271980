/*
 * Drives the planet and hole selection HUD from PuttPuttWorld's current map state (GalaxyMap,
 * WorldMap, AsteroidMap, Shop), setting titles, the slider range, marker colours and the zoom
 * button icons. The zoom buttons call worldRotater, scale the whole screen up or down with
 * LeanTween and then back to 1 through ScaleScreenBack, and fire the rocket effect (particles,
 * sound, shake). SetupBarMarkers is invoked later to swap the hole and planet bar markers.
 * OnEnable records the rest position that Shake offsets from, refreshes the display and subscribes
 * handlers to static WorldRotater, TouchInputManager and UIMain events; OnDisable removes the same
 * handlers. Update locks the canvas while any transition runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CustomExtensions;

public class PlanetSelectScreen : MonoBehaviour {

		[SerializeField] private Text planetTitle, starTotal, holeNumber;


		/// <summary>
		/// Colour restored to the shop button by CancelShopTween after its looping colour tween is
		/// cancelled.
		/// </summary>
		public Color iconColor;

		/// <summary>
		/// Only one of these is shown at a time: StarsPanel on the world map, ScorePanel on the
		/// asteroid map, neither on the galaxy map.
		/// </summary>
		public GameObject StarsPanel, ScorePanel;

		/// <summary>
		/// Swapped onto the zoom and back button images so their icons match the map the buttons
		/// lead to.
		/// </summary>
		public Sprite GalaxySprite, AsteroidSprite, PlanetSprite, RocketSprite;

		public Image zoomOutImage, zoomInImage, Back;
		public Text zoomOutText, ZoomInText, BackText, ScoreText;

		public Color previousColor;
		public int previousHole;
		/// <summary>
		/// Its rounded value picks a planet (0–3, maxValue 3) on the galaxy map or a hole marker
		/// index (0–9, maxValue 9) on a planet.
		/// </summary>
		public Slider slider;

		public GameObject starTotalStar;

		/// <summary>
		/// Global hole number walked by CheckIfHoleUnlocked, not an index into holeMarkers.
		/// </summary>
		private int holeNumberCounter;
		public ParticleSystem speedParticles;
		private int onPlanetNumber;
		/// <summary>
		/// Its interactable flag is rewritten every frame by Update.
		/// </summary>
		public CanvasGroup canvas;

		public GameObject zoomOutButton, zoomInButton;

		public Color selectedColor;

		/// <summary>
		/// Taken from this GameObject in Awake if not assigned. Its isTweening flag gates input,
		/// and its buttons[1] is the shop icon animated by RotateShopIcon.
		/// </summary>
		public PlanetScreenTween planetScreenTween;

		/// <summary>
		/// Two bar markers, shown or hidden by tweening their Y scale between 1 and 0.
		/// </summary>
		public GameObject holeMarker, planetMarker;

		/// <summary>
		/// Indexed by slider value on the galaxy map. OnSelectedPlanet reads indexes 0 to 3, so the
		/// array needs at least four entries.
		/// </summary>
		public GameObject[] planetMarkers;

		/// <summary>
		/// Parallel to planetMarkers. CheckIfPlanetUnlocked indexes it with planetMarkers' range,
		/// so it must be at least as long.
		/// </summary>
		public GameObject[] planetLocks;

		/// <summary>
		/// One marker per hole of the current planet. The selected marker is raised 20 units.
		/// </summary>
		public GameObject[] holeMarkers;

		/// <summary>
		/// Rest position captured in OnEnable. Shake jitters around it and snaps back to it.
		/// </summary>
		private Vector3 initialPosition;

		/// <summary>
		/// Radius of the random shake offset, in local units.
		/// </summary>
		private float shakeMagnitude = 2f;

		/// <summary>
		/// Seconds of shake left, counted down by Shake at dampingSpeed per second.
		/// </summary>
		private float shakeDuration;

		private float dampingSpeed = 1f;

		/// <summary>
		/// Index of the hole marker raised last time, so OnSelectedHole can lower it before raising
		/// the new one.
		/// </summary>
		private int lastValue;

//initialize titles startup, setup bar markers, event subscription, 
void Awake()
		{
				// Star total is filled once here and again in OnDisable and UpdateStars.
				starTotal.text = PuttPuttWorld.Instance.CurrentPlayersData.totalStars.ToString();

				if (planetScreenTween == null) {
						planetScreenTween = gameObject.GetComponent<PlanetScreenTween> ();
				}

		}

		void OnEnable()
		{
				// Each time the screen is enabled, touch input is turned back on and the display
				// is rebuilt for the current state before the event handlers are attached.
				SoundManager.instance.PlayTitleMusic();
				TouchInputManager.Instance.disableTouch = false;
				// Captured before any shake starts. While shakeDuration is 0, Shake pins the
				// transform to this value every frame.
				initialPosition = transform.localPosition;
				SetupBarMarkers();
				ChangePlanetName();
				OnSelectedHole();
				SubscribeToEvents();
		}

		void Start()
		{
				// A value of 3 gives four planet positions on the galaxy map; 9 gives ten hole
				// positions in any other state.
				slider.maxValue = 3;
        CheckIfHoleUnlocked();

        zoomOutButton.GetComponent<Button> ().interactable = true;
				if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
				{
						slider.maxValue = 3;

				} else {
						slider.maxValue = 9;
				}
		}

		void Update()
		{
				// Blocking the canvas during a zoom, tween or unlock animation stops a second
				// button press from starting an overlapping transition.
				if (PuttPuttWorld.Instance.worldRotater.isZooming || planetScreenTween.isTweening
            || PuttPuttWorld.Instance.worldRotater.isplayingUnlock) {
						canvas.interactable = false;
						
				} else {
						canvas.interactable = true;
				}

				Shake ();



		}

//check to see which planets are playable and update marker colors, change image colors accordingly on slider, activate lock images, and color hole markers depending on if they are completed, unlocked or locked. Trigger screen shake on mapchange, and rocket effect.

    
		void CheckIfPlanetUnlocked(){
				// A lock image is shown for each planet index that PuttPuttWorld reports as not
				// playable, and hidden otherwise.
				for (int i = 0; i < planetMarkers.Length; i++) {
						if (PuttPuttWorld.Instance.isPlanetPlayable (i)) {
								planetLocks [i].SetActive (false);

						} else {
                planetLocks [i].SetActive (true);

						}
				}
		}

	public void CheckIfHoleUnlocked(){
				holeNumberCounter = 0;
        // Holes are numbered globally, ten per planet. For example, CurrentPlanet 2 gives 3 * 10 +
        // 1 - 10 = 21, so markers 0, 1, 2 and so on show holes 21, 22, 23 and so on.
        int planetFromGlobalData = UniverseData.Instance.CurrentPlanet + 1;
        holeNumberCounter = planetFromGlobalData * 10 + 1 - 10;
        for (int i = 0; i < holeMarkers.Length; i++) {
            // The checks have a priority: completed (white) wins over unlocked (green), and
            // anything else is grey.
            if (PuttPuttWorld.Instance.HoleCompletedCheck (holeNumberCounter)) {
                holeMarkers [i].GetComponent<Image> ().color = Color.white;

            } else if (PuttPuttWorld.Instance.UnlockedLevel (holeNumberCounter)) {
                holeMarkers [i].GetComponent<Image> ().color = Color.green;
            } else {
                holeMarkers [i].GetComponent<Image> ().color = Color.grey;

            }
            holeNumberCounter++;
        }
    }

    public void OnSelectedPlanet() {

                    for (int i = 0; i < 4; i++) {
                            // Only the marker whose index equals the rounded slider value stays
                            // active. For example, a value of 1.6 shows marker 2.
                            if (Mathf.RoundToInt(slider.value) == i) {
                                    planetMarkers [i].SetActive (true);
                                    
                            } else {
                               planetMarkers [i].SetActive (false);
                                   
                            }
                    }
    }

		void Shake()
		{
				// While time remains, the screen is moved to a random point within shakeMagnitude
				// of its rest position. TriggerShake sets 2 and dampingSpeed is 1, so a shake
				// lasts about two seconds.
				if (shakeDuration > 0) {
						transform.localPosition = initialPosition + UnityEngine.Random.insideUnitSphere * shakeMagnitude;

						shakeDuration -= Time.deltaTime * dampingSpeed;

				} else {
						// The counter is clamped to 0 and the position is reset every idle frame,
						// so any other change to this transform's localPosition is undone on the
						// next Update.
						shakeDuration = 0f;
						transform.localPosition = initialPosition;
				}

		}

		void TriggerShake()
		{
				shakeDuration = 2f;
		}

    public void OnSelectedHole() {

        // Colours are refreshed first so the markers reflect the current planet before one is
        // moved.
        CheckIfHoleUnlocked();
			
				

				
		
				// The old marker is lowered before the new one is raised, so when both indexes are
				// the same the marker ends up raised.
				holeMarkers [lastValue].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
				holeMarkers [Mathf.RoundToInt(slider.value)].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 20, 0);

       

        lastValue =  Mathf.RoundToInt(slider.value);
    }

    /// <summary>
    /// Hides the planet marker and then grows the hole marker whatever the state is. WaitZoomIn
    /// uses it after the unlock animation.
    /// </summary>
    void ForcePlanetMarkers() {
        LeanTween.cancel(holeMarker);
        LeanTween.cancel(planetMarker);

        LeanTween.scale(planetMarker, new Vector3(1, 0, 1), 0.4f).setOnComplete(() =>
        {

            LeanTween.scale(holeMarker, new Vector3(1, 1, 1), 0.5f);
        });
    }

    void SetupBarMarkers() {
				// Leaves both markers untouched while the shop is showing.
				if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Shop) {
						return;
				}
				// Cancelling first stops a pending completion callback from an earlier call from
				// growing the wrong marker.
				LeanTween.cancel(holeMarker);
        LeanTween.cancel(planetMarker);

        // On the galaxy map the hole marker shrinks to zero height over 0.4 s, then the planet
        // marker grows over 0.5 s. The world map does the reverse, and other states only cancel.
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap) {

            LeanTween.scale(holeMarker, new Vector3(1, 0, 1), 0.4f).setOnComplete(() =>
            {

                LeanTween.scale(planetMarker, new Vector3(1, 1, 1), 0.5f);
            });
        }

        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
            LeanTween.scale(planetMarker, new Vector3(1, 0, 1), 0.4f).setOnComplete(() =>
            {

                LeanTween.scale(holeMarker, new Vector3(1, 1, 1), 0.5f);
            });
        }
    }

    void BarMarkersWorld() {
        LeanTween.cancel(holeMarker);
        LeanTween.cancel(planetMarker);

        LeanTween.scale(holeMarker, new Vector3(1,0,1), 0.4f).setOnComplete(() =>
        {

            LeanTween.scale(planetMarker, new Vector3(1,1,1), 0.5f);
        });
    }

    void BarMarkersGalaxy() {
        LeanTween.cancel(holeMarker);
        LeanTween.cancel(planetMarker);

        LeanTween.scale(planetMarker, new Vector3(1, 0, 1), 0.4f).setOnComplete(() =>
        {

            LeanTween.scale(holeMarker, new Vector3(1, 1, 1), 0.5f);
        });
    }

    void ScaleScreenBack() {
        // Runs when a zoom tween completes. It returns the screen to scale 1 and stops the
        // particles, while the shake keeps running on its own timer.
        LeanTween.cancel(gameObject);
        LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeInBack);

        speedParticles.Stop();
    }

    void StopParticles() {
        speedParticles.Stop();
				// Also cuts any remaining shake short.
				shakeDuration = 0f;
    }

    public void ZoomInButton() {
        // From a planet or the asteroid map, the screen zooms to 1.2 over 2 s. SetupBarMarkers is
        // invoked at 2 s to match the tween length.
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap ||
            PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.AsteroidMap) {

						PuttPuttWorld.Instance.worldRotater.Setup ();


            LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1.2f), 2.0f).setEase(LeanTweenType.easeOutExpo).setOnComplete(ScaleScreenBack);
            RunRocketEffect();
						Invoke ("SetupBarMarkers", 2f);
						
				}

        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap) {

						PuttPuttWorld.Instance.worldRotater.TurnOffStarCount ();

            // A planet that is ready to unlock first plays the lock animation, and the zoom is
            // delayed 4 s through WaitZoomIn. Any other planet zooms straight away. The played
            // planet is saved in both cases.
            if(PuttPuttWorld.Instance.GetCurrenPlanetState() != (int)PuttPuttWorld.PlayerDataObject.PlanetStates.readyToUnlock) {
                PuttPuttWorld.Instance.SaveCurrentPlayedPlanet();
                RunRocketEffect();
                PuttPuttWorld.Instance.worldRotater.Setup();
                LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1.2f), 2.0f).setEase(LeanTweenType.easeOutExpo).setOnComplete(ScaleScreenBack);
                Invoke("SetupBarMarkers", 2f);
                


            }
            else
            {
                PuttPuttWorld.Instance.SaveCurrentPlayedPlanet();
                Invoke("WaitZoomIn", 4.0f);
                PuttPuttWorld.Instance.worldRotater.PlayLockAnimation();
								


                
            }
        }
    }

    /// <summary>
    /// Reached through Invoke after the unlock animation. It updates the world map and forces the
    /// hole marker directly instead of waiting for the delayed SetupBarMarkers.
    /// </summary>
    public void WaitZoomIn() {
        PuttPuttWorld.Instance.worldRotater.Setup();
        LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1.2f), 2.0f).setEase(LeanTweenType.easeOutExpo).setOnComplete(ScaleScreenBack);
        RunRocketEffect();
        UpdateWorldMap();
        ForcePlanetMarkers();
    }

		public void ZoomOutButton() {
				// Zooming out shrinks the screen to 0.8. The galaxy map leads to the asteroid map
				// and hides the slider, and a planet leads back to the galaxy.
				if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap) {
						PuttPuttWorld.Instance.worldRotater.SetAsteroidMap ();
            LeanTween.scale(gameObject, new Vector3(0.8f,0.8f,0.8f), 2.0f).setEase(LeanTweenType.easeOutCubic).setOnComplete(ScaleScreenBack);
            Invoke("SetupBarMarkers", 2f);

						slider.gameObject.SetActive (false);
						RunRocketEffect ();
				}

        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
						PuttPuttWorld.Instance.worldRotater.SetGalaxyMap();
            LeanTween.scale(gameObject, new Vector3(0.8f,0.8f,0.8f), 2.0f).setEase(LeanTweenType.easeOutCubic).setOnComplete(ScaleScreenBack);
						RunRocketEffect();
            Invoke("SetupBarMarkers", 2f);
        }


        // On the asteroid map, zooming out does something only in endless mode, where it leaves
        // for the galaxy through BackToGalaxy.
        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.AsteroidMap) {
            if(PuttPuttWorld.Instance.inEndlessMode) {
                PuttPuttWorld.Instance.GalaxyMap();
                BackToGalaxy();
                
            }
            
        }
    }
		public void BackToGalaxy ()
		{
				PuttPuttWorld.Instance.worldRotater.SetGalaxyMap ();

				// The slider is shown again because zooming out to the asteroid map hid it.
				slider.gameObject.SetActive (true);
				LeanTween.scale (gameObject, new Vector3 (0.8f, 0.8f, 0.8f), 2.0f).setEase (LeanTweenType.easeOutCubic).setOnComplete (ScaleScreenBack);

				UIMain.Instance.planetSelectScreen.TweenIn ();

				RunRocketEffect ();

				PuttPuttWorld.Instance.worldRotater.ReRunStart ();

				// Endless mode is cleared before the delayed marker setup and UpdateGalaxy, which
				// read the current state.
				PuttPuttWorld.Instance.inEndlessMode = false;
				Invoke ("SetupBarMarkers", .1f);

				UpdateGalaxy ();
		}
		public void PlayTimeButton()
		{
				PuttPuttWorld.Instance.worldRotater.Playtime ();
		}

		public void CancelPlayTimeButton()
		{
				PuttPuttWorld.Instance.worldRotater.PlayFalse ();
				// Particles and rocket sound without a shake. They stop after 2 s, and
				// StopParticles also zeroes any running shake.
				speedParticles.Play ();
				SoundManager.instance.PlayRockets ();
				Invoke ("StopParticles", 2f);
		}

		public void SliderControl(Slider slider)
        {


		}

    public void BounceStarTotal() {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap) {
            // Any running tween on the target is cancelled so repeated bounces do not stack. The
            // star icon bounces on the galaxy map and the hole number bounces on a planet.
            if(LeanTween.isTweening(starTotalStar))
                LeanTween.cancel(starTotalStar);

            starTotalStar.BounceIn();
        }

        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
            if(LeanTween.isTweening(holeNumber.gameObject))
                LeanTween.cancel(holeNumber.gameObject);

            holeNumber.gameObject.BounceIn();
        }
    }

    /// <summary>
    /// With stopTimer false the particles keep running until ScaleScreenBack or StopParticles stops
    /// them. The shake is always started and ends on its own.
    /// </summary>
    public void RunRocketEffect(bool stopTimer = false) {
        speedParticles.Play();
        SoundManager.instance.PlayRockets();
			TriggerShake ();
        if (stopTimer) {
            Invoke("StopParticles", 2f);
        }
    }

    void OnDisable()
    {
			starTotal.text = PuttPuttWorld.Instance.CurrentPlayersData.totalStars.ToString();


	
        // Each handler attached in SubscribeToEvents is removed here. The events are static, so a
        // disabled screen would otherwise still receive them.
        TouchInputManager.SwipedLeft -= ChangeCurrentHole;
        TouchInputManager.SwipedRight -= ChangeCurrentHole;

        WorldRotater.BackButtonGamePressed -= UpdateStars;
				WorldRotater.SolarSystemSwipeEvent -= ChangePlanetName;
				WorldRotater.PlanetSwipeEvent -= ChangePlanetName;

        WorldRotater.BackButtonGamePressed -= UpdateWorldMap;
        WorldRotater.GalaxyButtonPressed -= UpdateGalaxy;
        WorldRotater.PlanetButtonPressed -= UpdateWorldMap;
        WorldRotater.AsteroidButtonPressed -= ChangePlanetName;
        
        WorldRotater.RunCheckHoleIcons -= CheckIfHoleUnlocked;
        WorldRotater.PuttButtonPressed -= CancelShopTween;

        UIMain.ShopPressed -= CancelShopTween;
    }

    /// <summary>
    /// Called from OnEnable and paired with OnDisable. BackButtonGamePressed gets two handlers, and
    /// UpdateStars runs before UpdateWorldMap because multicast delegates run in the order they
    /// were added.
    /// </summary>
    void SubscribeToEvents()
    {

        UIMain.ShopPressed += CancelShopTween;
        WorldRotater.PuttButtonPressed += CancelShopTween;

        TouchInputManager.SwipedLeft += ChangeCurrentHole;
        TouchInputManager.SwipedRight += ChangeCurrentHole;

        WorldRotater.BackButtonGamePressed += UpdateStars;
				WorldRotater.SolarSystemSwipeEvent += ChangePlanetName;
				WorldRotater.PlanetSwipeEvent += ChangePlanetName;

        WorldRotater.BackButtonGamePressed += UpdateWorldMap;
        WorldRotater.GalaxyButtonPressed += UpdateGalaxy;
        WorldRotater.PlanetButtonPressed += UpdateWorldMap;
        WorldRotater.AsteroidButtonPressed += ChangePlanetName;
        
        WorldRotater.RunCheckHoleIcons += CheckIfHoleUnlocked;


    }


    public void ChangeCurrentHole()
    {
       
    }


    void UpdateGalaxy() {
        // The range is set before OnSelectedPlanet so the rounded slider value is read against the
        // galaxy's four positions.
        slider.maxValue = 3;
        OnSelectedPlanet();
       

        CheckIfPlanetUnlocked();

        // On the galaxy map, zoom-out leads to the asteroid map and zoom-in leads to a planet, so
        // the icons and labels say so.
        zoomOutImage.sprite = AsteroidSprite;
        zoomInImage.sprite = PlanetSprite;
        zoomOutText.text = "asteroid";
        ZoomInText.text = "planet";
    }

    void UpdateWorldMap() {
        // Switches the slider to ten hole positions before the selected hole marker is raised.
        slider.maxValue = 9;
        OnSelectedHole();
        zoomOutButton.GetComponent<Button>().interactable = true;
        zoomOutImage.sprite = GalaxySprite;
        zoomInImage.sprite = RocketSprite;
        zoomOutText.text = "galaxy";
        ZoomInText.text = "visit";
        Back.sprite = PlanetSprite;
        BackText.text = "planet";
        CheckIfHoleUnlocked();


        AsteroidBackButtonChecks();

    }

    void AsteroidBackButtonChecks()
    {
        // This only turns the visit button on; outside endless mode its state is left as it is.
        if (PuttPuttWorld.Instance.inEndlessMode) {
            zoomInButton.GetComponent<Button> ().interactable = true;
            Debug.Log ("visit button on");
        }
    }

    //on game exit, update stars visually
    public void UpdateStars() {
        starTotal.text = PuttPuttWorld.Instance.CurrentPlayersData.totalStars.ToString();
        speedParticles.Play();
        SoundManager.instance.PlayRockets();
			TriggerShake ();
        // Particles stop after 2 s, which is about when the shake started by TriggerShake also
        // ends.
        Invoke("StopParticles", 2f);
    }

  void ChangeStarsToScore() {
        StarsPanel.SetActive(false);
        ScorePanel.SetActive(true);

        // The score panel shows the current high score rather than stars.
        ScoreText.text = PuttPuttWorld.Instance.GetCurrenHighScore().ToString();


    }

    void ChangeStarsToGalaxy() {
        StarsPanel.SetActive(false);
        ScorePanel.SetActive(false);
    }

    void ChangeStarsToMap() {
        StarsPanel.SetActive(true);
        ScorePanel.SetActive(false);
    }

    public void RotateShopIcon() {
        // Three ping-pong tweens on the shop button loop until CancelShopTween cancels them.
        LeanTween.rotateZ(planetScreenTween.buttons[1], 20f, 0.5f).setLoopPingPong().setEase(LeanTweenType.easeShake);
				LeanTween.scale (planetScreenTween.buttons [1], new Vector3 (1.2f, 1.2f, 1.2f),0.5f).setLoopPingPong().setEase(LeanTweenType.easeInQuint);
				LeanTween.color (planetScreenTween.buttons[1], Color.green, .5f).setLoopPingPong ();

    }

    public void CancelShopTween() {
        // Cancelling leaves the button mid-animation, so its rotation, scale and colour are reset
        // by hand.
        LeanTween.cancel(planetScreenTween.buttons[1]);
        planetScreenTween.buttons[1].transform.rotation = Quaternion.identity;
        planetScreenTween.buttons[1].transform.localScale = Vector3.one;
        planetScreenTween.buttons[1].GetComponent<Image>().color = iconColor;
    }

    void ChangePlanetName()
    {

        // Planet and galaxy titles are not updated while worldRotater is in a transition. The
        // asteroid branch below has no such check.
        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap && !PuttPuttWorld.Instance.worldRotater.transition) {
       
            ChangeStarsToMap();
            holeNumber.gameObject.SetActive(true);
            holeNumber.text =  PuttPuttWorld.Instance.CurrentHole.ToString();
            planetTitle.text = PuttPuttWorld.Instance.GetPlanetName();
          
            ChangeCurrentHole();
         

        }

        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap && !PuttPuttWorld.Instance.worldRotater.transition) {
            ChangeStarsToGalaxy();
            holeNumber.gameObject.SetActive(true);
            // PlanetNumber is shown 1-based: planet 0 is shown as "1".
            holeNumber.text = (PuttPuttWorld.Instance.PlanetNumber + 1).ToString();
            planetTitle.text = PuttPuttWorld.Instance.GetPlanetName();

            ChangeCurrentHole();

        }

        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.AsteroidMap)
        {

            ChangeStarsToScore();
            // The asteroid challenge has no hole number, so placeholder text is shown and the
            // buttons take galaxy and visit icons, with the back button labelled as the asteroid.
            holeNumber.text = "??";
            planetTitle.text = "Putting Challenge!";

            ChangeCurrentHole();
            zoomOutImage.sprite = GalaxySprite;
            zoomInImage.sprite = RocketSprite;
            zoomOutText.text = "Galaxy";
            ZoomInText.text = "Visit";
            
            Back.sprite = AsteroidSprite;
            BackText.text = "Asteroid";
        }

    }


}
