/*
 * Drives the game through a scripted host to check world-map, galaxy, camera and video behaviour.
 * Each test builds save text, starts a Game from it, then sends textual commands through Do. It
 * checks three things: the textual report from Look, the data.json the game writes, and live scene
 * objects found by name. The commands run in order, and the "wait" steps let transitions finish
 * before anything is read, so shortening a wait can make a check see a half-finished move.
 */
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The world map, the galaxy, visiting a hole, the AR/2D switch, the orbit camera and the planet video.</summary>
    public class MapTests
    {
        // A returning player's save: holes 1..completed done with two stars each, then the given entries, at holePlayed on Earth.
        static string Save(int completed, int holePlayed, params string[] after)
        {
            // Entry i is completed for 1..completed, and the extra entries fill the slots right
            // after. For example, Save(7, 3, x) gives index 0 "{}", indices 1..7 completed, index
            // 8 = x (8-7-1 = 0) and indices 9..99 "{}". Index 0 is never completed.
            var holes = Enumerable.Range(0, 100).Select(i => i >= 1 && i <= completed ? "{\"Completed\":true,\"Star1\":true,\"Star2\":true}"
                : i > completed && i - completed - 1 < after.Length ? after[i - completed - 1] : "{}");
            // The JSON is concatenated, not serialized, so each extra entry must already be valid
            // JSON text. ActualHole is always holePlayed + 1, so Save(7, 3) stores HolePlayed 3
            // and ActualHole 4.
            return "{\"FirstTime\":false,\"Stars20\":true,\"HolePlayed\":" + holePlayed + ",\"ActualHole\":" + (holePlayed + 1)
                + ",\"PlayersData\":[" + string.Join(",", holes) + "]}";
        }

        static Game Start(string save)
        {
            var game = new Game(save);
            // Waits out the title screen, taps through it and waits again, so every test begins on
            // the map.
            game.Do("wait 6", "tap Title_Button", "wait 4");
            return game;
        }

        /// <summary>
        /// Tests search this text with Contains, so the checks depend on the exact key order and
        /// spacing the game writes.
        /// </summary>
        static string Saved(Game game) { return File.ReadAllText(Path.Combine(game.SaveDir, "data.json")); }
        /// <summary>
        /// Looks the object up through its Transform, which every GameObject has.
        /// </summary>
        static GameObject Live(string name) { return Host.Live<Transform>(name).gameObject; }
        static Color Marker(int n) { return Host.Live<Image>("Hole Marker " + n).color; }
        static int Hole() { return UniverseData.Instance.CurrentHole; }

        [Fact]
        public void WorldMapChoosesHoleBySwipeSliderAndButtons()
        {
            var game = Start(Save(7, 3, "{\"Star3\":true}"));
            Assert.Contains("button Zoom In Button: visit", game.Look()); // hole 4 is completed
            // After the swipe, UniverseData's CurrentHole reads 4 while PuttPuttWorld's reads 5,
            // the same number shown as "Hole Number".
            game.Do("swipe left", "wait 1");
            Assert.Equal(4, Hole());
            Assert.Equal(5, PuttPuttWorld.Instance.CurrentHole);
            var look = game.Look();
            Assert.Contains("text Hole Number: 5", look);
            Assert.Contains("text Planet Title: Earth", look);
            game.Do("swipe right", "wait 1");
            Assert.Equal(3, Hole());
            game.Do("drag 100 960 600 960 200", "wait 1");   // a slow drag to the right is no swipe at all
            Assert.Equal(3, Hole());

            // The slider value sets the hole directly. The longer wait covers a jump of several
            // holes.
            game.Do("slide Planet_Slider 7", "wait 1.5");
            Assert.Equal(7, Hole());
            Assert.Contains("button Zoom In Button: visit", game.Look());
            Assert.Equal(Color.white, Marker(7));
            Assert.Equal(Color.green, Marker(8));
            Assert.Equal(Color.grey, Marker(9));
            // Hole 8 has only its third star.
            Assert.Equal(Vector3.zero, Live("Star 1").transform.localScale);
            Assert.True(Live("Star 3").transform.localScale.x > 0.9f);

            game.Do("tap Next_Hole_Button", "wait 1");
            Assert.Equal(8, Hole());
            // "(off)" marks a button that is shown but not interactable.
            Assert.Contains("button Zoom In Button: locked (off)", game.Look());
            game.Do("tap Previous_Hole_Button", "wait 1");
            Assert.Equal(7, Hole());
        }

        [Fact]
        public void GalaxyLocksPlanetsByStarsUnlocksReadyPlanetAndZoomsIntoIt()
        {
            // Galaxy checks below depend on this star count.
            var game = Start(Save(10, 9)); // 20 stars: Mars is ready, Tron needs 60
            game.Do("tap Zoom_Out_Button", "wait 3");
            var look = game.Look();
            Assert.Contains("state: GalaxyMap", look);
            Assert.Contains("button Zoom In Button: planet", look);
            Assert.Contains("label Star Count: 20/40", look);
            // Tron needs 60 stars and the save has 20, so the label reports 60 - 20 = 40 more.
            Assert.Contains("label Star Count: 40 more", look);
            // Entering the galaxy moves the rotater's target onto the first galaxy planet.
            Assert.Equal(PuttPuttWorld.Instance.worldRotater.GalaxyPlanets[0].position, PuttPuttWorld.Instance.worldRotater.target.position);
            Assert.False(Live("Mars Lock").activeSelf);
            Assert.True(Live("Tron Lock").activeSelf);

            // In the galaxy the slider chooses planets: 2 is Tron and 1 is Mars.
            game.Do("slide Planet_Slider 2", "wait 1");
            look = game.Look();
            Assert.Contains("text Planet Title: Tron", look);
            Assert.Contains("button Zoom In Button: locked (off)", look);
            game.Do("slide Planet_Slider 1", "wait 1");
            look = game.Look();
            Assert.Contains("text Planet Title: Mars", look);
            Assert.Contains("button Zoom In Button: unlock", look);

            // Kept so the check after the zoom-in can see this object destroyed. Unity's bool
            // conversion is false for a destroyed object.
            var earth = UniverseData.Instance.PlanetsInfo[0].gameObject;
            game.Do("tap Zoom_In_Button", "wait 1");
            // The unlock is saved at once, before any of the animation has run.
            Assert.Contains("\"planetState\":[1,1,0,0]", Saved(game));
            game.Do("wait 1.5");   // the unlock plays on until the zoom-in: the planet screen refuses taps
            Assert.Contains("button Next Hole Button: > (off)", game.Look());
            // Host.Do answers with text starting "not interactable" when a button refuses the tap.
            Assert.StartsWith("not interactable", game.Host.Do("tap Next_Hole_Button"));
            // Altogether 1 + 1.5 + 5.5 = 8 seconds pass after the tap before the world map is
            // checked.
            game.Do("wait 5.5");
            look = game.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("text Planet Title: Mars", look);
            Assert.Contains("button Zoom In Button: visit", look);
            Assert.False(earth);
            // The loaded planet replaces Earth at index 0 of PlanetsInfo.
            Assert.StartsWith("Mars", UniverseData.Instance.PlanetsInfo[0].gameObject.name);
            // Numbering continues one past the ten holes completed in the save.
            Assert.Equal(11, UniverseData.Instance.ActualHoleNumber);
        }

        [Fact]
        public void VisitPuttAndBackPlayTheHoleSaveItAndShowItsStarsAgain()
        {
            var game = Start(Save(7, 7, "{\"Star3\":true}"));
            game.Do("tap Zoom_In_Button", "wait 3");
            var look = game.Look();
            Assert.Contains("state: Setup", look);
            Assert.Contains("shown: Confirm Place Screen", look);
            Assert.Contains("music: puttPuttWorldMusic", look);

            game.Do("tap Putt_Button", "wait 1");
            Assert.Contains("controls: on lives 4 hearts 4/4", game.Look()); // hole 8 gives 4 hearts
            // Pressing Putt writes the save with the same one-apart HolePlayed and ActualHole pair
            // that Save builds.
            Assert.Contains("\"PlanetPlayed\":0,\"HolePlayed\":7,\"ActualHole\":8", Saved(game));

            // Leaving through the settings screen takes the player back to the world map.
            game.Do("tap Settings_Button", "wait 1", "tap Settings_Back_Button", "wait 3");
            look = game.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.Contains("text Star Total: 15", look);
            // This check reads each star's activeSelf through StarManager, where the world-map
            // check reads scale.
            Assert.Equal(new[] { true, false, true }, Host.Live<StarManager>("Hole 8").Stars.Select(s => s.activeSelf));
            // Both the hole's own flag and the planet's flag are checked, so returning restores
            // one and hides the other.
            Assert.True(Host.Live<HoleManager>("Hole 8").flagCurrent.activeSelf);   // the hole left shows its own flag again
            Assert.False(UniverseData.Instance.GetPlanetManager().Flag.activeSelf);
        }

        // Where the ball is on the screen: near the middle when the hole is framed for play.
        static void BallNearMiddle()
        {
            // contentCam is replaced by the AR switch, so this one helper measures through
            // whichever camera is live. The tolerance is 100 px across and 200 px up.
            var at = PuttControls.Instance.contentCam.WorldToScreenPoint(PuttControls.Instance.EmojiBall.transform.position);
            Assert.True(Mathf.Abs(at.x - Screen.width / 2) < 100 && Mathf.Abs(at.y - Screen.height / 2) < 200, "ball at " + at);
        }

        [Fact]
        public void ArSwitchInPlayFramesTheHoleWithTheOtherCamera()
        {
            var game = Start(Save(1, 0));   // the AR camera frames hole 1; hole 2 is then chosen and played in 2D
            // 2D is switched on before the hole is chosen, so the later switch goes from 2D to AR
            // during play.
            game.Do("toggle AR_Toggle off", "wait 1", "tap Next_Hole_Button", "wait 1", "tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 1");
            BallNearMiddle();
            game.Do("toggle AR_Toggle on", "wait 1");
            BallNearMiddle();
            var ball = PuttControls.Instance.contentCam.WorldToScreenPoint(PuttControls.Instance.EmojiBall.transform.position);
            // Drags 60 px straight down from the ball's own screen point, rounded to whole pixels.
            // A counted stroke shows input reaches the ball through the switched camera.
            game.Do($"drag {ball.x:0} {ball.y:0} {ball.x:0} {ball.y - 60:0}", "wait 3");
            Assert.Contains("strokes 1", game.Look());
        }

        [Fact]
        public void ArSwitchMovesCamerasTargetsAndBillboardsToTheOtherCamera()
        {
            // A save with only FirstTime set, so every other field takes its default.
            var game = Start("{\"FirstTime\":false}");
            var rotater = PuttPuttWorld.Instance.worldRotater;
            var space = Host.Live<Camera>("Space Camera");
            game.Do("toggle AR_Toggle off", "wait 1");
            Assert.Same(space, rotater.Cam);
            Assert.Equal("Editor Target", rotater.target.name);
            Assert.Same(space, PuttControls.Instance.contentCam);
            // Every billboard in cfb must follow the switch, not only the rotater and the
            // controls.
            Assert.All(PuttPuttWorld.Instance.UnityAR2D.cfb, b => Assert.Same(space, b.m_Camera));
            Assert.True(space.gameObject.activeSelf);
            Assert.Contains("text AR Toggle Text: 2d", game.Look());

            game.Do("toggle AR_Toggle on", "wait 1");
            var content = Host.Live<Camera>("Content Camera");
            Assert.Same(content, rotater.Cam);
            Assert.Equal("AR Target", rotater.target.name);
            Assert.Same(content, PuttControls.Instance.contentCam);
            Assert.All(PuttPuttWorld.Instance.UnityAR2D.cfb, b => Assert.Same(content, b.m_Camera));
            // Switching to AR deactivates the space camera's GameObject instead of only repointing
            // references.
            Assert.False(space.gameObject.activeSelf);
            Assert.Contains("text AR Toggle Text: AR", game.Look());
        }

        [Fact]
        public void SpaceCameraOrbitsZoomsWithinLimitsAndResets()
        {
            var game = Start("{\"FirstTime\":false}");
            // The longer wait lets the space camera settle before yaw is sampled.
            game.Do("toggle AR_Toggle off", "wait 2");
            var cam = SpaceCamera.Instance;
            float yaw = cam.transform.eulerAngles.y;
            game.Do("hold left on", "wait 0.5", "hold left off");
            // xUnit rounds both values to one decimal before comparing.
            Assert.NotEqual(yaw, cam.transform.eulerAngles.y, 1);
            yaw = cam.transform.eulerAngles.y;
            // Both fingers move the same way and stay 200 px apart, so this is a drag that orbits
            // rather than a pinch.
            game.Do("touch began 400 800 600 800", "touch moved 450 800 650 800", "touch moved 500 800 700 800", "touch ended 500 800 700 800");
            Assert.NotEqual(yaw, cam.transform.eulerAngles.y, 1);

            float far = cam.desiredDistance;
            // The fingers start 100 px apart and end 300 px apart. Spreading them lowers
            // desiredDistance, moving the camera closer.
            game.Do("touch began 500 800 600 800", "touch moved 400 800 700 800", "touch ended 400 800 700 800");
            Assert.True(cam.desiredDistance < far);
            // A far wider spread than the range allows, so desiredDistance is clamped at
            // minDistance.
            game.Do("touch began 500 800 600 800", "touch moved 0 800 1100 800", "touch moved 0 0 1100 1900", "touch ended 0 0 1100 1900");
            Assert.Equal(cam.minDistance, cam.desiredDistance);
            // A large scroll the other way is clamped at maxDistance.
            game.Do("scroll 10");
            Assert.Equal(cam.maxDistance, cam.desiredDistance);

            // The space key resets the pitch to yMinLimit and the yaw to zero.
            game.Do("key space", "wait 3");
            Assert.Equal(cam.yMinLimit, cam.transform.eulerAngles.x, 1);
            Assert.Equal(0f, cam.transform.eulerAngles.y, 1);
        }

        [Fact]
        public void PlanetVideoOpensWithPlanetLinkAndClosesOnSecondPressOrExit()
        {
            var game = Start("{\"FirstTime\":false}");
            // On the world map the Back button toggles the planet video: the first tap opens it
            // with the planet's link.
            game.Do("tap Back_Button", "wait 1");
            var look = game.Look();
            Assert.Contains("shown: Youtube", look);
            Assert.Contains("video: https://video.example/Earth", look);
            game.Do("tap Back_Button");
            look = game.Look();
            Assert.DoesNotContain("shown: Youtube", look);
            Assert.DoesNotContain("video:", look);
            // The Exit button closes the video as well as a second Back tap does.
            game.Do("tap Back_Button", "tap Exit_Video_Button");
            look = game.Look();
            Assert.DoesNotContain("shown: Youtube", look);
            Assert.DoesNotContain("video:", look);
        }

        [Fact]
        public void PlayButtonIsOffUntilTheTurnToAnotherHoleOrPlanetEnds()
        {
            var game = Start("{\"FirstTime\":false}");
            game.Do("tap Next_Hole_Button"); // hole 2 is locked; hole 1's visit must not carry over
            // No wait comes before this tap, so it lands while the turn to the next hole is still
            // running.
            Assert.StartsWith("not interactable", game.Host.Do("tap Zoom_In_Button"));
        }

        [Fact]
        public void AsteroidMapZoomsOutToTheGalaxyBeforeAVisit()
        {
            var game = Start("{\"FirstTime\":false}");
            // Two zoom-outs go from the world map through the galaxy to the asteroid map.
            game.Do("tap Zoom_Out_Button", "wait 3", "tap Zoom_Out_Button", "wait 3");
            Assert.Contains("state: AsteroidMap", game.Look());
            game.Do("tap Zoom_Out_Button", "wait 3");
            var look = game.Look();
            Assert.Contains("state: GalaxyMap", look);
            // Zooming out from the asteroid map returns to the galaxy, and the button then offers
            // the asteroid map again.
            Assert.Contains("button Zoom Out Button: asteroid", look);
        }

        [Fact]
        public void NextAndBackStepThroughPlanetsInGalaxyAndStopAtTheEnds()
        {
            var game = Start(Save(10, 9));
            game.Do("tap Next_Hole_Button", "wait 1");
            // The save starts on hole 9, the last one here, so Next leaves it in place.
            Assert.Equal(9, Hole());
            game.Do("tap Zoom_Out_Button", "wait 3", "tap Previous_Hole_Button", "wait 1");
            // Previous at planet 0 stays at 0. Two Next taps then reach planet 2.
            Assert.Equal(0, UniverseData.Instance.CurrentPlanet);
            game.Do("tap Next_Hole_Button", "wait 1", "tap Next_Hole_Button", "wait 1");
            Assert.Equal(2, UniverseData.Instance.CurrentPlanet);
            Assert.Contains("text Planet Title: Tron", game.Look());
        }

        [Fact]
        public void SwitchingTo2DInGalaxyFramesItAtTheGalaxyDistance()
        {
            var game = Start("{\"FirstTime\":false}");
            game.Do("tap Zoom_Out_Button", "wait 3", "toggle AR_Toggle off", "wait 4");
            var cam = SpaceCamera.Instance;
            // In the galaxy the 2D camera takes the rotater's galaxy distance. The 4-second wait
            // lets it reach that distance before it is measured.
            Assert.Equal(PuttPuttWorld.Instance.worldRotater.distanceGalaxy, cam.desiredDistance);
            Assert.Equal(cam.desiredDistance, Vector3.Distance(cam.transform.position, cam.target.position), 1);
        }

        [Fact]
        public void ZoomingIntoTheLoadedPlanetKeepsItAndItsHole()
        {
            var game = Start(Save(3, 2));
            // Kept to check that zooming back into the already loaded planet keeps the same object
            // and does not rebuild it.
            var earth = UniverseData.Instance.PlanetsInfo[0].gameObject;
            game.Do("tap Zoom_Out_Button", "wait 3", "tap Zoom_In_Button", "wait 3");
            Assert.Contains("state: WorldMap", game.Look());
            Assert.Same(earth, UniverseData.Instance.PlanetsInfo[0].gameObject);
            Assert.True(earth);
            Assert.Equal(2, Hole());
        }
    }
}
