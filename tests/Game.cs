/*
 * Gives each test a new host on a fresh temporary save folder, optionally seeded with a data.json,
 * and runs text commands through it, failing on the first reply that reports a problem.
 */
using System;
using System.IO;
using GameHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A fresh run of the example host with its own save folder.</summary>
    public class Game
    {
        public readonly Host Host;
        public readonly string SaveDir;

        public Game(string saveJson = null)
        {
            SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveDir);
            if (saveJson != null) File.WriteAllText(Path.Combine(SaveDir, "data.json"), saveJson);
            Host = new Host(SaveDir);
        }

        public string Do(params string[] commands)
        {
            string last = "";
            foreach (var c in commands)
            {
                last = Host.Do(c);
                // Any reply starting with error, no, not interactable or unknown fails the test
                // and names the command; a test that expects such a reply calls Host.Do directly.
                Assert.False(last.StartsWith("error") || last.StartsWith("no ") || last.StartsWith("not interactable") || last.StartsWith("unknown"), c + " -> " + last);
            }
            return last;
        }

        public string Look() { return Host.Look(); }
    }
}
