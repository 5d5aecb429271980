// The example host's main scene and the loading scene, built in code with their inspector values.
// Art, sprites and sounds are blank placeholders. Components are created in an order that lets each
// Awake find what it uses, as the engine's scene load does.
using System;
using System.Linq;
using BansheeGz.BGSpline.Components;
using BansheeGz.BGSpline.Curve;
using MagneticScrollView;
using SIS;
using UnityEngine;
using UnityEngine.UI;
using static GameHost.Build;

namespace GameHost
{
    public static class Scenes
    {
        /// <summary>
        /// Main and World2D are registered with the same builder, so loading either gives the same
        /// scene. Loading is the scene Host starts with.
        /// </summary>
        public const string Loading = "Loading Scene", Main = "PuttingPlanetAR_v10_android", World2D = "World Test 2D";
        /// <summary>
        /// PlanetNames and StarsToUnlock are read by the same index, so both need the same length.
        /// With these values planet 1 needs 20 stars and planet 3 needs 80.
        /// </summary>
        public static readonly string[] PlanetNames = { "Earth", "Mars", "Tron", "Arctic Ocean" };
        public static readonly int[] StarsToUnlock = { 0, 20, 60, 80 };
        /// <summary>
        /// The order of Balls and Clubs fixes each shop item's index. Balls take 0 to 16 in the
        /// ball rect and clubs 0 to 7 in the club rect, so Plunger is club 2 though it is item 19
        /// of the shop loop.
        /// </summary>
        public static readonly string[] Balls = { "GolfBall", "HockeyPuck", "OneBall", "EightBall", "SushiSake", "SushiEbi", "TronBall", "CueBall", "BeachBall", "VolleyBall", "TennisBall", "Poop", "Skull", "OctoBall", "GlidingPenguin", "SoccerBall", "PirateShip" };
        public static readonly string[] Clubs = { "GolfClub", "HockeyStick", "Plunger", "PoolCue", "Glove", "Mallet", "ToyHammer", "golden_putter_club" };
        /// <summary>Items the shop gives for free; the others must be bought from the store.</summary>
        public static readonly string[] FreeItems = { "GolfBall", "BeachBall", "GolfClub", "Plunger" };

        public static void Register()
        {
            // Each scene name is tied to a builder that SceneManager runs when that name is
            // loaded.
            UnityEngine.SceneManagement.SceneManager.Register(Loading, BuildLoading);
            UnityEngine.SceneManagement.SceneManager.Register(Main, BuildMain);
            UnityEngine.SceneManagement.SceneManager.Register(World2D, BuildMain);
        }

        static void BuildLoading()
        {
            var canvas = Ui("Loading Canvas");
            // LoadScenes sits on its own root object, while its spiral, logos, fill image and text
            // go under the loading canvas.
            var load = Add<LoadScenes>(Go("Loader"));
            load.Spiral = Ui("Spiral", canvas.transform);
            load.PW = Ui("PW", canvas.transform);
            load.HK = Ui("HK", canvas.transform);
            load.PWscale = load.HKscale = Vector3.one;
            load.loadingImage = Add<Image>("Loading Image", canvas.transform);
            // The fill starts at 0. Look prints this fill and the loading text until the world
            // exists.
            load.loadingImage.fillAmount = 0;
            load.loadingText = Label("Loading Text", canvas.transform);
            load.audio = Add<AudioSource>(load.gameObject);
            load.audio.clip = Clip("Loading Jingle", 5f);
            // The button calls Run2D, so tap 2D_Button takes the loader's 2D path.
            Button("2D Button", canvas.transform, load.Run2D, "2d");
        }

