/*
 * Drives the touch-controlled putting of a mini-golf ball and the lives shown as hearts. Each
 * frame, Update raycasts the first touch onto MaskLayer to aim Joint1 and set Power. On release it
 * tweens the putter to the ball, and the tween's completion sets puttHit so the next FixedUpdate
 * applies an impulse of RealPower times multi. Update then raises friction on FastBall over time
 * until the grounded ball comes to rest, freezes it kinematic and calls SetControllsPoistioin to
 * re-arm aiming. Each hit raises SubtractHeartEvent to remove one heart; each stop raises
 * CheckHeartEvent, which starts a warning at two lives and raises OutOfLivesEvent at zero. The
 * events and Instance are static, so Awake subscribes the handlers and OnDestroy removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

/// <summary>
/// Awake writes itself into the static s_instance, so if several of these exist, Instance returns
/// whichever one ran Awake last.
/// </summary>
public class PuttControls : MonoBehaviour
{
    /// <summary>
    /// Both delegates take no arguments, so the static events built on them tell subscribers only
    /// that something happened; subscribers read any details through Instance.
    /// </summary>
    public delegate void BallDelegate();
    public delegate void HeartDelegate();
    
    public Color FilledHeart;
    public Color EmptyHeart;
    
    public Color FilledStar;
    public Color EmptyStar;
    /// <summary>
    /// Decides whether Arrow is shown at every point where controls change state; ArrowMat is
    /// tinted by power only while this is false.
    /// </summary>
    public bool isPutterVisible;
    public TextMesh MultiX;
    /// <summary>
    /// When true, the heart HUD is hidden and SubtractHeart and CheckHearts do nothing, though
    /// AddHeart still changes Lives.
    /// </summary>
    public bool Nohearts;
    /// <summary>
    /// Written only in swipe mode: the touch's movement in screen fractions per second, scaled by
    /// 0.16.
    /// </summary>
    public float speed;
    
    private Vector3 lastPosition;
    /// <summary>
    /// Previous swipe sample in screen fractions (0 to 1 on each axis); it is only written in the
    /// swipe branch, so a new drag's first sample is measured against the last sample of the
    /// previous drag.
    /// </summary>
    private Vector2 lastTouchPosition;

    public bool swipeControls;
    /// <summary>
    /// LeanTween id of the looping pulse that CheckHearts starts at two lives, kept so FixedUpdate
    /// can cancel that tween on the next hit.
    /// </summary>
    int starHeartID;

    private static PuttControls s_instance;
    [Header("Cameras and Sounds >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("Plug em up")] public Camera contentCam;
    public Camera UnityCamera;
    public AudioClip BounceSFX;
    public AudioClip HitSFX;
    public AudioClip ClashSFX;
    public AudioClip StarSFX;
    public AudioClip FireBallSFX;
    public AudioClip SwingSFX;
    public AudioClip HeartBeatSFX;
    public AudioClip InHoleSFX;
    private Ray _ray;
    [Header("The Golf Balls Start Position >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("its called Start Poisition located in the Green under the course.")]
    public GameObject startPoistion;
    [Header("Game Golf Ball >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "its called  Emoji Ball located in the Green GameObject. This game object should be under the ball layer")]
    public GameObject EmojiBall;

    /// <summary>
    /// Kept non-kinematic while moving and made kinematic when it stops on flat ground, so a
    /// resting ball holds still until the next hit.
    /// </summary>
    public Rigidbody golfBallRigi;
    public GameObject ScoreLocation;
    [Header("Game Golf Ball Collider >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "its called golfColl located in the Green GameObject. This game object should be under the hitball layer")]
    public GameObject GolfCollider;

    /// <summary>
    /// Awake replaces any inspector value with the SphereCollider on GolfCollider; the first aiming
    /// touch sets its radius to 0.85.
    /// </summary>
    public SphereCollider GolfSphere;
    [Header("Physic Materials >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("The golf ball should have mulitple types of physic materials to have more control. One for moving fast another for slowing down")]
    public PhysicMaterial FastBall;
    public PhysicMaterial SlowBall;
    public float DynamicFriction;
    public float StaticFriction;
    public float Bounciness;
     [Header("Raycast Ground Plane >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
     [Tooltip(
         "its called ground located in the Green GameObject. This game object should be under the ground layer")]
     public GameObject GroundPlane;
    [Header("Directional Arrow >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("its called Arrow located in the Green GameObject.")]
    public GameObject starHeart;
    public SpriteRenderer star1;
    public SpriteRenderer star2;
    
    
    public ParticleSystem starHeartParticle;
    public Image PowerMeter;
    public ParticleSystem FirePS;
    public ParticleSystem FlamesPS;
    public ParticleSystem BrokenHeartPS;
    public ParticleSystem AddHeartPS;
    public GameObject EndPoint;
    public GameObject Arrow;
    public GameObject Joint1;
    public GameObject Joint2;
    public GameObject AimArrowMesh;
    public GameObject Putter;
    public GameObject SelectionSprite;
    public GameObject ArrowSprite;
    public GameObject HeartManager;
    public GameObject HeartCont;
    /// <summary>
    /// Set from the hole's stroke allowance; after each decrement it is also the index of the heart
    /// that gets emptied.
    /// </summary>
    public int Lives;
    /// <summary>
    /// Needs at least as many entries as the current hole's stroke allowance, or GetHeartCount
    /// indexes past its end.
    /// </summary>
    public Transform[] hearts;

    public Material ArrowMat;
    [Header("Pointer Arrow >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("its called ArrowBall located in the Green GameObject.")]
    public GameObject ArrowBallPointer;
    [Header("Cloud Parsticle >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip("its called Cloud located in the Green GameObject.")]
    public ParticleSystem cloud;
    public ParticleSystem collisionParticle;
    [Header("Layer Masks for Raycast >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "These are used to seperate raycast object")]
        public LayerMask MaskLayer;
    [Header("Layer Masks for Raycast >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "These are used to seperate raycast object")]
        public LayerMask rayHitBallPoint;
    [Header("Bool Checks for update loop >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "Hella Bools yo!!")]
        public bool playingParticle;
    [Header("Bool Checks for update loop >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "Hella Bools yo!!")]
        public bool cancelling, cancelled;
    [Header("Bool Checks for update loop >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>")]
    [Tooltip(
        "Hella Bools yo!!")]
        public bool isWaitForHit;
    public bool stopwatch;
    public bool HasBallStopped;
    /// <summary>
    /// True while aiming is armed, from SetControllsPoistioin until FixedUpdate applies the hit;
    /// touches aim only while it is true, and the ball-stopped branch in Update re-arms only while
    /// it is false, so re-arming happens once per stop.
    /// </summary>
    public bool SetControlls;
    public bool hit;
    /// <summary>
    /// Set when the putter tween finishes or by TriggerHit, and cleared by the FixedUpdate that
    /// applies the force, so each swing gives one impulse.
    /// </summary>
    public bool puttHit;
    public bool startHit;
    public bool timerStarted;
    public bool afterHit;
    /// <summary>
    /// While true, a stopped ball stays non-kinematic and controls are not re-armed.
    /// </summary>
    public bool Slopes;
    /// <summary>
    /// Stop detection in Update needs this to be true as well as the velocity to be zero.
    /// </summary>
    public bool isGrounded;
  



    private Vector3 localGameStartPoint;
    private RaycastHit hitGolf;
    [Header("Controller Info")]
    [Tooltip(
        "Stroke count where the ball was hit last and etc")]
    public float physicCutter;
    float hitTime;
    public int seconds;
    public float distance;
    /// <summary>
    /// Scales the EndPoint-to-ball distance in drag-mode power, together with distanceCut.
    /// </summary>
    public float multiDistance;
    /// <summary>
    /// Factor turning the 0 to 1.25 aiming power into the impulse; Start copies it into
    /// ActuallMulti.
    /// </summary>
    public float multi;
    public float ActuallMulti;
    public int strokeCout;
    /// <summary>
    /// Live aiming value that drives the meter, colours and haptics; FixedUpdate overwrites it with
    /// RealPower times multi when the shot is applied.
    /// </summary>
    public float Power;
    /// <summary>
    /// Snapshot of Power taken at release or in TriggerHit, so aiming changes during the putter
    /// tween do not alter the shot.
    /// </summary>
    public float RealPower;
    public float Magnitude;
    /// <summary>
    /// Scales the distance in drag-mode power: a distance of 2 with distanceCut 0.5 and
    /// multiDistance 1 gives 1.0, and anything above 1.25 is clamped.
    /// </summary>
    public float distanceCut;
    /// <summary>
    /// Ball position recorded just before each impulse, and at Start; ResetBall puts the ball back
    /// here.
    /// </summary>
    public Vector3 AfterHitPoint;
    public BallSoundFX sfx;
    public static PuttControls Instance
    {
        get { return s_instance; }
    }
    

    /// <summary>
    /// OnBallHit is raised as the impulse is applied and OnBallStop at the end of every re-arm,
    /// including a re-arm caused by a cancel.
    /// </summary>
    public static event BallDelegate OnBallHit;
    public static event BallDelegate OnBallStop;
    
    /// <summary>
    /// SubtractHeartEvent and CheckHeartEvent drive this component's own handlers, which Awake
    /// subscribes; OutOfLivesEvent is raised for outside listeners when lives run out.
    /// </summary>
    public static event HeartDelegate SubtractHeartEvent;
    public static event HeartDelegate CheckHeartEvent;
    public static event HeartDelegate OutOfLivesEvent;
    public static event HeartDelegate AddHeartEvent;

    private Ray BallRay;
    private RaycastHit ballhit;


    /// <summary>
    /// One flag per power band so each band triggers its haptic once; entering a band sets its flag
    /// and clears the neighbouring ones, so moving back into a band triggers it again.
    /// </summary>
    private bool Haptic1;
    private bool Haptic2;
    private bool Haptic3;
    private bool Haptic4;

    [SerializeField] public Stopwatch SlowTimer; 
    private bool Event;
    /// <summary>
    /// SetControllsPoistioin restores the putter's local position from this value after the swing
    /// tween has moved it onto the ball.
    /// </summary>
    private Vector3 PutterPos;
    /// <summary>
    /// Captured in Awake before any aiming moves Joint1, and restored at each re-arm.
    /// </summary>
    private Vector3 jointPos;

    /// <summary>
    /// The order matters: Instance is set first, then the children are looked up, friction is
    /// zeroed, the heart handlers are subscribed, and controls start off until PuttPuttWorld turns
    /// them on.
    /// </summary>
    public void Awake()
    {
        s_instance = this;
        jointPos = Joint1.transform.localPosition;
        Arrow.active = false;
        ArrowBallPointer.active = false;
        GolfSphere = GolfCollider.GetComponent<SphereCollider>();

        // The result includes GolfCollider itself, and if several children are named "New Sprite",
        // the last one found becomes SelectionSprite.
        var colliderChildren = GolfCollider.GetComponentsInChildren<Transform>();
        for (int i = 0; i < colliderChildren.Length; i++)
        {
            if (colliderChildren[i].name == "New Sprite")
            {
                SelectionSprite = colliderChildren[i].gameObject;
            }
        }
        
        var ballChildren = EmojiBall.transform.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren puts the root first, so index 4 is the fourth descendant in
        // depth-first order; the ball needs at least five transforms in its hierarchy.
        ScoreLocation = ballChildren[4].gameObject;
        
        
        SetPhyMatBack();
        
        // These events are static, so they outlive this object; OnDestroy removes the same
        // handlers.
        SubtractHeartEvent += SubtractHeart;
        CheckHeartEvent += CheckHearts;
        UIMain.R_AddHeart += AddHeart;
        PuttPuttWorld.Instance.TurnControllsOff();
    }

    /// <summary>
    /// Reads the current hole's stroke allowance from planet 0's hole data and uses it as Lives. It
    /// hides every heart, then shows and fills the first heart for each allowed stroke. The stars
    /// are refilled inside that loop, so an allowance of zero leaves them as they were.
    /// </summary>
    public void GetHeartCount()
    {
        if (Nohearts == false)
        {
            HeartManager.gameObject.SetActive(true);
            var hole = UniverseData.Instance.CurrentHole;
            var strokes = UniverseData.Instance.PlanetsInfo[0].data.holeData[hole].holeManager.Strokes;
            Lives = strokes;

            for (int i = 0; i < hearts.Length; i++)
            {
                hearts[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < strokes; i++)
            {
                hearts[i].gameObject.SetActive(true);
                hearts[i].GetComponent<SpriteRenderer>().color = FilledHeart;
                star1.color = FilledStar;
                star2.color = FilledStar;
            }
            
        }
        else
        {
            HeartManager.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Decrements first and then empties that index: with 3 lives, Lives becomes 2 and hearts[2],
    /// the last filled heart, turns empty. It needs Lives to be at least 1 on entry, or the index
    /// is -1.
    /// </summary>
    public void SubtractHeart()
    {
        if (Nohearts == false)
        {
            Lives--;
            hearts[Lives].GetComponent<SpriteRenderer>().color = EmptyHeart;
            Debug.Log(Lives);

            // The stars empty when one life remains, after the shot that left it.
            if (Lives == 1) 
            {
                star1.color = EmptyStar;
                star2.color = EmptyStar;
            }

        }
    }

    /// <summary>
    /// Refills hearts[0] whatever the current Lives value is and ignores Nohearts, then counts the
    /// extra life and lets PuttPuttWorld switch controls back on.
    /// </summary>
    public void AddHeart()
    {
        Debug.Log("Add Heart is running!");
        hearts[0].GetComponent<SpriteRenderer>().color = FilledHeart;
        PuttPuttWorld.Instance.AddedHeartsControllsOn();
        AddHeartPS.Play();
        
        Lives++;
    }
    
    
    /// <summary>
    /// Runs when the ball stops, after the hit has already taken a heart. At two lives it starts a
    /// ping-pong scale pulse to 3.5, the particle effect and the heartbeat. At zero or fewer it
    /// turns controls off and raises OutOfLivesEvent.
    /// </summary>
    public void CheckHearts()
    {
        if (Nohearts == false)
        {
            Debug.Log(Lives);
            if (Lives == 2)
            {
                starHeartID = LeanTween.scale(starHeart, new Vector3(3.5f, 3.5f, 3.5f), 0.4f)
                    .setLoopPingPong().id;
                starHeartParticle.Play();
                StartCoroutine(PlayHeartBeat(true));
            }
            if (Lives <=0)
            {
                Debug.Log("GameOver");
                PuttPuttWorld.Instance.TurnControllsOff();
                if (OutOfLivesEvent != null)
                {
                    OutOfLivesEvent();
                }
                
            }
        }

    }

    /// <summary>
    /// Each sound uses its own slot in sfx.sfx (slots 0, 1, 2, 4, 6, 8, 9 and 10 across these
    /// methods) and reads the volume again on each play, so changes in SoundManager take effect on
    /// the next sound.
    /// </summary>
    public void PlayBallInHoleSound()
    {
        Debug.Log("hole enter sound");
        sfx.sfx[1].volume = SoundManager.instance.maxEffectsVolume;
        sfx.sfx[1].clip = InHoleSFX;
        sfx.sfx[1].Play();
    }
    public void PlayWallHitSound()
    {
        sfx.sfx[0].volume = SoundManager.instance.maxEffectsVolume;
        sfx.sfx[0].clip = ClashSFX;
        sfx.sfx[0].Play();
    }

    public void PlayBallHitSound()
    {
        sfx.sfx[2].volume = SoundManager.instance.maxEffectsVolume;
        // Unity's AudioSource priority runs from 0 to 256, and 256 is the least important, so this
        // source gives way first when voices run short.
        sfx.sfx[2].priority = 256;
        sfx.sfx[2].clip = HitSFX;
        sfx.sfx[2].Play();
    }
    public void CollectionSound()
    {
        sfx.sfx[4].volume = SoundManager.instance.maxEffectsVolume;
        sfx.sfx[4].clip = StarSFX;
        sfx.sfx[4].Play();
    }
    public void PlayClubSwooshSound()
    {
        sfx.sfx[6].volume = SoundManager.instance.maxEffectsVolume;
        // Plays the swing at 80% of the maximum effects volume, for example 0.8 when the maximum
        // is 1.
        sfx.sfx[6].volume *= 0.8f;
        sfx.sfx[6].clip = SwingSFX;
        sfx.sfx[6].Play();
    }
    public void PlayRollingSound()
    {
        
    }

    public void PlayBounceSound()
    {
        sfx.sfx[8].volume = SoundManager.instance.maxEffectsVolume;
        sfx.sfx[8].clip = BounceSFX;
        sfx.sfx[8].Play();
    }

    public void PlayFireBallSound()
    {
        sfx.sfx[9].volume = SoundManager.instance.maxEffectsVolume;
        sfx.sfx[9].clip = FireBallSFX;
        sfx.sfx[9].Play();
    }

    /// <summary>
    /// Loops once a second while Lives is still 2, so it ends by itself when a life is lost or
    /// gained; FixedUpdate also stops it with StopAllCoroutines. Its only caller passes true.
    /// </summary>
    IEnumerator PlayHeartBeat(bool tweening)
    {
        while (tweening && Lives == 2)
        {
            sfx.sfx[10].clip = HeartBeatSFX;
            sfx.sfx[10].Play();
            iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactLight);
            yield return new WaitForSeconds(1);
        }
    }

    public void PlayCollisionParticle()
    {
        collisionParticle.Play();
    }


    /// <summary>
    /// Called every Update while the ball is moving after a hit, making friction grow in a straight
    /// line with the time since hitTime until SetPhyMatBack sets it back to zero at rest.
    /// </summary>
    public void SetPhyMat()
    {
        float _cutterControll = (Time.time - hitTime) * physicCutter;
        DynamicFriction = _cutterControll;
        StaticFriction = _cutterControll;
        FastBall.dynamicFriction = DynamicFriction;
        FastBall.staticFriction = StaticFriction;
    }

    public void SetPhyMatBack()
    {
        DynamicFriction = 0f;
        StaticFriction = 0f;
        FastBall.dynamicFriction = DynamicFriction;
        FastBall.staticFriction = StaticFriction;
    }

    /// <summary>
    /// Enabling or disabling the component resets the stroke count and switches the ball between
    /// simulated and frozen.
    /// </summary>
    public void OnEnable()
    {
        golfBallRigi.isKinematic = false;
        strokeCout = 0;
    }

    public void OnDisable()
    {
        golfBallRigi.isKinematic = true;
        strokeCout = 0;
    }
    public void SetKinematic()
    {
        golfBallRigi.isKinematic = true;
        golfBallRigi.isKinematic = false;
    }

    /// <summary>
    /// Places the ball, its aiming collider and the raycast ground plane on the start point, and
    /// sets AfterHitPoint there so a ResetBall before the first hit returns to the start. The
    /// multiplier text shows only in endless mode.
    /// </summary>
    public void Start()
    {
        ActuallMulti = multi;
        if (startPoistion != null)
        {
            EmojiBall.transform.position = startPoistion.transform.position;
            GolfCollider.gameObject.transform.position = startPoistion.transform.position;
            GroundPlane.transform.position = startPoistion.transform.position;
            AfterHitPoint = startPoistion.transform.position;
        }

        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            MultiOn();
        }
        else
        {
            MultiOff();
        }
    }
    /// <summary>
    /// Prefixes an "x", so "3" is shown as "x3".
    /// </summary>
    public void SetMulitText(string text)
    {
        MultiX.text = "x" + text;
        Debug.Log(text);

    }

    public void MultiOn()
    {
        MultiX.gameObject.SetActive(true);
    }

    public void MultiOff()
    {
        MultiX.gameObject.SetActive(false);
    }
    /// <summary>
    /// Copies a local position, so the given object and EmojiBall need the same parent space for
    /// this to place the ball where that object is.
    /// </summary>
    public void SetBall(GameObject v)
    {
        EmojiBall.transform.localPosition = v.transform.localPosition;
    }

    /// <summary>
    /// Makes the body kinematic while it is moved to AfterHitPoint and then non-kinematic again, so
    /// the ball is simulated once more from the last hit position.
    /// </summary>
    public void ResetBall()
    {
        golfBallRigi.isKinematic = true;
        golfBallRigi.transform.position = AfterHitPoint;
        golfBallRigi.isKinematic = false;
    }

    private void AfterHit()
    {
        if (HasBallStopped == false)
        {
            afterHit = false;
        }
    }

    private void DebugLogInfo()
    {
        Debug.Log(golfBallRigi.isKinematic);
        Debug.Log("distance" + distance.ToString());

        Debug.Log("stroke" + strokeCout.ToString());
        Debug.Log("Multi " + multi.ToString());
        Debug.Log("Forward Direction " + GolfCollider.transform.forward.ToString());
        Debug.Log("Power" + Power.ToString());
    }

    /// <summary>
    /// Re-arms aiming after a stop or a cancel. It empties the meter, brings the collider, ground
    /// plane, putter and joint back to the ball, zeroes velocity, shows the pointer and selection
    /// ring, and removes every scene object tagged "Destroy". It ends by raising OnBallStop.
    /// </summary>
    public void SetControllsPoistioin()
    {
        PowerMeter.fillAmount = 0;//0 = empty and 1 = Full
        
        SetControlls = true;
        GolfCollider.gameObject.transform.position = EmojiBall.transform.position;
        GroundPlane.transform.position = EmojiBall.transform.position;
        
        Putter.transform.localPosition = PutterPos;
        Joint1.transform.localPosition = jointPos;
        // Zeroes the velocity so a cancel that comes before the stop check does not leave the ball
        // drifting into the next aim.
        golfBallRigi.velocity = Vector3.zero;
        hit = false;
        puttHit = false;

        if (isPutterVisible == false)
        {
            Arrow.SetActive(false);
        }
        else
        {
            Arrow.SetActive(true);
        }
        
        ArrowBallPointer.active = true;

        EmojiBall.GetComponent<Collider>().material = FastBall;
        var a = golfBallRigi.transform.localPosition;
        golfBallRigi.transform.localPosition = a;
        SelectionSprite.transform.localScale = Vector3.zero;
        SelectionSprite.SetActive(true);
        LeanTween.scale(SelectionSprite, Vector3.one, 0.25f).setEase(LeanTweenType.easeOutExpo);
       
        afterHit = false;
        var destroyMe = GameObject.FindGameObjectsWithTag("Destroy");
        for (int i = 0; i < destroyMe.Length; i++)
        {
            Destroy(destroyMe[i]);
        }
        cancelling = false;
        FirePS.Stop();
        
        isWaitForHit = false;
        
        if (OnBallStop != null)
        {
            OnBallStop();
        }

    }
    
    /// <summary>
    /// cancelling is set just before it is tested, so the cancel body always runs; this does the
    /// same as the two-finger cancel in Update.
    /// </summary>
    public void CancellShot()
    {
        Debug.Log("CANCELLING");
        cancelling = true;
        Power = 0f;
        if (cancelling)
        {
            cancelled = true;
            startHit = false;
            SetControllsPoistioin();
        }
            
    }

    void CancelledDone()
    {
        cancelled = false;
    }
    
    /// <summary>
    /// Applies a shot in the first physics step after puttHit is set, and only while the game state
    /// is Playing.
    /// </summary>
    private void FixedUpdate()
    {
        if(PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing)
        {
            if (puttHit)
            {
                puttHit = false;
                SelectionSprite.SetActive(false);
                ArrowSprite.SetActive(false);
                PlayBallHitSound();
                golfBallRigi.isKinematic = false;
                // The position is recorded before the force is applied, so ResetBall returns the
                // ball to where this shot was taken from.
                AfterHitPoint = golfBallRigi.transform.position;
                hit = false;
                if (isPutterVisible == false)
                {
                    Arrow.SetActive(false);
                }
                else
                {
                    Arrow.SetActive(true);
                }
                startHit = false;

                Event = false;
                SetControlls = false;
                
                distance = Vector3.Distance(Joint1.transform.position, EmojiBall.transform.position);

                // The impulse uses GolfCollider's forward, which aiming copied from Joint1's
                // rotation toward the ball, so the shot goes from the touch point through the
                // ball.
                golfBallRigi.transform.LookAt(Joint1.transform);
                
                // For example, a RealPower of 0.8 with multi 10 gives an impulse of 8 along that
                // forward direction.
                Power = RealPower*multi;
                golfBallRigi.AddForce(GolfCollider.transform.forward * Power, ForceMode.Impulse);
                Joint1.transform.localPosition = Vector3.zero;
                Joint2.transform.localPosition = Vector3.zero;

                cloud.gameObject.transform.position = golfBallRigi.transform.position;
                
                cloud.Play();
                strokeCout++;
                
                afterHit = true;
                hitTime = Time.time;
                if (isPutterVisible == false)
                {
                    ArrowMat.color = Color.green;
                }
                PowerMeter.fillAmount = 0f;

                isWaitForHit = false;

                if (FirePS.isPlaying)
                {
                    FlamesPS.Play();
                    FlamesPS.transform.position = EmojiBall.transform.position;
                    PlayFireBallSound();
                    FirePS.Stop();
                }

                // At two lives this hit is about to take a heart, so the warning pulse is
                // cancelled and starHeart goes back to scale 2.5. StopAllCoroutines ends the
                // heartbeat and any other coroutine on this component.
                if (Lives == 2)
                {
                    LeanTween.cancel(starHeartID); 
                    starHeart.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                    starHeartParticle.Stop();
                    StopAllCoroutines();
                }

                if (OnBallHit != null)
                {
                    OnBallHit();
                }

                // Raised after OnBallHit; SubtractHeart, subscribed in Awake, empties one heart
                // per shot.
                if (SubtractHeartEvent != null)
                {

                    SubtractHeartEvent();
                }
            }
        }
    }

    /// <summary>
    /// Turns the heart container about z against the camera's yaw: a yaw of 90 gives a local z
    /// angle of -90.
    /// </summary>
    private void FaceCamera(GameObject cam)
    {
        var rotation = cam.transform.eulerAngles;
        HeartCont.transform.localEulerAngles = new Vector3(0, 0, -rotation.y);
    }

    /// <summary>
    /// Does nothing in the Settings state. Otherwise it steers the flames and friction after a hit,
    /// detects a ball at rest and re-arms once, and then handles the two-finger cancel, aiming and
    /// release.
    /// </summary>
    private void Update()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Settings)
        {
            return;
        }
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing)
        {
            
            if (afterHit)
            {
                if (FlamesPS.isPlaying)
                {
                    var velDir = golfBallRigi.velocity;
                    // Points the flames opposite to the motion; Normalize returns zero for a zero
                    // vector, which the check below skips.
                    var normDir = Vector3.Normalize(velDir)*-1;
                    if (normDir != Vector3.zero)
                    {
                        FlamesPS.transform.forward = normDir;
                        FlamesPS.transform.position = EmojiBall.transform.position;
                    }
                    
                }
                SetPhyMat();
            }
        }

        Magnitude = golfBallRigi.velocity.magnitude;
        if (Magnitude < 0.01f)
        {
            FlamesPS.Stop();
        }
        
        
        // A ball counts as stopped only when its speed is exactly zero and it is grounded; speeds
        // below 0.01 put out the flames but are not a stop.
        if (golfBallRigi.velocity.magnitude == 0 && isGrounded==true)
        {
            HasBallStopped = true;
            if (isGrounded == true && Slopes == false)
            { 
                SetPhyMatBack();
                golfBallRigi.isKinematic = true;

                afterHit = false;
                GolfCollider.gameObject.transform.position = EmojiBall.transform.position;
                GroundPlane.transform.position = EmojiBall.transform.position;
            }
            else
            {
                golfBallRigi.isKinematic = false;
            }
        }
        else
        {
            HasBallStopped = false;
        }

        // Re-arms once per stop, because SetControllsPoistioin sets SetControlls to true; the
        // broken-heart effect is skipped before the first stroke, when strokeCout is 0.
        if (HasBallStopped == true && SetControlls == false && Slopes == false)
        {
            FirePS.Stop();
            if (strokeCout != 0 && Nohearts == false)
            {
                BrokenHeartPS.Play();
            }
            if (CheckHeartEvent != null)
            {
                CheckHeartEvent();
            }
            SetControllsPoistioin();
            Power = 0;
        }
        // Lifting every finger clears cancelled, so the next touch can start a new aim.
        if (Input.touchCount == 0)
        {
            if (cancelled)
            {
                cancelled = false;
            }
            
        }
        if (Input.touchCount > 0)
        {
            // A two-finger cancel works only while the ball is at rest, and the return skips the
            // rest of the touch handling for this frame.
            if (Input.touchCount == 2 && cancelled == false && HasBallStopped == true)
            {
                Debug.Log("CANCELLING");
                cancelling = true;
                Power = 0f;
                if (cancelling)
                {
                    cancelled = true;
                    startHit = false;
                    SetControllsPoistioin();
                }
                            
                
                
                return;
            }

            // Aims on a touch that has just begun or is moving, but only when controls are armed,
            // no cancel is active and the finger is not over a UI element.
            if ((Input.GetTouch(0).phase == TouchPhase.Began && SetControlls && !cancelled &&
                 !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                || (Input.GetTouch(0).phase == TouchPhase.Moved && SetControlls && !cancelled &&
                    !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)))
            {
                _ray = contentCam.ScreenPointToRay(Input.GetTouch(0).position);

                // A touch that misses MaskLayer leaves the aim and power as they were in the last
                // frame.
                if (Physics.Raycast(_ray, out hitGolf, Mathf.Infinity, MaskLayer))
                {
                    // On the first contact of an aim, the collider sphere grows to 0.85, the
                    // pointer is hidden, the arrow sprite is shown and the selection ring shrinks
                    // away.
                    if (startHit == false)
                    {
                        GolfSphere.radius = 0.85f;
                        ArrowBallPointer.active = false;
                        if (isPutterVisible == false)
                        {
                            Arrow.SetActive(false);
                        }
                        else
                        {
                            Arrow.SetActive(true);
                        }
                        startHit = true;
                        hit = false;
                        ArrowSprite.SetActive(true);
                        LeanTween.scale(SelectionSprite, Vector3.zero, 0.25f).setEase(LeanTweenType.easeOutExpo);
                    }

                    if (startHit)
                    {
                        if (Event == false)
                        {
                            Event = true;
                            
                        }

                        // The colour, haptic and fire bands below test the power from before this
                        // frame's update, so feedback is one frame behind the meter.
                        var previousPower = Power;
                        
                        
                        
                            Arrow.active = true;

                            // Joint1 faces the ball from where it was before it moves to the new
                            // hit point, so the aim direction also trails the touch by one frame.
                            Joint1.transform.LookAt(EmojiBall.transform);
                            GolfCollider.transform.rotation = Joint1.transform.rotation;
                            Joint1.transform.position = hitGolf.point;
                            if (this.swipeControls == false)
                            {
                                // Drag mode: for example, a distance of 3 with distanceCut 0.5 and
                                // multiDistance 1 gives 1.5, which is clamped to 1.25.
                                Power = Mathf.Clamp(
                                    Vector3.Distance(EndPoint.transform.localPosition, EmojiBall.transform.localPosition)
                                        * distanceCut * multiDistance, 0, 1.25f);
                                PowerMeter.fillAmount = Power;
                            }
                            else//swipeControlls Enabled
                            {
                                // Swipe mode: power comes from finger speed in screen fractions;
                                // moving 0.02 in a 1/60 s frame gives 1.2 per second, times 0.16,
                                // which is 0.192.
                                var currentTouch = new Vector2(Input.GetTouch(0).position.x / Screen.width, Input.GetTouch(0).position.y / Screen.height);
                                var deltaTouch = currentTouch - lastTouchPosition;
                                speed = deltaTouch.magnitude / Time.deltaTime;
                                speed = speed * 0.16f;
                                lastTouchPosition = currentTouch;
                                Power = speed;
                                PowerMeter.fillAmount = Power;

                            }
               
                        
                        // The bands are (0, 0.25) cyan, (0.25, 0.5) green, (0.5, 0.75) yellow and
                        // above 0.75 red with fire; exactly 0.25, 0.5 or 0.75 falls in no band and
                        // leaves the colours alone for that frame.
                        if (previousPower > 0.0f && previousPower < 0.25f)
                        {
                            if (isPutterVisible == false)
                            {
                                ArrowMat.color =
                                    Color.Lerp(ArrowMat.color, Color.cyan, Time.deltaTime * 2f);
                            }

                            PowerMeter.color =
                                Color.Lerp(PowerMeter.color, Color.cyan,
                                    Time.deltaTime * 2f);
                            if (Haptic1 == false)
                            {
                                Haptic1 = true;
                                Haptic2 = false;
                                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactLight);
                            }
                            if (playingParticle == true)
                            {
                                FirePS.Stop();
                                playingParticle = false;
                            }
                            
                        }

                        if (previousPower > 0.25 && previousPower < 0.50f)
                        {
                            if (isPutterVisible == false)
                            {
                                ArrowMat.color =
                                    Color.Lerp(ArrowMat.color, Color.green, Time.deltaTime * 2f);
                            }
                            PowerMeter.color =
                                Color.Lerp(PowerMeter.color, Color.green,
                                    Time.deltaTime * 2f);
                            if (playingParticle == true)
                            {
                                FirePS.Stop();
                                playingParticle = false;
                            }
                            if (Haptic2 == false)
                            {
                                Haptic2 = true;
                                Haptic1 = false;
                                Haptic3 = false;
                                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
                            }
                            
                        }

                        if (previousPower > 0.50f && previousPower < 0.75f)
                        {
                            if (isPutterVisible == false)
                            {
                                ArrowMat.color =
                                    Color.Lerp(ArrowMat.color, Color.yellow, Time.deltaTime * 2f);
                            }

                            PowerMeter.color =
                                Color.Lerp(PowerMeter.color, Color.yellow,
                                    Time.deltaTime * 2f);
                            if (playingParticle == true)
                            {
                                FirePS.Stop();
                                playingParticle = false;
                            }
                            if (Haptic3 == false)
                            {
                                Haptic3 = true;
                                Haptic2 = false;
                                Haptic4 = false;
                                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
                            }
                        }
                        

                        if (previousPower > 0.75f)
                        {
                            if (isPutterVisible == false)
                            {
                                ArrowMat.color =
                                    Color.Lerp(ArrowMat.color, Color.red, Time.deltaTime * 2f);
                            }

                            PowerMeter.color =
                                Color.Lerp(PowerMeter.color, Color.red,
                                    Time.deltaTime *2f);
                            // The fire plays every frame above 0.75 and is not stopped at release,
                            // so FixedUpdate finds it playing and switches to the flames effect.
                            FirePS.Play();
                            playingParticle = true;
                            if (Haptic4 == false)
                            {
                                Haptic4 = true;
                                Haptic3 = false;
                                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactHeavy);
                            }
                        }
                    }
                }
            }


            // Release handling runs only in drag mode; in swipe mode the shown code that sets
            // puttHit without this release is TriggerHit.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && startHit && !hit && !swipeControls)
            {
                hit = true;
                Event = false;
                if (isWaitForHit == false)
                {
                    Debug.Log("waiting for putter to hit");
                    isWaitForHit = true;
                    // The putter moves onto the ball in 0.25 s, and only its completion sets
                    // puttHit, so the force lands when the club reaches the ball.
                    LeanTween.move(Putter, EmojiBall.transform.position, 0.25f).setOnComplete(
                        () =>
                        {
                            puttHit = true;
                        });
                    PlayClubSwooshSound();
                }

                RealPower = Power;
                // The ball is made non-kinematic here only when some listener is subscribed to
                // OnBallHit; FixedUpdate sets it to non-kinematic anyway when the shot is applied.
                if (OnBallHit != null)
                {
                    golfBallRigi.isKinematic = false;
                }
            }
        }
    }
    
    
    
    /// <summary>
    /// Starts a shot straight away with the current Power, skipping the putter tween and swing
    /// sound; the next FixedUpdate applies it.
    /// </summary>
    public void TriggerHit()
    {
        hit = true;
        Event = false;
        isWaitForHit = true;
        puttHit = true;
        RealPower = Power;
        if (OnBallHit != null)
        {
            golfBallRigi.isKinematic = false;
        }
    }

    /// <summary>
    /// Removes the static subscriptions made in Awake, so the static events keep no reference to a
    /// destroyed object.
    /// </summary>
    public void OnDestroy()
    {
        SubtractHeartEvent -= SubtractHeart;
        CheckHeartEvent -= CheckHearts;
        UIMain.R_AddHeart -= AddHeart;
    }
}
