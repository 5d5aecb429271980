using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void NewPlayerGetsSaveFileAndTitleTapLoadsPlanet()
        {
            var game = new Game();
            game.Do("wait 6");
            Assert.True(File.Exists(Path.Combine(game.SaveDir, "data.json")));
            Assert.Contains("\"FirstTime\":true", File.ReadAllText(Path.Combine(game.SaveDir, "data.json")));
            game.Do("tap Title_Button", "wait 3");
            var look = game.Look();
            Assert.Contains("shown: Planet Select Screen", look);
            Assert.Contains("text Planet Title: Earth", look);
            Assert.DoesNotContain("shown: Title Screen", look);
        }
    }
}