        static void BuildMain()
        {
            // SoundManager is made first in the main scene, with a music source and a looping
            // source as its children.
            var sound = Add<SoundManager>(Go("SoundManager"));
            sound.musicSource = Add<AudioSource>(Go("Music", sound.transform));
            sound.loopSource = Add<AudioSource>(Go("Loop", sound.transform));
            sound.loopSource.loop = true;
            // Every public AudioClip field gets a clip named after the field, 120 seconds long
            // when the name ends in Music and 1 second otherwise. starEarned is an array, not an
            // AudioClip, so it is filled separately below.
            foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                f.SetValue(sound, Clip(f.Name, f.Name.EndsWith("Music") ? 120f : 1f));
            sound.starEarned = Clips("starEarned", 4);

            // The shop library's ball and club definitions are built from the same name lists the
            // shop modal uses later.
            BuildShopLibrary();

            // Cameras and the orbit camera's targets.
            var contentCam = Add<Camera>(Go("Content Camera", null, 0, 3, -3));
            // The content camera carries the MainCamera tag, and both cameras start at (0, 3, -3).
            contentCam.tag = "MainCamera";
            var spaceCam = Add<Camera>(Go("Space Camera", null, 0, 3, -3));
            // The four targets are handed to UnityPuttPutt further down, and the editor target
            // also becomes the orbit camera's target.
            var editorTarget = Go("Editor Target").transform;
            var lockTarget = Go("Lock Target").transform;
            var arTarget = Go("AR Target").transform;
            var arLockTarget = Go("AR Lock Target").transform;

            // UI: canvases, screens and modals.
            var canvas = Ui("Canvas");
            var ui = Add<UIMain>(Go("UIMain"));
            var notifier = BuildNotifier(canvas.transform);
            // The HUD's CanvasGroup becomes the parent of the power meter and the game options
            // built later.
            var hud = Add<CanvasGroup>("Game HUD", canvas.transform);
            ui.gameHUD = hud;
            // The empty and victory screens start inactive.
            ui.emptyScreen = Add<CanvasGroup>(Ui("Empty Screen", canvas.transform, false));
            ui.victoryScreen = Ui("Victory Screen", canvas.transform, false);

            // The world: managers that the rest look up in Awake.
            var world = Add<PuttPuttWorld>(Go("PuttPuttWorld"));
            var rotater = Add<WorldRotater>(Go("WorldRotater"));
            var universe = Add<UniverseData>(Go("UniverseData"));
            var solar = ScriptableObject.CreateInstance<SolarSystemData>();
            // One PlanetData per name, each with its own planet prefab from BuildPlanet and its
            // unlock count.
            solar.Planets = new SolarSystemData.PlanetData[PlanetNames.Length];
            for (int i = 0; i < PlanetNames.Length; i++)
                solar.Planets[i] = new SolarSystemData.PlanetData { PlanetName = PlanetNames[i], PlanetObj = BuildPlanet(i), StarsToUnlock = StarsToUnlock[i] };
            // Only planet 0's prefab is copied into the scene, under UniverseData. The other
            // planets exist only as prefab objects held in the data.
            UnityEngine.Object.Instantiate(solar.Planets[0].PlanetObj, universe.transform);
            // The world holds a single solar system, and look reads planet names from
            // SolarSystem[0].
            world.SolarSystem = new[] { solar };
            world.worldRotater = rotater;
            // One video link per planet, in planet order, built from the name with its spaces
            // removed.
            world.YoutubeLinks = PlanetNames.Select(n => "https://video.example/" + n.Replace(" ", "")).ToArray();
            // The video panel starts hidden, and its exit button is reached as Exit_Video_Button.
            world.Youtube = Ui("Youtube", canvas.transform, false);
            Add<CanvasGroup>(world.Youtube);
            world.YoutubePlayBack = Add<YoutubePlayer>(world.Youtube);
            Button("Exit Video Button", world.Youtube.transform, world.ExitYoutube, "exit");
            world.videoBG = Ui("Video Background", canvas.transform, false);
            world.mat = new Material { name = "Putter" };
            world.flagAnim = Go("Flag Anim");

            // The ball, its hit collider and the ground plane the touches are cast on.
            var green = Go("Green");
            var ball = Go("Emoji Ball", green.transform);
            // The ball's layer and tag, its gravity-free rigidbody and its 0.05 radius sphere are
            // handed to the world here and to the putting controls below.
            ball.layer = BallLayer;
            ball.tag = "gameBall";
            var rigi = Add<Rigidbody>(ball);
            rigi.useGravity = false;
            Sphere(ball, 0.05f);
            world.GolfBallRigi = rigi;
            world.GolfBallPoistion = Go("Ball Position", ball.transform);
            for (int i = 0; i < 3; i++) Go("Ball Part " + i, ball.transform);
            var golfColl = Go("Golf Collider", green.transform);
            golfColl.layer = HitBallLayer;
            // The golf collider is a 0.5 radius trigger on HitBallLayer, ten times the ball's
            // radius. The controls' rayHitBallPoint mask selects this layer.
            Sphere(golfColl, 0.5f, true);
            Go("New Sprite", golfColl.transform);
            var ground = Go("Ground Plane", green.transform);
            ground.layer = GroundLayer;
            // The ground is a 40 by 40 box on GroundLayer, the one layer in the controls'
            // MaskLayer.
            Box(ground, new Vector3(40, 0.01f, 40));
            var follow = Add<FollowObject>(Go("Ball Follower"));
            follow.Follow = ball.transform;
            // The follower tracks the ball's transform at an offset of 0.3.
            follow.offset = 0.3f;
            var joint1 = Go("Joint1", green.transform);
            // Joint1 doubles as the controls' Joint1 and EndPoint, and the putter position hangs
            // under it.
            world.PutterPoistion = Go("Putter Position", joint1.transform);

            var celebration = Add<HoleCelebration>(Go("Hole Celebration"));
            // The celebration has a single flame particle system, whose transform the world also
            // keeps.
            celebration.particles = new[] { Particles("Celebrate Flames", celebration.transform) };
            world.holeCelebration = celebration;
            world.CelebrateParticlesFlameTransform = celebration.transform;

            // The asteroid of the endless mode, with its hole and clocks.
            var asteroid = Go("Asteroid", null, 30, 0, 0);
            world.AsteroidMap.UjniverseAsteroid = asteroid;
            world.AsteroidMap.AsteroidParent = asteroid;
            world.AsteroidMap.AsteroidObj = Go("Asteroid Map", asteroid.transform);
            world.AsteroidMap.CameraPostion = Go("Asteroid Camera", asteroid.transform, 0, 2, -2).transform;
            world.AsteroidMap.BallPoistion = Go("Asteroid Ball", asteroid.transform, 0, 0, -1).transform;
            var cup = Go("Asteroid Cup", asteroid.transform, 0, 0, 1);
            // The asteroid's cup is a 0.15 radius trigger with a HoleTrigger, like each hole's cup
            // in BuildPlanet.
            Sphere(cup, 0.15f, true);
            Add<HoleTrigger>(cup);
            var clocks = new ClockObstacle[3];
            for (int i = 0; i < 3; i++)
            {
                // The clocks sit at x -0.6, 0 and 0.6 from the asteroid. Each is a 0.1 radius
                // trigger with its own audio source, sounds and collection particles.
                var c = Go("Clock " + i, asteroid.transform, 0.6f * (i - 1), 0, 0);
                Sphere(c, 0.1f, true);
                clocks[i] = Add<ClockObstacle>(c);
                clocks[i].Parent = asteroid;
                clocks[i].Stopwatch = Go("Stopwatch", c.transform);
                clocks[i].audioSource = Add<AudioSource>(c);
                clocks[i].tick = Clip("tick");
                clocks[i].collect = Clip("collect");
                clocks[i].Collection = Particles("Collection", c.transform);
            }

            var jewels = Add<JewelManager>(Go("Jewel Manager"));
            jewels.start = Go("Jewel Start", null, 0, 2, 0).transform;
            // End is a child of start at local y -4, so with start at y 2 it lies at world y -2.
            jewels.end = Go("Jewel End", jewels.start, 0, -4, 0).transform;
            // The jewel box is a trigger and starts disabled.
            jewels.boxColl = Box(jewels.gameObject, Vector3.one, true);
            jewels.boxColl.enabled = false;
            // The mask picks CourseLayer, the layer every hole's course quad is put on.
            jewels.MaskLayer = 1 << CourseLayer;
            // points and jewels both hold four entries. The jewel rigidbodies start inactive and
            // gravity-free.
            jewels.points = new Vector3[4];
            jewels.jewels = new Rigidbody[4];
            for (int i = 0; i < 4; i++)
            {
                jewels.jewels[i] = Add<Rigidbody>(Go("Jewel " + i, jewels.transform));
                jewels.jewels[i].useGravity = false;
                jewels.jewels[i].gameObject.SetActive(false);
            }
            world.jewelManager = jewels;

            // The controls take the ball, colliders, ground, joint, camera and HUD made above, so
            // they are built only after them.
            var controls = BuildControls(world, ball, rigi, golfColl, ground, joint1, contentCam, hud.transform);

            // Screens.
            ui.titleSelectScreen = BuildTitle(canvas.transform);
            // The planet screen must come before the confirm screen, because BuildConfirm reads
            // ui.pss, which BuildPlanetScreen sets.
            var planetScreen = BuildPlanetScreen(canvas.transform, world, rotater, ui);
            var confirm = BuildConfirm(canvas.transform, rotater, ui);
            // The endless screen is built here because the endless manager and the AR switch below
            // read its clock, score and object.
            ui.endlesssModeScreen = BuildEndless(canvas.transform);
            // The options bar sits under the HUD, and its three buttons open settings, the shop
            // and the video.
            var options = Ui("Game Options", hud.transform);
            Add<CanvasGroup>(options);
            Button("Settings Button", options.transform, ui.OpenSettingsModal, "settings");
            Button("Shop Gem Button", options.transform, ui.OpenShop, "shop");
            Button("Video Button", options.transform, world.SetupYoutube, "video");
            Add<GameOptionsTween>(options);
            ui.gameOptions = options;

            ui.settingsModal = BuildModal<SettingsModal>("Settings Modal", canvas.transform);
            // The volume sliders run from 0 to 1 in fractions. They and the buttons go into the
            // Content and Buttons parts that BuildModal made, so BuildModal must run first.
            ui.settingsModal.effectsSlider = Slider("Effects Slider", ui.settingsModal.modalTween.content.transform, 1, ui.settingsModal.OnEffectsVolumeChanged, false);
            ui.settingsModal.musicSlider = Slider("Music Slider", ui.settingsModal.modalTween.content.transform, 1, ui.settingsModal.OnMusicVolumeChanged, false);
            Button("Settings Back Button", ui.settingsModal.modalTween.buttons.transform, ui.settingsModal.BackToMainMenuButton, "main menu");
            Button("Settings Close Button", ui.settingsModal.modalTween.buttons.transform, ui.CloseModals, "close");
            // Each modal's buttons sit in its own Buttons part. With underscores for spaces, tap
            // reaches them by the names below.
            ui.winModal = BuildModal<WinModal>("Win Modal", canvas.transform);
            Button("Win Continue Button", ui.winModal.modalTween.buttons.transform, ui.winModal.BackToMap, "continue");
            ui.loseModal = BuildModal<LoseModal>("Lose Modal", canvas.transform);
            Button("Retry Button", ui.loseModal.modalTween.buttons.transform, ui.loseModal.Retry, "retry");
            Button("Add Heart Button", ui.loseModal.modalTween.buttons.transform, ui.loseModal.AddHeart, "add heart");
            Button("Main Menu Button", ui.loseModal.modalTween.buttons.transform, ui.loseModal.MainMenuBack, "main menu");
            ui.asteroidEndModal = BuildModal<AsteroidEndModal>("Asteroid End Modal", canvas.transform);
            Button("Restart Endless Button", ui.asteroidEndModal.modalTween.buttons.transform, ui.asteroidEndModal.RestartEndless, "play again");
            ui.shopModal = BuildShop(canvas.transform, ui);

            var endless = Add<EndlessModeManager>(Go("Endless Mode Manager"));
            // The endless manager takes the first Text under the clock and under the score, which
            // BuildEndless created showing 60 and 0.
            endless.clockText = ui.endlesssModeScreen.clock.GetComponentInChildren<Text>(true);
            endless.scoreText = ui.endlesssModeScreen.score.GetComponentInChildren<Text>(true);
            // The endless manager shares the same three clocks placed on the asteroid.
            endless.clocks = clocks;
            Add<AdsInit>(Go("Ads"));
            Add<LeaderboardManager>(Go("Leaderboard Manager"));
            var board = Add<LeaderboardCanvas>(Go("Leaderboard Canvas"));
            // The leaderboard panel starts hidden under the main canvas, while its component lives
            // on a separate root object.
            board.leaderboardObj = Ui("Leaderboard", canvas.transform, false);
            Add<CanvasGroup>(board.leaderboardObj);
            board.highScoreText = Label("High Score", board.leaderboardObj.transform);
            Button("Leaderboard Close Button", board.leaderboardObj.transform, board.Close, "close");

            // Orbit camera, touch input, AR/2D switch.
            var orbit = Add<SpaceCamera>(spaceCam.gameObject);
            // The orbit camera sits on the space camera's object and circles the editor target at
            // distance 2.
            orbit.target = editorTarget;
            orbit.distance = 2f;
            var touch = Add<TouchInputManager>(Go("Touch Input"));
            touch.speedLimit = 100f;

            var ar = Add<UnityPuttPutt>(Go("UnityPuttPutt"));
            world.UnityAR2D = ar;
            ar.ContentCam = contentCam;
            ar.SpaceCamera = spaceCam;
            ar.SpaceCam = orbit;
            // The galaxy, map and play distances are 4, 2 and 1.
            ar.DistanceGalaxy = 4f; ar.DistanceMap = 2f; ar.DistancePlay = 1f;
            ar.EditorTarget = editorTarget; ar.LockTarget = lockTarget;
            ar.ARTarget = arTarget; ar.ARLockTarget = arLockTarget;
            ar.WR = rotater;
            // A Canvas is added to the endless screen's object and used as the time-attack canvas.
            ar.TimeAttack = Add<Canvas>(ui.endlesssModeScreen.gameObject);
            ar.ARObjects = new[] { Go("AR Session") };
            ar.ARToggle = Add<Toggle>("AR Toggle", canvas.transform);
            // The toggle starts on, and ChangeMode is attached only after that. The host's toggle
            // AR_Toggle command sets isOn on this toggle.
            ar.ARToggle.isOn = true;
            ar.ARToggle.onValueChanged.AddListener(ar.ChangeMode);
            ar.ToggleText = Label("AR Toggle Text", ar.ARToggle.transform, "AR");
            // The planet label sits 1.5 above UniverseData and targets it with the same offset.
            // The video billboard has an offset of 1 and the videoPlayer flag.
            var title = Add<CameraFacingBillboard>(Go("Planet Label Billboard", universe.transform, 0, 1.5f, 0));
            title.target = universe.transform;
            title.Offset = true;
            title.offset = new Vector3(0, 1.5f, 0);
            var video = Add<CameraFacingBillboard>(Go("Video Billboard"));
            video.videoPlayer = true;
            video.Offset = true;
            video.offset = new Vector3(0, 1, 0);
            ar.cfb = new[] { title, video };

            // Galaxy view: where the planets sit and their star counts.
            rotater.GalaxyPlanets = new Transform[PlanetNames.Length];
            rotater.PlanetStarCounts = new TextMesh[PlanetNames.Length];
            for (int i = 0; i < PlanetNames.Length; i++)
            {
                // The galaxy planets line up along x at -60, -50, -40 and -30, all at z 40.
                rotater.GalaxyPlanets[i] = Go("Galaxy " + PlanetNames[i], null, -60 + 10 * i, 0, 40).transform;
                // Each star count label is 1.2 above its planet and starts inactive, so look lists
                // it only once something shows it.
                rotater.PlanetStarCounts[i] = Add<TextMesh>(Go("Star Count", rotater.GalaxyPlanets[i], 0, 1.2f, 0));
                rotater.PlanetStarCounts[i].gameObject.SetActive(false);
            }

            // The tutorial is wired last because it looks up, by name, buttons in the planet,
            // confirm and title screens.
            BuildTutorial(canvas.transform, world, rotater, orbit, planetScreen, confirm);
            BuildEgg();
        }

