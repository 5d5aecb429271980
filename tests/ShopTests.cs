/*
 * Drives the game through a Game host with scripted commands such as tap, wait, toggle, slide and
 * drag. It then checks the text snapshot from Look together with live singletons such as UIMain,
 * PuttPuttWorld, SoundManager and EndlessModeManager. Each test builds a fresh Game from a JSON
 * save beginning with Returning and replays one of the navigation scripts to reach the planet
 * screen, the first hole or endless mode. Putt reads the ball's screen position from the snapshot,
 * so it only works once a ball is shown, and Saved reads data.json back to confirm what was
 * written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SIS;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Shop, settings, endless mode, ads and the leaderboard, driven through the host.</summary>
    public class ShopTests
    {
        /// <summary>
        /// An unclosed JSON object: callers append either "}" or further fields plus the closing
        /// brace, so Returning + "}" yields {"FirstTime":false}.
        /// </summary>
        const string Returning = "{\"FirstTime\":false";
        /// <summary>
        /// Command scripts replayed by Game.Do: each waits out the start, taps the title and waits;
        /// ToHole1 and ToEndless extend that same start with zoom taps and a Putt_Button tap to
        /// reach a hole.
        /// </summary>
        static readonly string[] ToPlanet = { "wait 6", "tap Title_Button", "wait 4" };
        static readonly string[] ToHole1 = { "wait 6", "tap Title_Button", "wait 4", "tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 2" };
        static readonly string[] ToEndless = { "wait 6", "tap Title_Button", "wait 4", "tap Zoom_Out_Button", "wait 3", "tap Zoom_Out_Button", "wait 3", "tap Zoom_In_Button", "wait 3", "tap Putt_Button", "wait 2" };

        // A putt pulled back dy pixels straight below the ball, as the screen shows it; then the ball rolls out.
        static void Putt(Game game, int dy)
        {
            // Captures the two signed integers after "screen" on the ball line; with no ball line
            // the groups are empty and int.Parse throws.
            var m = Regex.Match(game.Look(), @"ball: .* screen (-?\d+) (-?\d+)");
            int x = int.Parse(m.Groups[1].Value), y = int.Parse(m.Groups[2].Value);
            // The end point keeps x and subtracts dy from y, so a ball at (400, 900) with dy 460
            // drags to (400, 440); the 3-second wait lets the ball roll out before the next check.
            game.Do($"drag {x} {y} {x} {y - dy}", "wait 3");
        }

        /// <summary>
        /// Read fresh on every call, so it reflects the most recent save.
        /// </summary>
        static string Saved(Game game) { return File.ReadAllText(Path.Combine(game.SaveDir, "data.json")); }

        /// <summary>
        /// Looked up on each access rather than cached, so it follows the instance of the current
        /// game.
        /// </summary>
        static EndlessModeManager Endless { get { return EndlessModeManager.Instance; } }

        [Fact]
        public void ShopScrollsToEquippedItemsEquipsAnyPickAndSavesAndBuyingFails()
        {
            // The save equips BeachBall and Plunger, so on opening the shop the scroll rects must
            // already sit on those items, at indexes 8 and 2.
            var game = new Game(Returning + ",\"CurrentBall\":\"BeachBall\",\"CurrentClub\":\"Plunger\"}");
            game.Do(ToPlanet);
            game.Do("tap Shop_Button", "wait 1.5");
            var look = game.Look();
            var shop = UIMain.Instance.shopModal;
            Assert.Contains("shown: Shop Modal", look);
            Assert.DoesNotContain("shown: Planet Select Screen", look);
            Assert.Contains("text Notification Text: Buy the Golden Putter. It will remove Ads after retry and holes", look);
            Assert.Equal(8, shop.magneticScrollRectBalls.CurrentSelectedIndex);
            Assert.Equal(2, shop.magneticScrollRectClubs.CurrentSelectedIndex);

            // An unowned item's toggle is refused, so the equipped ball stays unchanged.
            Assert.StartsWith("not interactable", game.Host.Do("toggle HockeyPuck on"));
            game.Do("toggle GolfBall on", "toggle GolfClub on");
            Assert.StartsWith("GolfBall", PuttPuttWorld.Instance.gameBall.name);
            Assert.StartsWith("GolfClub", PuttPuttWorld.Instance.putter.name);
            game.Do("toggle BeachBall on", "toggle GolfBall on");   // picked before: the group turned it off, so it equips again
            Assert.StartsWith("GolfBall", PuttPuttWorld.Instance.gameBall.name);

            // Tapping Buy does not grant the item: the toggle is still refused and GolfBall stays
            // equipped.
            game.Do("tap Buy_HockeyPuck", "wait 0.5");
            Assert.StartsWith("not interactable", game.Host.Do("toggle HockeyPuck on"));
            Assert.StartsWith("GolfBall", PuttPuttWorld.Instance.gameBall.name);

            // Closing from the planet screen returns to the world map, and the picks made in the
            // shop are the ones written to the save.
            game.Do("tap Close_Shop_Button", "wait 1");
            look = game.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.DoesNotContain("shown: Shop Modal", look);
            Assert.Contains("\"CurrentBall\":\"GolfBall\"", Saved(game));
            Assert.Contains("\"CurrentClub\":\"GolfClub\"", Saved(game));
        }

        [Fact]
        public void SettingsSlidersSetVolumesDuringAFadeAndMainMenuShowsPlanetScreen()
        {
            var game = new Game(Returning + "}");
            game.Do(ToPlanet);
            game.Do("tap Zoom_In_Button", "wait 3", "tap Settings_Button", "wait 1");
            var look = game.Look();
            // Default volumes for a save that sets none: effects 1, music 0.75.
            Assert.Contains("slider Effects Slider: 1 of 1", look);
            Assert.Contains("slider Music Slider: 0.75 of 1", look);
            game.Do("slide Effects_Slider 0.3", "slide Music_Slider 0.2", "tap Settings_Close_Button", "wait 1");
            // Effects volume is read off SoundManager, while the music volume appears in the
            // snapshot with two decimals.
            Assert.Equal(0.3f, SoundManager.instance.maxEffectsVolume);
            Assert.Contains("music: puttPuttWorldMusic volume 0.20", game.Look());
            game.Do("tap Confirm_Back_Button", "wait 3", "tap Zoom_In_Button", "wait 1.5", "tap Settings_Button", "slide Music_Slider 0.1", "wait 5");   // during the course music's fade-in
            Assert.Contains("music: puttPuttWorldMusic volume 0.10", game.Look());
            // Back from settings returns to the planet select screen rather than the confirm
            // screen it was opened over.
            game.Do("tap Settings_Back_Button", "wait 1");
            look = game.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.DoesNotContain("shown: Settings Modal", look);
        }

        [Fact]
        public void EndlessRoundScoresTimesOutSavesAndRestarts()
        {
            var game = new Game(Returning + "}");
            game.Do(ToEndless);
            var look = game.Look();
            Assert.Contains("state: Playing endless", look);
            // Endless mode uses no hearts, and the ball starts at (30, -1).
            Assert.Contains("(no hearts)", look);
            Assert.Contains("ball: (30.00, -1.00)", look);
            Assert.Contains("shown: Endless Mode Screen", look);
            Assert.Contains("text Score Text: 0", look);
            Assert.Contains("label Multiplier: x1", look);

            // One sink scores 1 point at x1 and raises the multiplier to x2; the ball is put back
            // at its start at rest.
            Putt(game, 460);
            look = game.Look();
            Assert.Contains("text Score Text: 1", look);
            Assert.Contains("label Multiplier: x2", look);
            Assert.Contains("ball: (30.00, -1.00) speed 0.00", look);

            var loop = SoundManager.instance.loopSource;
            // Waits until about 9 seconds remain; the format rounds to one decimal, so timeLeft
            // 62.4 becomes "wait 53.4", and the time-running-out loop must already be playing.
            game.Do($"wait {Endless.timeLeft - 9:0.0}");
            Assert.True(loop.isPlaying);
            Assert.Equal("timeRunningOut", loop.clip.name);
            // 9.5 more seconds passes zero with half a second to spare: the loop stops, a whistle
            // plays, controls go off and the score of 1 is saved as the high score.
            game.Do("wait 9.5");
            look = game.Look();
            Assert.False(loop.isPlaying);
            Assert.Contains(SoundManager.instance.GetComponents<AudioSource>(), a => a.isPlaying && a.clip.name == "whistle");
            Assert.Contains("text Clock Text: 0", look);
            Assert.Contains("shown: Leaderboard", look);
            Assert.Contains("text High Score: 1", look);
            Assert.DoesNotContain("controls: on", look);
            Assert.Contains("\"highscore\":1", Saved(game));

            // The leaderboard sits above the end modal; restarting turns controls back on, clears
            // the score and refills the clock beyond 58 seconds.
            game.Do("tap Leaderboard_Close_Button", "wait 1");
            Assert.Contains("shown: Asteroid End Modal", game.Look());
            game.Do("tap Restart_Endless_Button", "wait 1");
            look = game.Look();
            Assert.Contains("controls: on", look);
            Assert.Contains("text Score Text: 0", look);
            Assert.DoesNotContain("shown: Asteroid End Modal", look);
            Assert.True(Endless.timeLeft > 58);

            // Settings back from endless leaves the asteroid map, and zooming out to the galaxy
            // hides the endless screen.
            game.Do("tap Settings_Button", "wait 1", "tap Settings_Back_Button", "wait 1");
            Assert.Contains("state: AsteroidMap", game.Look());
            game.Do("tap Zoom_Out_Button", "wait 3");
            look = game.Look();
            Assert.Contains("state: GalaxyMap", look);
            Assert.DoesNotContain("shown: Endless Mode Screen", look);
        }

        [Fact]
        public void ThirdFinishedHoleShowsInterstitialThenShopOnGoldenPutter()
        {
            // Adcounter 2 in the save makes this finished hole the third one counted, which brings
            // the interstitial followed by the shop.
            var game = new Game(Returning + ",\"Adcounter\":2}");
            game.Do(ToHole1);
            Putt(game, 460);
            Assert.Contains("shown: Win Modal", game.Look());
            game.Do("tap Win_Continue_Button", "wait 1.5");
            var look = game.Look();
            Assert.Contains("shown: Shop Modal", look);
            Assert.Contains("text Notification Text: Buy the Golden Putter", look);
            // The club scroll rect is positioned at index 7, the golden putter the notification
            // asks for.
            Assert.Equal(7, UIMain.Instance.shopModal.magneticScrollRectClubs.CurrentSelectedIndex);
            // After Buy and close, the game returns to the planet screen and UIMain.shopAd is
            // false.
            game.Do("tap Buy_golden_putter_club", "tap Close_Shop_Button", "wait 1");
            look = game.Look();
            Assert.Contains("state: WorldMap", look);
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.False(UIMain.Instance.shopAd);
        }
        // The billing stand-in sells nothing; the test alone marks the golden putter owned, in the store's own record.
        static HashSet<string> Owned
        {
            // Reads the private static purchased set on DBManager; GetValue takes null because the
            // field is static, and the set itself is returned, so changes to it reach the store.
            get { return (HashSet<string>)typeof(DBManager).GetField("purchased", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        [Fact]
        public void GoldenPutterOwnedRemovesAdsAndItsMessage_ShopFromConfirmOrPlayReturnsThere()
        {
            // Added before the Game is built so the store sees the putter as owned from startup;
            // the finally removes it again because the static set outlives this test.
            Owned.Add("golden_putter_club");
            try
            {
                var game = new Game(Returning + ",\"Adcounter\":2}");
                game.Do(ToPlanet);
                // Opened from the confirm screen, the shop returns there on close: state Setup
                // with Confirm Place showing.
                game.Do("tap Zoom_In_Button", "wait 3", "tap Confirm_Shop_Button", "wait 1.5");
                var look = game.Look();
                Assert.Contains("shown: Shop Modal", look);
                // Owning the golden putter removes the notification text that advertises it.
                Assert.DoesNotContain("Buy the Golden Putter", look);
                game.Do("toggle golden_putter_club on");
                Assert.StartsWith("golden_putter_club", PuttPuttWorld.Instance.putter.name);
                game.Do("tap Close_Shop_Button", "wait 3");
                look = game.Look();
                Assert.Contains("state: Setup", look);
                Assert.Contains("shown: Confirm Place Screen", look);
                Assert.DoesNotContain("shown: Planet Select Screen", look);

                // Opened from the gem button during play, the shop closes back into Playing with
                // controls on.
                game.Do("tap Putt_Button", "wait 2", "tap Shop_Gem_Button", "wait 1.5", "tap Close_Shop_Button", "wait 3");
                look = game.Look();
                Assert.Contains("state: Playing", look);
                Assert.Contains("controls: on", look);
                Assert.DoesNotContain("shown: Planet Select Screen", look);
                Assert.DoesNotContain("shown: Confirm Place Screen", look);

                Putt(game, 460);
                // Even with Adcounter 2, the owned putter means finishing the hole shows no shop
                // and goes straight to the planet screen.
                game.Do("tap Win_Continue_Button", "wait 4.5");
                look = game.Look();
                Assert.DoesNotContain("shown: Shop Modal", look);
                Assert.Contains("shown: Planet Select Screen", look);
            }
            finally { Owned.Remove("golden_putter_club"); }
        }

        [Fact]
        public void MultiplierGrowsWithSinksInARowAndFallsBackOnAShortPutt_ClockAddsOneToThreeSeconds()
        {
            var game = new Game(Returning + "}");
            game.Do(ToEndless);
            float left = Endless.timeLeft, time = Time.time;
            Putt(game, 460);
            // The clock keeps running during the putt, so elapsed time is added back: timeLeft 60
            // to 59 over 3 seconds gives added = -1 + 3 = 2.
            float added = Endless.timeLeft - left + (Time.time - time);
            Assert.InRange(added, 0.99f, 3.01f);
            // The bonus must be a whole number of seconds to two decimals, and exactly one clock
            // has its stopwatch hidden after being collected.
            Assert.Equal(Mathf.Round(added), added, 2);
            Assert.Equal(1, Endless.clocks.Count(c => !c.Stopwatch.activeSelf));
            Putt(game, 460);
            var look = game.Look();
            // The second sink at x2 adds 2, so the score goes from 1 to 3 and the multiplier rises
            // to x3.
            Assert.Contains("text Score Text: 3", look);
            Assert.Contains("label Multiplier: x3", look);
            // A 60-pixel pull does not sink: the score stays at 3 and the multiplier drops back to
            // x1.
            Putt(game, 60);
            look = game.Look();
            Assert.Contains("text Score Text: 3", look);
            Assert.Contains("label Multiplier: x1", look);
        }

        [Fact]
        public void RoundShortOfHighScoreShowsBothBoards_ThirdRestartShowsAdThenShopStartsNewRound()
        {
            // The saved high score of 5 beats this round's single sink, so it must be shown and
            // saved unchanged.
            var game = new Game(Returning + ",\"Adcounter\":2,\"EndlessModeData\":{\"highscore\":5}}");
            game.Do(ToEndless);
            Putt(game, 460);
            // 62 seconds passes the end of the round, and both the leaderboard and the end modal
            // are shown.
            game.Do("wait 62");
            var look = game.Look();
            Assert.Contains("shown: Leaderboard", look);
            Assert.Contains("text High Score: 5", look);
            Assert.Contains("shown: Asteroid End Modal", look);
            Assert.Contains("\"highscore\":5", Saved(game));

            // With Adcounter 2, this restart is the third and opens the shop with controls off;
            // closing it begins the new round, with the score at 0, every stopwatch active again
            // and more than 58 seconds on the clock.
            game.Do("tap Leaderboard_Close_Button", "tap Restart_Endless_Button", "wait 1.5");
            look = game.Look();
            Assert.Contains("shown: Shop Modal", look);
            Assert.DoesNotContain("controls: on", look);
            Assert.Equal(7, UIMain.Instance.shopModal.magneticScrollRectClubs.CurrentSelectedIndex);
            game.Do("tap Close_Shop_Button", "wait 1");
            look = game.Look();
            Assert.Contains("state: Playing endless", look);
            Assert.Contains("controls: on", look);
            Assert.Contains("text Score Text: 0", look);
            Assert.True(Endless.timeLeft > 58);
            Assert.All(Endless.clocks, c => Assert.True(c.Stopwatch.activeSelf));
        }

        [Fact]
        public void ThirdRetryShowsAdThenShopGoesBackToPlay()
        {
            var game = new Game(Returning + ",\"Adcounter\":2}");
            game.Do(ToHole1);
            // Three 20-pixel putts never reach the hole and end in the Lose Modal.
            Putt(game, 20); Putt(game, 20); Putt(game, 20);
            Assert.Contains("shown: Lose Modal", game.Look());
            // With Adcounter 2, this is the third retry and it opens the shop; closing it resumes
            // play with 3 lives and full hearts rather than the planet screen.
            game.Do("tap Retry_Button", "wait 1.5");
            var look = game.Look();
            Assert.Contains("shown: Shop Modal", look);
            Assert.DoesNotContain("controls: on", look);
            game.Do("tap Close_Shop_Button", "wait 1");
            look = game.Look();
            Assert.Contains("state: Playing", look);
            Assert.Contains("controls: on lives 3 hearts 3/3", look);
            Assert.DoesNotContain("shown: Planet Select Screen", look);
        }
    }
}
