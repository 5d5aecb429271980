/*
 * Checks startup: the loading scene's spinner, audio and hand-off, the 2D branch, the title screen
 * for a new player, and a returning save that restores planet, hole, stars, ball and club. Tests
 * use Host.Live<T> to reach live components, and Game is built either empty or from the Returning
 * JSON.
 */
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>The loading scene, the title screen and the saved progress.</summary>
    public class StartTests
    {
        // A save as the game writes it: 100 holes, here the first two played on Earth.
        static readonly string Returning = "{\"FirstTime\":false,\"PlanetPlayed\":1,\"HolePlayed\":2,\"ActualHole\":13,\"CurrentBall\":\"BeachBall\",\"CurrentClub\":\"Plunger\",\"PlayersData\":["
            + "{\"Completed\":true},{\"Completed\":true,\"Star1\":true,\"Star2\":true},{\"Completed\":true,\"Star1\":true,\"Star3\":true,\"Star4\":true}"
            + string.Concat(Enumerable.Repeat(",{}", 97)) + "]}";

        /// <summary>
        /// Loader audio is silent at 0.5 seconds but playing by 1.1 while the spiral turns; after
        /// about 5 seconds the loader is gone and the title is up.
        /// </summary>
        [Fact]
        public void LoadingSceneSpinsStartsAudioAndActivatesMainScene()
        {
            var game = new Game();
            var loader = Host.Live<LoadScenes>();
            var spin = loader.Spiral.transform.rotation;
            game.Do("wait 0.5");
            Assert.False(loader.audio.isPlaying);
            Assert.NotEqual(spin, loader.Spiral.transform.rotation);
            game.Do("wait 0.6");
            Assert.True(loader.audio.isPlaying);
            Assert.Contains("scene: loading", game.Look());
            game.Do("wait 4");
            // Unity's overloaded == reports a destroyed object as null, which is how this checks
            // that the loading scene has been torn down.
            Assert.True(loader == null);
            Assert.Contains("shown: Title Screen", game.Look());
        }

        [Fact]
        public void Run2DFillsTheLoadingImageThenLoadsThe2DWorld()
        {
            var game = new Game();
            game.Do("tap 2D_Button", "wait 0.1");
            var look = game.Look();
            // Shortly after the tap, the snapshot must show a percentage and a fill from 0.1 up to
            // just below 1.
            Assert.Matches(@"loading: \d+% fill 0\.[1-9]", look);
            game.Do("wait 0.5");
            Assert.Equal(Scenes.World2D, SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void NewPlayerGetsSaveFileAndTitleTapLoadsFirstPlanetWithDefaultBallAndClub()
        {
            var game = new Game();
            game.Do("wait 6");
            var save = Path.Combine(game.SaveDir, "data.json");
            // With no save given, the game writes one marked FirstTime true.
            Assert.Contains("\"FirstTime\":true", File.ReadAllText(save));
            var title = Host.Live<TitleScreenTween>();
            Assert.True(LeanTween.isTweening(title.logo.gameObject));
            Assert.Equal(1f, title.canvasGroup.alpha, 2);

            game.Do("tap Title_Button", "wait 1");
            Assert.False(title.gameObject.activeSelf);
            var world = PuttPuttWorld.Instance;
            Assert.Equal("Earth(Clone)", UniverseData.Instance.GetPlanetManager().name);
            Assert.Equal(UniverseData.Instance.transform, UniverseData.Instance.GetPlanetManager().transform.parent);
            Assert.Equal("GolfBall(Clone)", world.gameBall.name);
            Assert.Equal(world.GolfBallPoistion.transform, world.gameBall.transform.parent);
            Assert.Equal("GolfClub(Clone)", world.putter.name);
            // After the title tap, the default ball and club are spawned and written back to the
            // save.
            Assert.Contains("\"CurrentBall\":\"GolfBall\",\"CurrentClub\":\"GolfClub\"", File.ReadAllText(save));

            game.Do("wait 2");
            var look = game.Look();
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.Contains("text Planet Title: Earth", look);
            Assert.Contains("text Hole Number: 1", look);
        }

        [Fact]
        public void SavedProgressLoadsItsPlanetHoleStarsBallAndClub()
        {
            var game = new Game(Returning);
            game.Do("wait 6");
            // Stars add up across holes: Star1 and Star2 on the second give 2, and Star1, Star3
            // and Star4 on the third give 3, totalling 5.
            Assert.Equal(5, PuttPuttWorld.Instance.CurrentPlayersData.totalStars);
            game.Do("tap Title_Button", "wait 3");
            var world = PuttPuttWorld.Instance;
            Assert.Equal("Mars(Clone)", UniverseData.Instance.GetPlanetManager().name);
            Assert.Equal("BeachBall(Clone)", world.gameBall.name);
            Assert.Equal("Plunger(Clone)", world.putter.name);
            var look = game.Look();
            // PlanetPlayed 1 selects Mars, and HolePlayed 2 is shown as hole 3.
            Assert.Contains("planet: 1 Mars hole: 3 actual: 13 stars: 5", look);
            Assert.Contains("text Planet Title: Mars", look);
            Assert.Contains("text Star Total: 5", look);
        }
    }
}