        static void BuildShopLibrary()
        {
            var library = Add<ShopObjectLibrary>(Go("ShopObjectLibrary"));
            // Each ball name gives a BallData whose prefab has a model child and a Facing child
            // with FacingForward, plus a separate preview object.
            library.ballDefinitions = Balls.Select(n =>
            {
                var b = ScriptableObject.CreateInstance<BallData>();
                b.objectName = n;
                b.Prefab = Asset(n);
                Go(n + " Model", b.Prefab.transform);
                Add<FacingForward>(Go("Facing", b.Prefab.transform));
                b.StorePreview = Asset(n + " Preview");
                // All balls share mass 1, drag 1.5 and angular drag 0.05, with vertical movement
                // frozen.
                b.Mass = 1f; b.Drag = 1.5f; b.AngularDrag = 0.05f;
                b.y = RigidbodyConstraints.FreezePositionY;
                b.HitSound = Clip(n + " Hit");
                return b;
            }).ToArray();
            library.clubDefinitions = Clubs.Select(n =>
            {
                // Each club gets a prefab with a MeshRenderer whose material is named after the
                // club, a preview object and a swoosh clip.
                var c = ScriptableObject.CreateInstance<ClubData>();
                c.objectName = n;
                c.Prefab = Asset(n);
                Add<MeshRenderer>(c.Prefab).material = new Material { name = n };
                c.StorePreview = Asset(n + " Preview");
                c.SwooshSound = Clip(n + " Swoosh");
                return c;
            }).ToArray();
        }

