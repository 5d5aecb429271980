/*
 * Plays the Earth holes through the text host: each test loads a save built by Save, taps, drags
 * and waits through Game.Do, and then checks the host's Look text, the saved data.json and live
 * objects reached through the game's static instances. Play walks from the title to an active putt
 * and only then seeds Random, so random choices during play repeat between runs. Pull turns a
 * pull-back measured on the ground into a screen drag through the content camera. Until polls in
 * tenth-second waits and fails when its condition still does not hold at the end.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static System.FormattableString;

namespace Tests
{
    /// <summary>Playing a hole on Earth: putting, winning, losing, stars, out of bounds, tutorial, notices, sound, course pieces.</summary>
    public class HoleTests
    {
        // A returning player's save, on hole `hole` (0-9), with the holes listed completed; star(i) gives hole i's saved stars.
        static string Save(int hole = 0, Func<int, string> star = null, params int[] done)
        {
            // Always builds 100 PlayersData entries; star(i) is inserted right after Completed
            // inside entry i, so its text must start with a comma, and an empty string adds
            // nothing. For example Save(2, null, 1, 2) gives HolePlayed 2, with entries 1 and 2
            // completed.
            return "{\"FirstTime\":false,\"HolePlayed\":" + hole + ",\"PlayersData\":[" + string.Join(",", Enumerable.Range(0, 100).Select(i =>
                "{\"Completed\":" + (done.Contains(i) ? "true" : "false") + (star == null ? "" : star(i)) + "}")) + "]}";
        }

        static Game Play(string save = null, int seed = 1)
        {
            // Defaulting to Save() makes the player a returning one (FirstTime false), so no
            // walkthrough stands between Putt_Button and the controls.
            var g = new Game(save ?? Save());
            // The waits cover the screen transitions; Game.Do checks each reply, so a button that
            // is not yet tappable fails the test here.
            g.Do("wait 6", "tap Title_Button", "wait 4", "tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 1");
            // Seeded after the controls are up, so random picks made while reaching the course are
            // not fixed by it; tests can pass another seed, as the notifications test does with
            // 14.
            UnityEngine.Random.InitState(seed);
            return g;
        }

        static PuttControls Pc { get { return PuttControls.Instance; } }
        static Vector3 Ball { get { return Pc.EmojiBall.transform.position; } }
        /// <summary>
        /// Projects a world point with the content camera, giving pixel x and y with the depth in
        /// z; Pull uses only x and y.
        /// </summary>
        static Vector3 Screen(Vector3 world) { return Pc.contentCam.WorldToScreenPoint(world); }
        static string Note { get { return Notifier.Instance.notificationText.text; } }
        static float Alpha(Component c) { return c.GetComponent<CanvasGroup>().alpha; }
        /// <summary>
        /// Reads data.json back from this Game's save folder, so it sees only what the game has
        /// written by then.
        /// </summary>
        static PuttPuttWorld.PlayerHoleData Saved(Game g, int hole)
        {
            return JsonUtility.FromJson<PuttPuttWorld.PlayerDataObject>(File.ReadAllText(Path.Combine(g.SaveDir, "data.json"))).PlayersData[hole];
        }
        static bool Sounding(string clip)
        {
            // FindObjectsOfTypeAll also returns sources on inactive objects, so any source playing
            // that clip counts, whichever object owns it.
            return UnityEngine.Object.FindObjectsOfTypeAll(typeof(AudioSource)).Cast<AudioSource>().Any(a => a.isPlaying && a.clip != null && a.clip.name == clip);
        }

        // A touch from the ball pulled back by (dx, dz) on the ground: the ball goes the other way, harder the longer the pull.
        static void Pull(Game g, float dx, float dz, bool wait = true)
        {
            // a is the ball on screen and b the point the pull is measured to; the drag runs from
            // a to b.
            Vector3 a = Screen(Ball), b = Screen(Ball + new Vector3(dx, 0, dz));
            // Invariant keeps the numbers culture independent, and the 0 format rounds to whole
            // pixels, so very short pulls lose some precision.
            g.Do(Invariant($"drag {a.x:0} {a.y:0} {b.x:0} {b.y:0} 4"));
            if (!wait) return;
            // The 0.4 s lets the shot start before polling; the poll then ends when controls
            // return or when PuttControls is no longer active and enabled, so a shot that ends
            // play does not wait out the full 8 s.
            g.Do("wait 0.4");
            Until(g, () => Pc.SetControlls || !Pc.isActiveAndEnabled);
        }

        static bool Within(Bounds b, Vector3 p)
        {
            // Every bound is inclusive, so a point lying exactly on a face counts as inside.
            return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && p.z >= b.min.z && p.z <= b.max.z;
        }

        static void Until(Game g, Func<bool> done, float seconds = 8)
        {
            // Checks the condition before each 0.1 s wait, so the default 8 s allows about 80
            // waits; the final assert evaluates done again, so a condition that turns false on the
            // last step fails.
            for (float t = 0; t < seconds && !done(); t += 0.1f) g.Do("wait 0.1");
            Assert.True(done());
        }

        [Fact]
        public void PuttAimsWithPowerHitsCountsAndResets()
        {
            var g = Play();
            // Freshly on the course: controls on, three lives and hearts, no strokes.
            Assert.Contains("controls: on lives 3 hearts 3/3 strokes 0", g.Look());
            // b lies 0.1 behind the ball in z, the pull this test repeats.
            Vector3 a = Screen(Ball), b = Screen(Ball + new Vector3(0, 0, -0.1f));
            g.Do(Invariant($"touch began {a.x:0} {a.y:0}"));
            for (int i = 0; i < 4; i++) g.Do(Invariant($"touch moved {b.x:0} {b.y:0}"));
            Assert.InRange(Pc.PowerMeter.fillAmount, 0.35f, 0.45f);
            Assert.True(Pc.PowerMeter.color.r < 1 && Pc.PowerMeter.color.g == 1 && Pc.PowerMeter.color.b < 1);   // toward green
            Assert.True(Pc.GolfCollider.transform.forward.z > 0.99f);   // aimed away from the touch
            // Four coordinates make this move a two-finger touch, so the release that follows
            // shoots nothing.
            g.Do(Invariant($"touch moved {b.x:0} {b.y:0} {a.x:0} {a.y:0}"), Invariant($"touch ended {b.x:0} {b.y:0}"), "wait 1");
            Assert.Contains("strokes 0 power 0.00", g.Look());   // a second finger cancels
            Assert.Equal(-23f, Ball.z, 3);

            // Three moves this time, then a release that does shoot.
            g.Do(Invariant($"touch began {a.x:0} {a.y:0}"));
            for (int i = 0; i < 3; i++) g.Do(Invariant($"touch moved {b.x:0} {b.y:0}"));
            g.Do(Invariant($"touch ended {b.x:0} {b.y:0}"), "wait 0.1");
            // Only 0.1 s after release the swoosh is playing and the putter is still tweening; the
            // ball is checked later.
            Assert.True(Sounding("GolfClub Swoosh") && LeanTween.isTweening(Pc.Putter));
            g.Do("wait 0.3");
            // By then the ball moves in +z, away from the pull, and the hit sound plays; the
            // stroke costs a life and a heart.
            Assert.True(Pc.golfBallRigi.velocity.z > 0.5f && Sounding("GolfBall Hit"));
            Assert.Contains("lives 2 hearts 2/3 strokes 1", g.Look());
            // Exactly zero is reachable because Rigidbody.Integrate sets velocity to zero below
            // Physics.sleepSpeed; the extra 0.1 s after it lets the controls reset.
            Until(g, () => Pc.golfBallRigi.velocity.magnitude == 0);
            g.Do("wait 0.1");
            // -22.8 lies 0.2 past the start at -23, so the ball went forward; controls, the
            // pointer arrow and an empty meter mark the reset.
            Assert.True(Ball.z > -22.8f && Pc.SetControlls && Pc.ArrowBallPointer.activeSelf && Pc.PowerMeter.fillAmount == 0);
        }

        [Fact]
        public void WinSavesStrokeAndStarsShowsModalAndUnlockNoticeThenMap()
        {
            // 19 stars saved on holes 2 to 6: this hole's stars reach the 20 that unlock the next planet.
            var g = Play(Save(0, i => i >= 2 && i <= 6 ? ",\"Star1\":true,\"Star2\":true,\"Star3\":true,\"Star4\":" + (i < 6 ? "true" : "false") : ""));
            Assert.DoesNotContain("Tutorial Panel", g.Look());   // a returning player gets no walkthrough
            // Not waiting for the controls, as a sunk ball ends play; Until then polls for EndHole
            // instead.
            Pull(g, 0, -0.3f, false);
            Until(g, () => PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.EndHole);
            Assert.True(Sounding("ballInHole") && PuttPuttWorld.Instance.CelebrateBall.activeSelf);
            // The celebration is moved onto hole 0's HoleTrigger.
            Assert.Equal(UniverseData.Instance.GetPlanetManager().holeData[0].holeManager.GetComponentInChildren<HoleTrigger>().transform.position, PuttPuttWorld.Instance.holeCelebration.transform.position);
            // The win is checked in PlayersData entry 1, not entry 0.
            var hole = Saved(g, 1);
            Assert.True(hole.Completed && hole.stroke == 1 && hole.Star1 && hole.Star2 && hole.Star3 && !hole.Star4);
            g.Do("wait 0.5");
            var look = g.Look();
            // Holes 2 to 5 saved four stars each and hole 6 three, 4 × 4 + 3 = 19; this win's
            // three stars make 22.
            Assert.Contains("stars: 22", look);
            Assert.Contains("music: puttPuttWorldMusic volume 0.30", look);   // the hole's end ducks the music
            Assert.Contains("shown: Win Modal (alpha 1.0)", look);
            Assert.Equal("We unlocked another Planet! Press the Galaxy Button!", Note);
            Assert.Equal("Pig Image", Notifier.Instance.pocketWatchCharacter.sprite.name);
            // Alpha 1 means the notifier is fully shown; 3 s later it has faded to 0.
            Assert.Equal(1, Alpha(Notifier.Instance));
            g.Do("wait 3");
            Assert.Equal(0, Alpha(Notifier.Instance));
            // Continue leads back to the world map; the 5 s wait covers the transition.
            g.Do("tap Win_Continue_Button", "wait 5");
            look = g.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.DoesNotContain("Win Modal", look);
            Assert.DoesNotContain("Press the next button!", Note);   // nor the button hints
        }

        [Fact]
        public void LoseThenMainMenuRetryAndAddHeart()
        {
            var g = Play();
            // Stars[2] and Obsticles[0] are kept to check, after Retry, that both come back.
            var star = UniverseData.Instance.GetPlanetManager().holeData[0].holeManager.GetComponent<StarManager>().Stars[2];
            var windmill = UniverseData.Instance.GetPlanetManager().Obsticles[0];
            // Each short pull costs a heart; three from a fresh start lose the hole, whose modal
            // is up 0.5 s later.
            for (int i = 0; i < 3; i++) Pull(g, 0, -0.07f);
            g.Do("wait 0.5");
            var look = g.Look();
            Assert.Contains("shown: Lose Modal (alpha 1.0)", look);
            Assert.Contains("volume 0.30", look);   // losing ducks the music
            Assert.DoesNotContain("controls: on", look);
            g.Do("tap Main_Menu_Button", "wait 1.5");
            look = g.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.DoesNotContain("Lose Modal", look);

            g.Do("tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 1");
            Pull(g, -0.057f, -0.228f);   // over the star off the line to the cup
            // Two more short pulls spend the remaining hearts.
            for (int i = 0; i < 2; i++) Pull(g, 0, -0.03f);
            g.Do("wait 0.5");
            Assert.Contains("shown: Lose Modal (alpha 1.0)", g.Look());   // shown again after its fade out
            Assert.False(star.activeSelf);
            // Retry must turn this object back on, as the assert after it checks, together with
            // the collected star.
            windmill.SetActive(false);
            g.Do("tap Retry_Button", "wait 1");
            // Retry restores lives and hearts and puts the ball back at z -23.
            Assert.Contains("controls: on lives 3 hearts 3/3", g.Look());
            Assert.True(star.activeSelf && windmill.activeSelf);
            Assert.Equal(-23f, Ball.z, 3);

            // Losing again, then Add_Heart_Button gives back one life and heart and hides the
            // modal, leaving play on.
            for (int i = 0; i < 3; i++) Pull(g, 0, -0.05f);
            g.Do("wait 0.5", "tap Add_Heart_Button", "wait 1");
            look = g.Look();
            Assert.Contains("controls: on lives 1 hearts 1/3", look);
            Assert.DoesNotContain("Lose Modal", look);
            // This pull sinks the ball with that single heart.
            Pull(g, 0, -0.3f);
            var hole = Saved(g, 1);
            Assert.True(hole.Completed && !hole.Star1 && !hole.Star4);   // sunk with the last heart: no heart star; the star before the retry not kept
        }

        [Fact]
        public void StarsCollectOnRollOverComeBackUnsavedAndShowOnPanel()
        {
            var g = Play();
            var stars = UniverseData.Instance.GetPlanetManager().holeData[0].holeManager.GetComponent<StarManager>().Stars;
            var third = stars[2].GetComponent<StarCollection>();
            Pull(g, -0.057f, -0.228f, false);   // toward the star off the line to the cup
            // Collection hides the star's mesh first; the object itself stays active about a
            // second longer, as the next asserts show.
            Until(g, () => !third.GetComponent<MeshRenderer>().enabled);
            // Only the touched star reacts; Stars[0] is still active.
            Assert.True(third.Nova.isPlaying && Sounding("StarSFX") && stars[0].activeSelf);
            g.Do("wait 1.1");
            Assert.False(stars[2].activeSelf);

            // Settings and back reload the course, and the unsaved pickup does not carry over.
            g.Do("tap Settings_Button", "tap Settings_Back_Button", "wait 1");
            Assert.True(stars[2].activeSelf);   // not saved, so shown again
            g.Do("tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 1");
            Pull(g, 0, -0.3f);   // a new attempt: the two stars on the line, not the third
            var hole = Saved(g, 1);
            Assert.True(hole.Star1 && hole.Star2 && hole.Star3 && !hole.Star4);

            g.Do("tap Win_Continue_Button", "wait 5");
            var panel = UnityEngine.Object.FindObjectsOfTypeAll(typeof(StarPanel)).Cast<StarPanel>().First();
            // Scales are rounded to two places before comparing: full stars at 1 and the missing
            // fourth at 0.
            Assert.Equal(new[] { 1f, 1f, 1f, 0f }, new[] { panel.star1, panel.star2, panel.star3, panel.star4 }.Select(s => (float)Math.Round(s.transform.localScale.x, 2)));
            g.Do("tap Zoom_In_Button", "wait 1");
            // Back on the course, the two saved stars stay hidden and only the third, never saved,
            // shows.
            Assert.Equal(new[] { false, false, true }, stars.Select(s => s.activeSelf));
        }

        [Fact]
        public void OutOfBoundsShowsNoticeAndPutsBallBack()
        {
            var g = Play();
            Pull(g, -0.15f, 0, false);   // sideways into the wall
            Until(g, () => Note == "Out of bounds! Back you go.");
            // Exact vector equality: the ball is set back precisely to the start.
            Assert.Equal(new Vector3(0, 0, -23), Ball);
            Assert.True(Sounding("Frog Voice") || Sounding("Bear Voice"));
            Until(g, () => Pc.SetControlls);
            // The out-of-bounds shot still counts as a stroke and costs a heart.
            Assert.Contains("lives 2 hearts 2/3 strokes 1", g.Look());
        }

        [Fact]
        public void FirstTimePlayerGetsWalkthroughAndButtonHints()
        {
            var g = new Game();
            // No save file, so a first-time player; unlike Play, Zoom_In_Button is not tapped
            // here.
            g.Do("wait 6", "tap Title_Button", "wait 4", "tap Putt_Button", "wait 1");
            var tutorial = PuttPuttWorld.Instance.tutorialStarter;
            var look = g.Look();
            Assert.Contains("state: Playing", look);
            Assert.Contains("shown: Tutorial Panel", look);
            Assert.DoesNotContain("controls: on", look);
            var seen = new System.Collections.Generic.List<string>();
            // Taps Next until the Play button appears, capped at 20 so a stuck walkthrough fails
            // on the count instead of looping forever.
            while (!tutorial.TutPlayButton.activeSelf && seen.Count < 20)
            {
                g.Do("tap Tutorial_Next_Button", "wait 1");
                seen.Add(Note);
            }
            // 13 notes but 12 distinct texts, so one text appears twice.
            Assert.Equal(13, seen.Count);
            Assert.Equal("Hello! Welcome to Putting Planet!", seen[0]);
            Assert.Equal("Release to shoot", seen[2]);
            Assert.Equal(12, seen.Distinct().Count());
            // The triggers are compared as an ordered sequence, so order matters as much as
            // content.
            Assert.Equal(new[] { "Aim", "Shoot", "Cancel", "move1", "move2", "move3", "GloveDefault", "Hearts", "HeartsRemoved", "LoseAllHearts", "StarShot" }, tutorial.AnimTutorial.triggers);
            g.Do("tap Tutorial_Play_Button", "wait 1");
            Assert.Contains("controls: on lives 3", g.Look());

            Pull(g, 0, -0.3f);
            g.Do("wait 1");
            Assert.Equal("Press the next button!", Note);
            // After the first hole, FirstTime is already false in the in-memory player data.
            Assert.False(PuttPuttWorld.Instance.CurrentPlayersData.FirstTime);
            g.Do("tap Win_Continue_Button", "wait 1");
            Assert.StartsWith("not interactable", g.Host.Do("slide Planet_Slider 5"));   // only the next button is live
            g.Do("tap Next_Hole_Button", "wait 5");
            Assert.Equal("Press the visit button to fly to the course", Note);
            g.Do("tap Zoom_In_Button", "wait 3");
            Assert.Equal("Press Play!", Note);
        }

        [Fact]
        public void NotificationsForHitLastHeartLoseAndWinThenSlideOut()
        {
            // Hole 1 with entry 1 completed; seed 14 fixes which hit message is chosen.
            var g = Play(Save(1, null, 1), 14);
            var n = Notifier.Instance;
            Pull(g, 0, -0.03f, false);
            g.Do("wait 0.8");
            // The note after a weak stroke comes from either the badHit or the okayHit list.
            Assert.Contains(Note, n.badHit.Concat(n.okayHit));
            Assert.True(Alpha(n) == 1 && (Sounding("Frog Voice") || Sounding("Bear Voice")));
            g.Do("wait 3.5");
            // After 3.5 s more the notifier has faded out and moved back to MoveBackRect's
            // position.
            Assert.True(Alpha(n) == 0 && n.transform.position == n.MoveBackRect.position);
            // Two more short strokes leave one heart, which the next note announces.
            Pull(g, 0, -0.03f);
            Pull(g, 0, -0.03f);
            g.Do("wait 0.1");
            Assert.Equal("Last heart, make it count!", Note);
            // The stroke with the last heart loses the hole.
            Pull(g, 0, -0.03f);
            g.Do("wait 0.5");
            Assert.Equal("Out of hearts. Try again!", Note);
            // After Retry, a full-length pull sinks the ball.
            g.Do("tap Retry_Button", "wait 4");
            Pull(g, 0, -0.3f);
            g.Do("wait 0.5");
            Assert.Equal("In the hole!", Note);
            Assert.Equal(1, Alpha(n));
        }

        [Fact]
        public void MusicFadesBetweenScreensAndResumesEffectsTakeFreeChannels()
        {
            var g = new Game(Save());
            g.Do("wait 6", "tap Title_Button", "wait 5");
            var music = SoundManager.instance.musicSource;
            Assert.Contains("music: titleScreenMusic volume 0.75", g.Look());
            g.Do("tap Zoom_In_Button", "wait 0.5");
            Assert.True(music.clip.name == "titleScreenMusic" && music.volume < 0.5f);   // fading out
            g.Do("wait 4");
            Assert.Contains("music: puttPuttWorldMusic volume 0.75", g.Look());
            // The course track's position when leaving, used below to check that it resumes from
            // there.
            float played = music.time;
            g.Do("tap Confirm_Back_Button", "wait 1.5");
            Assert.Equal("titleScreenMusic", music.clip.name);
            Assert.InRange(music.time, 4.5f, 7f);   // where the title stopped, not from the start
            g.Do("tap Zoom_In_Button", "wait 2.5");
            Assert.InRange(music.time, played, played + 3);   // where the course stopped, not from the start
            g.Do("tap Confirm_Back_Button", "wait 1.2", "tap Zoom_In_Button", "wait 5");   // turned before a fade ended
            Assert.Contains("music: puttPuttWorldMusic volume 0.75", g.Look());

            // The effects slider value becomes each playing effect source's volume, exactly 0.4.
            g.Do("tap Settings_Button", "wait 2", "slide Effects_Slider 0.4");
            for (int i = 0; i < 5; i++) g.Do("call SoundManager.PlayButtonSelect");
            var fx = SoundManager.instance.GetComponents<AudioSource>();
            Assert.True(fx.Length == 5 && fx.Take(4).All(a => a.isPlaying && a.volume == 0.4f && a.clip.name == "buttonSelect") && !fx[4].isPlaying);   // the fifth finds none free; the last source is RandomizeSfx's
        }

        [Fact]
        public void PortalsMoveTheBallToTheOtherKeepingItsSpeed()
        {
            var g = Play(Save(2, null, 1, 2));
            Transform from = GameHost.Host.Live<Transform>("Portal A"), to = GameHost.Host.Live<Transform>("Portal B");
            // Pulling opposite to dir sends the ball straight at Portal A.
            var dir = (from.position - Ball).normalized;
            Pull(g, -dir.x * 0.25f, -dir.z * 0.25f, false);
            float speed = 0;
            // Samples the speed before each 0.03 s wait, for up to 60 waits (1.8 s), so speed
            // holds the last value read before the ball reached Portal B.
            for (int i = 0; i < 60 && (Ball - to.position).magnitude > 0.2f; i++) { speed = Pc.golfBallRigi.velocity.magnitude; g.Do("wait 0.03"); }
            Assert.True((Ball - to.position).magnitude < 0.2f && speed > 0.5f);
            // The ball leaves along Portal B's forward within a degree and keeps 80 to 100 percent
            // of that speed.
            Assert.True(Vector3.Angle(Pc.golfBallRigi.velocity, to.forward) < 1);
            Assert.InRange(Pc.golfBallRigi.velocity.magnitude, speed * 0.8f, speed);

            Until(g, () => Pc.SetControlls);
            g.Do("wait 3");   // the portal's animation cue re-arms the other portal
            dir = (to.position - Ball).normalized;
            Pull(g, -dir.x * 0.25f, -dir.z * 0.25f, false);
            // The return trip through B to A must finish within 3 s.
            Until(g, () => (Ball - from.position).magnitude < 0.2f, 3);
        }

        [Fact]
        public void CoursePiecesMoveOrTriggerTheirObjects()
        {
            var g = Play();
            var jewels = PuttPuttWorld.Instance.jewelManager;
            var course = UniverseData.Instance.GetCourseMesh().GetComponent<Collider>().bounds;
            // Four jewels, none started yet; each sits on the course, with a point 0.005 below it
            // inside the course collider's bounds.
            Assert.True(jewels.count == 4 && !jewels.started);
            Assert.All(jewels.jewels, j => Assert.True(j.gameObject.activeSelf && Within(course, j.position + Vector3.down * 0.005f)));

            var pm = UniverseData.Instance.GetPlanetManager();
            var placer = pm.GetComponentInChildren<flagPlacing>();
            // The flag animation sits at the Pin with the placed flag hidden, and the planet's
            // flag stands where hole 0's current flag is.
            Assert.True(placer.flagAnim.transform.position == GameHost.Host.Live<Transform>("Pin").position && !placer.flagCurrent.activeSelf);
            Assert.True(pm.Flag.activeSelf && pm.Flag.transform.position == pm.holeData[0].holeManager.flagCurrent.transform.position);

            var cannons = pm.GetComponentsInChildren<Animator>().Where(a => a.name.StartsWith("Cannon ")).ToArray();
            // Trigger counts taken before the wait; each cannon must gain exactly one, and every
            // trigger must be Cannon_Fire.
            var fired = cannons.Select(a => a.triggers.Count).ToArray();
            g.Do("wait 3");   // the battery's animation cues fire each cannon once a round
            Assert.Equal(fired.Select(n => n + 1), cannons.Select(a => a.triggers.Count));
            Assert.All(cannons, a => Assert.All(a.triggers, t => Assert.Equal("Cannon_Fire", t)));

            var label = UnityEngine.Object.FindObjectsOfTypeAll(typeof(CameraFacingBillboard)).Cast<CameraFacingBillboard>().First(c => !c.videoPlayer);
            // The label without a video player faces along the content camera's forward and keeps
            // its offset from its target.
            Assert.True(label.transform.forward == Pc.contentCam.transform.forward && label.transform.position == label.target.position + label.offset);

            // A short pull, sideways and back, so the ball rolls and the followers can be checked
            // while it moves.
            Pull(g, 0.05f, -0.1f, false);
            g.Do("wait 0.5");
            var facing = PuttPuttWorld.Instance.gameBall.GetComponentInChildren<FacingForward>();
            // The FacingForward child sits on the ball and points along its velocity within a
            // degree.
            Assert.True(facing.transform.position == Ball && Vector3.Angle(facing.transform.forward, Pc.golfBallRigi.velocity) < 1);
            var follower = UnityEngine.Object.FindObjectsOfTypeAll(typeof(FollowObject)).Cast<FollowObject>().First();
            Assert.Equal(Ball + Vector3.up * 0.3f, follower.transform.position);
            Until(g, () => Pc.SetControlls);
            // Once controls return, the pointer arrow bobs: it keeps the ball's x and z, and 0.2 s
            // later has a new height still within 0.05 of the ball.
            float y0 = Pc.ArrowBallPointer.transform.position.y;
            g.Do("wait 0.2");
            var p = Pc.ArrowBallPointer.transform.position;
            Assert.True(p.x == Ball.x && p.z == Ball.z && p.y != y0 && Mathf.Abs(p.y - Ball.y) <= 0.05f);

            var egg = UnityEngine.Object.FindObjectsOfTypeAll(typeof(eggLanding)).Cast<eggLanding>().First();
            Assert.False(egg.PlanetEgg.activeSelf);
            // Space, then 12 s for the egg to follow its curve to the last point, where its door
            // gets open and a leg gets Active.
            g.Do("key space", "wait 12");
            Assert.True(egg.PlanetEgg.activeSelf && egg.PlanetEgg.transform.position == egg.TRS.Curve.points.Last());
            Assert.Contains("open", egg.DoorAnim.triggers);
            Assert.Contains("Active", egg.legAnim1.triggers);
        }
    }
}