        static GameObject BuildPlanet(int p)
        {
            // The planet root is an asset object that carries its PlanetManager. Everything below
            // is built under it, and this root is what PlanetData keeps as the planet's object.
            var root = Asset(PlanetNames[p]);
            var pm = Add<PlanetManager>(root);
            pm.StarsUnlock = StarsToUnlock[p];
            pm.Flag = Go("Planet Flag", root.transform);
            // The flag and the tutorial objects start inactive.
            pm.Flag.SetActive(false);
            pm.TutorialObjects = Go("Tutorial Objects", root.transform);
            pm.TutorialObjects.SetActive(false);
            pm.TutorialAnim = Add<Animator>(Go("Tutorial Anim", pm.TutorialObjects.transform));
            pm.iPhone = Go("iPhone", pm.TutorialObjects.transform, 0, 1, -1).transform;
            pm.holeData = new PlanetManager.HoleData[10];
            var obstacles = new GameObject[10];
            for (int h = 0; h < 10; h++)
            {
                // Holes run along z at 5h - 22: hole 1 at -22, hole 2 at -17, up to hole 10 at 23.
                var hole = Go("Hole " + (h + 1), root.transform, 0, 0, 5 * h - 22);
                var manager = Add<HoleManager>(hole);
                // Strokes cycle 3, 4, 5. Holes 1, 4, 7 and 10 allow 3, holes 2, 5 and 8 allow 4,
                // and holes 3, 6 and 9 allow 5.
                manager.Strokes = 3 + h % 3;
                manager.flagCurrent = Go("Flag", hole.transform, 0, 0, 1);
                manager.flagCurrent.tag = "flag";
                // The flag stands 1 ahead of the hole's origin and the start 1 behind it. The cup
                // below shares the flag's spot.
                var start = Go("Start Position", hole.transform, 0, 0, -1);
                var course = Go("Course", hole.transform);
                course.tag = "course";
                course.layer = CourseLayer;
                var filter = Add<MeshFilter>(course);
                // The course mesh is a 1.2 by 3 quad for the jewel manager's bounds. Its box
                // collider has the same footprint, 0.02 thick and sunk 0.06 below.
                filter.mesh = Quad(1.2f, 3f);
                Box(course, new Vector3(1.2f, 0.02f, 3f)).center = new Vector3(0, -0.06f, 0);
                // HoleData ties each hole's manager, start and course filter together by hole
                // index.
                pm.holeData[h] = new PlanetManager.HoleData { holeManager = manager, HoleStartPosition = start, Course = filter };

                var cup = Go("Cup", hole.transform, 0, 0, 1);
                Sphere(cup, 0.15f, true);
                Add<HoleTrigger>(cup);
                // Four out-of-bounds triggers box in the 1.2 by 3 course. The side walls at x
                // ±0.8, 0.3 wide, cover 0.65 to 0.95, and the end walls at z ±1.8 cover 1.65 to
                // 1.95, leaving 0.05 past the sides and 0.15 past the ends.
                foreach (var (x, z, sx, sz) in new[] { (-0.8f, 0f, 0.3f, 4f), (0.8f, 0f, 0.3f, 4f), (0f, 1.8f, 1.9f, 0.3f), (0f, -1.8f, 1.9f, 0.3f) })
                {
                    var wall = Go("Out Of Bounds", hole.transform, x, 0, z);
                    Box(wall, new Vector3(sx, 1, sz), true);
                    Add<OutOfBoundsTrigger>(wall);
                }

                var stars = Add<StarManager>(hole);
                // Star hole numbers run on across planets. p * 10 + h + 1 gives 1 to 10 on planet
                // 0 and 13 for the third hole of planet 1, so all 40 are distinct.
                stars.hole = p * 10 + h + 1;
                // Three collectible stars per hole, each a tagged 0.1 radius trigger with particle
                // and nova effects and a rotate time of 3.
                foreach (var (x, z) in new[] { (0f, -0.4f), (0f, 0.3f), (0.4f, 0.6f) })
                {
                    var star = Go("Star", hole.transform, x, 0, z);
                    star.tag = "stars";
                    Add<MeshRenderer>(star);
                    Sphere(star, 0.1f, true);
                    var sc = Add<StarCollection>(star);
                    sc.Particle = Particles("Particle", star.transform);
                    sc.Nova = Particles("Nova", star.transform);
                    sc.rotateTime = 3f;
                }

                // One windmill per hole, 0.3 to the side. The ten of them become the planet's
                // obstacle list.
                obstacles[h] = Go("Windmill", hole.transform, 0.3f, 0, 0);
            }
            pm.Obsticles = obstacles;

            // Course pieces: a pair of portals on the third hole and a cannon battery.
            var portalA = Go("Portal A", pm.holeData[2].holeManager.transform, -0.3f, 0, -0.2f);
            var portalB = Go("Portal B", pm.holeData[2].holeManager.transform, 0.3f, 0, 0.5f);
            var a = Add<PortalItem>(portalA);
            var b = Add<PortalItem>(portalB);
            // Each portal's OtherPortal is the sphere collider put on the other portal, so a
            // refers to portalB's collider and b to portalA's.
            a.OtherPortal = Sphere(portalB, 0.1f, true);
            b.OtherPortal = Sphere(portalA, 0.1f, true);
            a.particle = Go("Portal Particle", portalA.transform);
            b.particle = Go("Portal Particle", portalB.transform);
            // Each portal's animation re-arms the other portal; the battery's animation fires its cannons in turn.
            Add<Animator>(portalA).clip = Add<Animator>(portalB).clip = Cues(3f, (3f, "ColliderOn"));
            var cannons = Add<Cannon_fire>(Go("Cannons", root.transform, 0, 0, 3));
            // Six cues, Fire1 to Fire6, fall every half second from 0.5 to 3.0 across the 3 second
            // clip.
            Add<Animator>(cannons.gameObject).clip = Cues(3f, Enumerable.Range(1, 6).Select(i => (i * 0.5f, "Fire" + i)).ToArray());
            for (int i = 1; i <= 6; i++)
            {
                var cannon = Go("Cannon " + i, cannons.transform);
                Add<Animator>(cannon);
                // The six cannon children, each with its own Animator, are stored by name in the
                // public fields cannon1 to cannon6.
                typeof(Cannon_fire).GetField("cannon" + i).SetValue(cannons, cannon);
            }
            // The flag placer stands 5 ahead of the planet root, with its own flag animation
            // object and a pin tagged flag.
            var placer = Add<flagPlacing>(Go("Flag Placer", root.transform, 0, 0, 5));
            placer.flagAnim = Go("Flag Anim", root.transform);
            Go("Pin", placer.transform).tag = "flag";
            return root;
        }

        static AnimationClip Cues(float length, params (float time, string method)[] cues)
        {
            // Each (time, method) pair becomes an AnimationEvent that names that method at that
            // time. Host's call command can invoke the same methods by hand.
            return new AnimationClip { length = length, events = cues.Select(c => new AnimationEvent { time = c.time, functionName = c.method }).ToArray() };
        }

        static PuttControls BuildControls(PuttPuttWorld world, GameObject ball, Rigidbody rigi, GameObject golfColl, GameObject ground, GameObject joint1, Camera cam, Transform hud)
        {
            var go = Go("Controlls");
            // The controls root is the object whose activeSelf look checks before it prints lives,
            // hearts and strokes.
            world.Controlls = go;
            var pc = Add<PuttControls>(go);
            pc.contentCam = cam;
            pc.UnityCamera = cam;
            // As with SoundManager, every public AudioClip field of PuttControls gets a 1 second
            // clip named after the field.
            foreach (var f in typeof(PuttControls).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                f.SetValue(pc, Clip(f.Name));
            pc.EmojiBall = ball;
            pc.golfBallRigi = rigi;
            pc.GolfCollider = golfColl;
            pc.GroundPlane = ground;
            pc.FastBall = new PhysicMaterial { name = "Fast" };
            pc.SlowBall = new PhysicMaterial { name = "Slow" };
            pc.Joint1 = joint1;
            pc.EndPoint = joint1;
            pc.Joint2 = Go("Joint2", joint1.transform);
            pc.Putter = Go("Putter", joint1.transform);
            pc.Arrow = Go("Arrow", joint1.transform);
            pc.AimArrowMesh = Go("Aim Arrow", pc.Arrow.transform);
            // The arrow sprite hangs under the golf collider. The ball pointer follows the ball
            // with a height of 0.1 and a time of 1.
            pc.ArrowSprite = Go("Arrow Sprite", golfColl.transform);
            pc.ArrowBallPointer = Go("Ball Pointer");
            var bob = Add<ArrowPingPong>(pc.ArrowBallPointer);
            bob.attacher = ball.transform;
            bob.hight = 0.1f; bob.time = 1f;
            pc.starHeart = Go("Star Heart", go.transform);
            pc.starHeartParticle = Particles("Star Heart Particle", go.transform);
            pc.FirePS = Particles("Fire", go.transform);
            pc.FlamesPS = Particles("Flames", go.transform);
            pc.BrokenHeartPS = Particles("Broken Heart", go.transform);
            pc.AddHeartPS = Particles("Add Heart", go.transform);
            pc.cloud = Particles("Cloud", go.transform);
            pc.collisionParticle = Particles("Collision", go.transform);
            // The power meter lives on the HUD with a fill of 0, and look prints its fill.
            pc.PowerMeter = Add<Image>("Power Meter", hud);
            pc.PowerMeter.fillAmount = 0;
            pc.HeartManager = Go("Heart Manager", go.transform);
            pc.HeartCont = Go("Heart Container", pc.HeartManager.transform);
            // Six hearts, each with a SpriteRenderer whose colour look compares with FilledHeart
            // to count full ones.
            pc.hearts = new Transform[6];
            for (int i = 0; i < pc.hearts.Length; i++)
            {
                var heart = Go("Heart " + i, pc.HeartCont.transform);
                Add<SpriteRenderer>(heart);
                pc.hearts[i] = heart.transform;
            }
            pc.star1 = Add<SpriteRenderer>(Go("Heart Star 1", pc.HeartManager.transform));
            pc.star2 = Add<SpriteRenderer>(Go("Heart Star 2", pc.HeartManager.transform));
            // These are the filled and empty colours for hearts and stars. For look, only whether
            // a renderer's colour equals FilledHeart matters.
            pc.FilledHeart = Color.red; pc.EmptyHeart = Color.grey;
            pc.FilledStar = Color.yellow; pc.EmptyStar = Color.grey;
            pc.MultiX = Add<TextMesh>(Go("Multiplier", go.transform));
            // Each mask has the bit of a single layer. MaskLayer selects the ground plane and
            // rayHitBallPoint the golf collider.
            pc.MaskLayer = 1 << GroundLayer;
            pc.rayHitBallPoint = 1 << HitBallLayer;
            pc.multi = 3f; pc.multiDistance = 1f; pc.distanceCut = 4f; pc.physicCutter = 0f;
            pc.isGrounded = true;
            var sfx = Add<BallSoundFX>(Go("Ball Sounds", go.transform));
            for (int i = 0; i < 11; i++) Add<AudioSource>(sfx.gameObject);
            sfx.sfx = new AudioSource[11];
            pc.sfx = sfx;
            return pc;
        }

        static T BuildModal<T>(string name, Transform canvas) where T : Modal
        {
            // Modals start inactive with a CanvasGroup, so look lists them only once they are
            // opened.
            var go = Ui(name, canvas, false);
            Add<CanvasGroup>(go);
            // The ModalTween gets five child parts. Callers put sliders in Content and buttons in
            // Buttons.
            var tween = Add<ModalTween>(go);
            tween.title = Ui("Title", go.transform);
            tween.icon = Ui("Icon", go.transform);
            tween.content = Ui("Content", go.transform);
            tween.buttons = Ui("Buttons", go.transform);
            tween.background = Ui("Background", go.transform);
            // The modal component is added after its tween and then linked to it.
            var modal = Add<T>(go);
            modal.modalTween = tween;
            return modal;
        }

        static ShopModal BuildShop(Transform canvas, UIMain ui)
        {
            var shop = BuildModal<ShopModal>("Shop Modal", canvas);
            // The shop camera starts disabled, and the shop gets its own Canvas on the modal
            // object.
            shop.shopCamera = Add<Camera>(Go("Shop Camera"));
            shop.shopCamera.enabled = false;
            shop.shopCanvas = Add<Canvas>(shop.gameObject);
            var content = shop.modalTween.content.transform;
            Add<ShopManager>(shop.gameObject).messageText = Label("Shop Message", content);
            Add<IAPListener>(shop.gameObject);
            Button("Close Shop Button", shop.modalTween.buttons.transform, shop.CloseShop, "close");
            shop.magneticScrollRectBalls = Add<MagneticScrollRect>("Balls", content);
            shop.magneticScrollRectClubs = Add<MagneticScrollRect>("Clubs", content);
            var balls = Add<ToggleGroup>(shop.magneticScrollRectBalls.gameObject);
            var clubs = Add<ToggleGroup>(shop.magneticScrollRectClubs.gameObject);
            // One loop covers all 25 items. An i below 17 is a ball in the ball rect; above that,
            // i - 17 indexes Clubs in the club rect, so i 17 is GolfClub with indexInRect 0.
            for (int i = 0; i < Balls.Length + Clubs.Length; i++)
            {
                bool isBall = i < Balls.Length;
                string id = isBall ? Balls[i] : Clubs[i - Balls.Length];
                var item = Ui(id, (isBall ? shop.magneticScrollRectBalls : shop.magneticScrollRectClubs).transform);
                Ui("Preview", item.transform);
                var iap = Add<IAPItem>(item);
                iap.productId = id;
                iap.indexInRect = isBall ? i : i - Balls.Length;
                var toggle = Add<Toggle>(item);
                // Ball toggles share one ToggleGroup and club toggles another.
                toggle.group = isBall ? balls : clubs;
                // The listeners are added in order: first the ball or club mesh builder, then the
                // IAPItem's selection.
                if (isBall) toggle.onValueChanged.AddListener(Add<ShopBallMeshBuilder>(item).AddBall);
                else toggle.onValueChanged.AddListener(Add<ShopClubMeshBuilder>(item).AddClub);
                toggle.onValueChanged.AddListener(on => iap.IsSelected(on));
                // A toggle is interactable only for a free item or one DBManager reports as
                // purchased, and this is read once, when the scene is built.
                toggle.interactable = FreeItems.Contains(id) || DBManager.isPurchased(id);
                // Every item has a buy button named Buy plus its id, so tap Buy_PoolCue reaches
                // the pool cue's Purchase.
                Button("Buy " + id, item.transform, iap.Purchase, "buy");
            }
            return shop;
        }

        static Notifier BuildNotifier(Transform canvas)
        {
            var go = Ui("Notifier", canvas);
            Add<CanvasGroup>(go);
            var n = Add<Notifier>(go);
            // One profile per HobbyCharacters value, each with one image and one voice clip named
            // after the character.
            n.characterProfiles = Enum.GetValues(typeof(HobbyCharacters)).Cast<HobbyCharacters>().Select(c => new Notifier.HobbyCharacterNotificationProfile
            {
                hobbyCharacter = c,
                characterImages = new[] { Sprite(c + " Image") },
                characterSounds = new[] { Clip(c + " Voice") }
            }).ToArray();
            n.badHit = new[] { "Ouch, that was rough!" };
            n.okayHit = new[] { "Not bad!" };
            n.goodHit = new[] { "Great shot!" };
            n.outOfBounds = new[] { "Out of bounds! Back you go." };
            n.lose = new[] { "Out of hearts. Try again!" };
            n.win = new[] { "In the hole!" };
            n.tryHarder = new[] { "Try harder!" };
            n.holeInOne = new[] { "Hole in one!" };
            n.lastHeart = new[] { "Last heart, make it count!" };
            n.notificationText = Label("Notification Text", go.transform);
            n.pocketWatchCharacter = Add<Image>("Character", go.transform);
            // The in and out rects are siblings of the notifier under the canvas, and the out rect
            // sits 800 to the left.
            n.MoveToRect = (RectTransform)Ui("Notifier In", canvas).transform;
            n.MoveBackRect = (RectTransform)Ui("Notifier Out", canvas).transform;
            n.MoveBackRect.localPosition = new Vector3(-800, 0, 0);
            return n;
        }

        static GameObject BuildTitle(Transform canvas)
        {
            var screen = Ui("Title Screen", canvas);
            Add<CanvasGroup>(screen);
            var tween = Add<TitleScreenTween>(screen);
            tween.logo = (RectTransform)Ui("Logo", tween.transform).transform;
            tween.titleScreenText = (RectTransform)Label("Tap To Start", tween.transform, "tap to start").transform;
            // The title button has an empty caption and hides the title screen. BuildTutorial adds
            // TutorialStage1 to the same click after HideTitleScreen.
            Button("Title Button", screen.transform, tween.HideTitleScreen, "");
            return screen;
        }

        static PlanetSelectScreen BuildPlanetScreen(Transform canvas, PuttPuttWorld world, WorldRotater rotater, UIMain ui)
        {
            var go = Ui("Planet Select Screen", canvas, false);
            // The screen starts hidden. Its CanvasGroup becomes pss.canvas, and its tween becomes
            // the UI's planet select screen.
            var group = Add<CanvasGroup>(go);
            var tween = Add<PlanetScreenTween>(go);
            tween.progressBar = Ui("Progress Bar", go.transform);
            tween.infoPanel = Ui("Info Panel", go.transform);
            tween.buttonBar = Ui("Button Bar", go.transform);
            tween.starBar = Ui("Star Bar", go.transform);
            var pss = Add<PlanetSelectScreen>(go);
            ui.planetSelectScreen = tween;
            ui.pss = pss;
            pss.planetScreenTween = tween;
            pss.canvas = group;
            var info = tween.infoPanel.transform;
            // These Text fields are private on PlanetSelectScreen, so Set writes them by
            // reflection.
            Set(pss, "planetTitle", Label("Planet Title", info));
            Set(pss, "holeNumber", Label("Hole Number", info));
            // The star total Text is shared: the world and the screen hold the same object.
            world.TotalStarText = Label("Star Total", tween.starBar.transform);
            Set(pss, "starTotal", world.TotalStarText);
            pss.starTotalStar = Ui("Star Total Star", tween.starBar.transform);
            pss.StarsPanel = Ui("Stars Panel", info);
            var panel = Add<StarPanel>(pss.StarsPanel);
            panel.star1 = Ui("Star 1", pss.StarsPanel.transform);
            panel.star2 = Ui("Star 2", pss.StarsPanel.transform);
            panel.star3 = Ui("Star 3", pss.StarsPanel.transform);
            panel.star4 = Ui("Star 4", pss.StarsPanel.transform);
            // The score panel starts hidden under the info panel.
            pss.ScorePanel = Ui("Score Panel", info, false);
            pss.ScoreText = Label("Score Text", pss.ScorePanel.transform);
            pss.GalaxySprite = Sprite("Galaxy"); pss.AsteroidSprite = Sprite("Asteroid");
            pss.PlanetSprite = Sprite("Planet"); pss.RocketSprite = Sprite("Rocket");
            pss.iconColor = Color.white;
            pss.speedParticles = Particles("Speed Particles", go.transform);

            var bar = tween.buttonBar.transform;
            var back = Button("Back Button", bar, world.SetupYoutube, "planet");
            pss.Back = back.GetComponent<Image>();
            pss.BackText = back.GetComponentInChildren<Text>(true);
            var shop = Button("Shop Button", bar, ui.OpenShop, "shop");
            var zoomOut = Button("Zoom Out Button", bar, pss.ZoomOutButton, "galaxy");
            pss.zoomOutButton = zoomOut.gameObject;
            pss.zoomOutImage = zoomOut.GetComponent<Image>();
            pss.zoomOutText = zoomOut.GetComponentInChildren<Text>(true);
            var zoomIn = Button("Zoom In Button", bar, pss.ZoomInButton, "visit");
            pss.zoomInButton = zoomIn.gameObject;
            pss.zoomInImage = zoomIn.GetComponent<Image>();
            pss.ZoomInText = zoomIn.GetComponentInChildren<Text>(true);
            // The zoom in button also serves as the world's play button, and the zoom out button
            // as its galaxy button.
            world.playButton = zoomIn;
            world.playButtonText = pss.ZoomInText;
            world.galaxyButton = zoomOut;
            // The tween's button list keeps this order: back, shop, zoom out, zoom in.
            tween.buttons = new[] { back.gameObject, shop.gameObject, zoomOut.gameObject, zoomIn.gameObject };

            var progress = tween.progressBar.transform;
            Button("Previous Hole Button", progress, rotater.PreviousHole, "<");
            Button("Next Hole Button", progress, rotater.NextHole, ">");
            // The slider runs over whole values 0 to 9, one per hole, and passes the rounded value
            // on, so slide Planet_Slider 4 calls RotateSlider(4).
            pss.slider = Slider("Planet Slider", progress, 9, v => rotater.RotateSlider(Mathf.RoundToInt(v)));
            pss.holeMarker = Ui("Hole Marker", progress);
            pss.planetMarker = Ui("Planet Marker", progress);
            // Ten hole markers, each with an Image, plus one marker and one lock per planet.
            pss.holeMarkers = Enumerable.Range(1, 10).Select(i => { var m = Ui("Hole Marker " + i, pss.holeMarker.transform); Add<Image>(m); return m; }).ToArray();
            pss.planetMarkers = PlanetNames.Select(n => Ui(n + " Marker", pss.planetMarker.transform)).ToArray();
            pss.planetLocks = PlanetNames.Select(n => Ui(n + " Lock", pss.planetMarker.transform)).ToArray();
            return pss;
        }

        static ConfirmScreenTween BuildConfirm(Transform canvas, WorldRotater rotater, UIMain ui)
        {
            var go = Ui("Confirm Place Screen", canvas, false);
            Add<CanvasGroup>(go);
            var confirm = Add<ConfirmScreenTween>(go);
            confirm.buttonBar = Ui("Confirm Button Bar", go.transform);
            var pss = ui.pss;
            // Putt calls PlayTimeButton, while both the back and the zoom out buttons call
            // CancelPlayTimeButton.
            confirm.buttons = new[]
            {
                Button("Putt Button", confirm.buttonBar.transform, pss.PlayTimeButton, "putt").gameObject,
                Button("Confirm Back Button", confirm.buttonBar.transform, pss.CancelPlayTimeButton, "back").gameObject,
                Button("Confirm Shop Button", confirm.buttonBar.transform, ui.OpenShop, "shop").gameObject,
                Button("Confirm Zoom Out Button", confirm.buttonBar.transform, pss.CancelPlayTimeButton, "map").gameObject,
            };
            ui.confirmPlaceScreen = confirm;
            return confirm;
        }

        static EndlesssModeScreen BuildEndless(Transform canvas)
        {
            var go = Ui("Endless Mode Screen", canvas, false);
            var screen = Add<EndlesssModeScreen>(go);
            screen.clock = Ui("Clock", go.transform);
            // The clock and score start showing 60 and 0, and the endless manager is given these
            // Texts.
            Label("Clock Text", screen.clock.transform, "60");
            screen.score = Ui("Score", go.transform);
            Label("Score Text", screen.score.transform, "0");
            screen.scoreDropdown = Ui("Score Dropdown", go.transform);
            screen.moveTo = (RectTransform)Ui("Dropdown In", go.transform).transform;
            screen.moveBack = (RectTransform)Ui("Dropdown Out", go.transform).transform;
            // The dropdown's out position is 300 above its in position.
            screen.moveBack.localPosition = new Vector3(0, 300, 0);
            return screen;
        }

        static void BuildTutorial(Transform canvas, PuttPuttWorld world, WorldRotater rotater, SpaceCamera orbit, PlanetSelectScreen pss, ConfirmScreenTween confirm)
        {
            var go = Go("Tutorial Starter");
            var tut = Add<TutorialStarter>(go);
            world.tutorialStarter = tut;
            tut.SpaceCam = orbit;
            tut.worldRotater = rotater;
            // Buttons are found by name among all children, inactive ones included. First throws
            // if a name is absent, so the screens must keep these names.
            Button Find(Transform root, string name) { return root.GetComponentsInChildren<Button>(true).First(b => b.name == name); }
            var screen = pss.transform;
            tut.NextHoleButton = Find(screen, "Next Hole Button");
            tut.BackHoleButton = Find(screen, "Previous Hole Button");
            tut.GalaxyButton = Find(screen, "Zoom Out Button");
            tut.ShopButton = Find(screen, "Shop Button");
            tut.VisitButton = Find(screen, "Zoom In Button");
            tut.ConfirmZoomout = Find(confirm.transform, "Confirm Zoom Out Button");
            tut.ConfrimShop = Find(confirm.transform, "Confirm Shop Button");
            tut.ComfirmButon = Find(confirm.transform, "Putt Button").gameObject;
            tut.BackButtonSetup = Find(confirm.transform, "Confirm Back Button").gameObject;
            tut.StartUI = new[] { tut.NextHoleButton.gameObject, tut.BackHoleButton.gameObject, tut.GalaxyButton.gameObject, tut.ShopButton.gameObject };
            tut.PlanetSlider = pss.slider;
            tut.SliderButton = pss.slider.gameObject;
            tut.playButton = world.playButton;
            tut.playButtonText = world.playButtonText;
            tut.TutorialPanel = Ui("Tutorial Panel", canvas, false);
            tut.TutNextButton = Button("Tutorial Next Button", tut.TutorialPanel.transform, tut.TutorialSwitch, "next").gameObject;
            tut.TutPlayButton = Button("Tutorial Play Button", tut.TutorialPanel.transform, tut.TutorialOffAndPlay, "play").gameObject;
            tut.TutPlayButton.SetActive(false);
            tut.AnimTutorial = Add<Animator>(Go("Tutorial Animator", go.transform));
            tut.TutorialObjects = Go("Tutorial Objects", go.transform);
            tut.TutorialObjects.SetActive(false);
            tut.CurvEndEditor = Go("Curve End Editor", go.transform).transform;
            tut.CurvEndPhone = Go("Curve End Phone", go.transform).transform;
            tut.PhonePoint = Go("Phone Point", go.transform, 0, 1, -1).transform;
            tut.Space_TRS = Curve("Space Curve", go.transform, tut.CurvEndEditor);
            tut.AR_TRS = Curve("AR Curve", go.transform, tut.CurvEndPhone);
            // The tutorial starts on the AR curve and its phone end.
            tut.TRS = tut.AR_TRS;
            tut.CurvEnd = tut.CurvEndPhone;
            // The title screen's button is looked up from the canvas, and TutorialStage1 is
            // appended to its listeners.
            canvas.GetComponentsInChildren<Button>(true).First(b => b.name == "Title Button").onClick.AddListener(tut.TutorialStage1);
        }

        static BGCcTrs Curve(string name, Transform parent, Transform end)
        {
            var go = Go(name, parent);
            var curve = Add<BGCurve>(go);
            // Three points: the origin, one unit up, and one unit past the end's world position as
            // it is at build time. An end at the origin gives (0, 0, 1).
            curve.points = new[] { Vector3.zero, new Vector3(0, 1, 0), end.position + new Vector3(0, 0, 1) };
            var trs = Add<BGCcTrs>(go);
            trs.Curve = curve;
            // The curve moves a hidden hand object, and the BGCcTrs starts disabled.
            trs.ObjectToManipulate = Go(name + " Hand", go.transform).transform;
            trs.ObjectToManipulate.gameObject.SetActive(false);
            trs.enabled = false;
            return trs;
        }

        static void BuildEgg()
        {
            var egg = Add<eggLanding>(Go("Egg Landing"));
            egg.ease = LeanTweenType.easeInOutCirc;
            egg.curveTime = 3f;
            egg.StartPoint = Go("Egg Start", egg.transform, 0, 5, -5).transform;
            // The egg's curve is made with the egg itself as its end. Its points are then replaced
            // to run from (0, 5, -5), the start point's local spot, through (0, 3, 0) down to the
            // origin.
            egg.TRS = Curve("Egg Curve", egg.transform, egg.transform);
            // Unlike the tutorial curves, this one is enabled at once.
            egg.TRS.enabled = true;
            egg.TRS.Curve.points = new[] { new Vector3(0, 5, -5), new Vector3(0, 3, 0), Vector3.zero };
            // The egg is the curve's hand object, so it starts inactive. The legs and the door
            // animate under it.
            egg.PlanetEgg = egg.TRS.ObjectToManipulate.gameObject;
            egg.legAnim1 = Add<Animator>(Go("Leg 1", egg.PlanetEgg.transform));
            egg.legAnim2 = Add<Animator>(Go("Leg 2", egg.PlanetEgg.transform));
            egg.legAnim3 = Add<Animator>(Go("Leg 3", egg.PlanetEgg.transform));
            egg.DoorAnim = Add<Animator>(Go("Door", egg.PlanetEgg.transform));
            egg.particle = Particles("Egg Particles", egg.transform);
        }
    }
}
