// The example host: does the engine's part for the game's scripts. It registers the scenes, starts
// with the loading scene, runs the frame loop and reads commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    public class Host
    {
        /// <summary>
        /// One simulated frame. Every command that acts advances the engine by at least one such
        /// step, and wait turns seconds into a count of them.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public const string Help =
@"commands (one a line):
  tap <button>                 press a button by its object name
  slide <slider> <value>       move a slider
  toggle <toggle> on|off       switch a toggle
  call <Type>[@object].<Method> [args...]   call what the scene's UI or an animation cue calls
  touch <phase> x y [x2 y2]    one frame of one or two fingers (phase: began, moved, stationary, ended)
  drag x1 y1 x2 y2 [frames]    one finger: began, moved over the frames, ended
  swipe left|right             a quick one-finger swipe across the screen
  key <name>                   a key pressed for one frame (space, up, down, left, right)
  hold <name> on|off           a key held down or let go
  scroll <amount>              the mouse wheel
  wait <seconds>               let time pass
  look                         what the screen shows
  help | quit";
        /// <summary>
        /// The last position of each finger index, kept across Touch calls, so a Moved or Ended
        /// frame gets its delta from where the previous command left that finger.
        /// </summary>
        readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();

        /// <summary>Starts the game as the player does, with the loading scene. The save folder comes from SAVE_DIR.</summary>
        public Host(string saveDir = null)
        {
            // Engine.Reset runs first. The save folder is the argument if given, else SAVE_DIR,
            // else a save folder under the current directory, and it is created before the scenes
            // are registered and the loading scene is loaded.
            Engine.Reset();
            Application.persistentDataPath = saveDir ?? Environment.GetEnvironmentVariable("SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
            Directory.CreateDirectory(Application.persistentDataPath);
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.Loading);
        }

        public static void Main(string[] args)
        {
            var host = new Host();
            Console.WriteLine(Help);
            string line;
            // Reading stops at end of input or at a line that is exactly quit after trimming.
            // Every other line's reply is printed, and blank lines give an empty reply.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                Console.WriteLine(host.Do(line));
        }

        public void Wait(float seconds)
        {
            // Rounds to the nearest whole frame with a floor of one. wait 1 runs 30 steps, wait
            // 0.1 runs 3, and wait 0 still runs 1.
            for (int i = 0, n = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)); i < n; i++) Engine.Step(FrameTime);
        }

        /// <summary>Runs one command and returns what it answers.</summary>
        public string Do(string line)
        {
            // Words are split on spaces with empty entries dropped, so names typed in a command
            // cannot hold spaces. Live reads underscores as spaces to make up for this.
            var w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return "";
            try
            {
                switch (w[0])
                {
                    case "help": return Help;
                    case "look": return Look();
                    case "wait": Wait(F(w[1])); return "ok";
                    case "tap": return Use<Button>("button", w[1], button => button.onClick.Invoke());
                    case "slide": return Use<Slider>("slider", w[1], slider => slider.value = F(w[2]));
                    // Any third word other than on switches the toggle off.
                    case "toggle": return Use<Toggle>("toggle", w[1], toggle => toggle.isOn = w[2] == "on");
                    // Everything after the target is passed on as arguments for Call to convert.
                    case "call": return Call(w[1], w.Skip(2).ToArray());
                    case "touch":
                        // Phase names match TouchPhase members ignoring case. The coordinates that
                        // follow are read in pairs, and a trailing odd number is ignored.
                        var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
                        var points = new List<Vector2>();
                        for (int i = 2; i + 1 < w.Length; i += 2) points.Add(new Vector2(F(w[i]), F(w[i + 1])));
                        Touch(phase, points.ToArray());
                        return "ok";
                    case "drag":
                        Vector2 a = new Vector2(F(w[1]), F(w[2])), b = new Vector2(F(w[3]), F(w[4]));
                        // Five Moved frames by default, so a drag takes frames plus two engine
                        // steps. For drag 0 0 100 0 the Moved positions are x 20, 40, 60, 80 and
                        // 100, and Ended repeats 100 with zero delta. With 0 frames the loop does
                        // not run.
                        int frames = w.Length > 5 ? int.Parse(w[5]) : 5;
                        Touch(TouchPhase.Began, a);
                        for (int i = 1; i <= frames; i++) Touch(TouchPhase.Moved, a + (b - a) * ((float)i / frames));
                        Touch(TouchPhase.Ended, b);
                        return "ok";
                    case "swipe":
                        // Left starts at 90% of the width and right at 10%, and the end is the
                        // mirror point. On a 1000-wide screen, swipe left goes from 900 to 100 in
                        // two frames, with a delta of -800 on the Ended frame.
                        float y = Screen.height / 2f, from = w[1] == "left" ? Screen.width * 0.9f : Screen.width * 0.1f;
                        Touch(TouchPhase.Began, new Vector2(from, y));
                        Touch(TouchPhase.Ended, new Vector2(Screen.width - from, y));
                        return "ok";
                    // Input is queued first, then one frame is stepped so the scripts see it.
                    case "key": Input.PressKey(Key(w[1])); Engine.Step(FrameTime); return "ok";
                    case "hold": Input.Hold(Key(w[1]), w[2] == "on"); Engine.Step(FrameTime); return "ok";
                    case "scroll": Input.Scroll(F(w[1])); Engine.Step(FrameTime); return "ok";
                    default: return "unknown command: " + w[0] + " (try help)";
                }
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException || ex is ArgumentException || ex is NullReferenceException)
            {
                // Only these exception types become an error reply: missing words, bad numbers,
                // unknown enum names and out-of-range substrings. Any other exception leaves Do
                // and ends Main's loop.
                return "error: " + ex.Message;
            }
        }

        /// <summary>A tap on a button, slider or toggle, which the engine passes on only to a live, interactable one.</summary>
        static string Use<T>(string kind, string name, Action<T> use) where T : Selectable
        {
            // A control that is missing, inactive, disabled or not interactable is reported
            // instead of used, and no frame passes.
            var control = Live<T>(name);
            if (control == null) return "no " + kind + " " + name;
            if (!control.isActiveAndEnabled || !control.IsInteractable()) return "not interactable: " + name;
            use(control);
            // One frame is stepped after the action so the listeners' effects show in the next
            // look.
            Engine.Step(FrameTime);
            return "ok";
        }

        void Touch(TouchPhase phase, params Vector2[] points)
        {
            var frame = new Touch[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                // A Began touch, or a finger with no stored position, gets zero delta. Otherwise
                // the delta runs from the stored position. Finger ids are the point's index, so
                // two-finger commands use ids 0 and 1.
                var last = fingers.TryGetValue(i, out var p) && phase != TouchPhase.Began ? p : points[i];
                frame[i] = new Touch { fingerId = i, position = points[i], deltaPosition = points[i] - last, phase = phase };
                fingers[i] = points[i];
            }
            Input.QueueTouches(frame);
            Engine.Step(FrameTime);
        }

        /// <summary>
        /// Uses the invariant culture, so the decimal separator is '.' whatever the machine's
        /// locale.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static KeyCode Key(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                // Arrow names are mapped here. Any other name must match a KeyCode member,
                // ignoring case, or Enum.Parse throws ArgumentException and Do replies with an
                // error.
                default: return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
            }
        }

        /// <summary>The live component of that type, on the object of that name if one is given.</summary>
        public static T Live<T>(string objectName = null) where T : Component
        {
            return Live(typeof(T), objectName) as T;
        }

        static Component Live(Type type, string objectName)
        {
            var found = UnityEngine.Object.FindObjectsOfTypeAll(type);
            // Names are compared with spaces turned into underscores on both sides, so
            // Next_Hole_Button finds Next Hole Button. Active objects sort first, so an inactive
            // match is returned only when no active one exists. With no name, any component of the
            // type qualifies.
            return found.Cast<Component>().Where(c => objectName == null || c.name.Replace(' ', '_') == objectName.Replace(' ', '_'))
                .OrderByDescending(c => c.gameObject.activeInHierarchy).FirstOrDefault();
        }

        string Call(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), method = target.Substring(dot + 1), objectName = null;
            int at = typeName.IndexOf('@');
            if (at >= 0) { objectName = typeName.Substring(at + 1); typeName = typeName.Substring(0, at); }
            // The type is looked up by full name in the game's assembly first, then in the
            // engine's component assembly.
            var type = typeof(PuttPuttWorld).Assembly.GetType(typeName) ?? typeof(Component).Assembly.GetType(typeName);
            if (type == null) return "no type " + typeName;
            var component = Live(type, objectName);
            if (component == null) return "no live " + typeName;
            // Public and private instance methods both qualify. The first one with the right name
            // and parameter count is used, so overloads are told apart only by how many arguments
            // are given.
            var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return "no method " + method;
            // Each word is converted to its parameter's type with the invariant culture, for
            // example "0.5" to float or "3" to int.
            var values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            var result = m.Invoke(component, values);
            Engine.Step(FrameTime);
            // A void method returns null and answers ok. Anything else answers with its value as
            // invariant text.
            return result == null ? "ok" : Convert.ToString(result, CultureInfo.InvariantCulture);
        }

        /// <summary>The active screens, modals and panels with their texts, the interactable buttons, sliders and the HUD.</summary>
        public string Look()
        {
            var sb = new StringBuilder();
            var world = PuttPuttWorld.Instance;
            // Before the main scene exists there is no world instance, so only the loader's text
            // and fill are reported.
            if (world == null)
            {
                var loader = Live<LoadScenes>();
                sb.AppendLine("scene: loading");
                if (loader != null) sb.AppendLine($"loading: {loader.loadingText.text} fill {loader.loadingImage.fillAmount:0.00}");
                return sb.ToString();
            }
            var u = UniverseData.Instance;
            var pc = PuttControls.Instance;
            sb.AppendLine($"state: {world.CurrentState}{(world.inEndlessMode ? " endless" : "")}");
            // CurrentHole is shown plus one, so hole index 0 reads hole: 1.
            sb.AppendLine($"planet: {u.CurrentPlanet} {world.SolarSystem[0].Planets[u.CurrentPlanet].PlanetName} hole: {u.CurrentHole + 1} actual: {u.ActualHoleNumber} stars: {world.CurrentPlayersData.totalStars}");
            if (world.Controlls.activeSelf)
            {
                // A heart counts as shown when its object is active, and as full when its sprite
                // colour also equals FilledHeart. Three red hearts out of five active ones print
                // hearts 3/5.
                int shown = pc.hearts.Count(h => h.gameObject.activeSelf), full = pc.hearts.Count(h => h.gameObject.activeSelf && h.GetComponent<SpriteRenderer>().color == pc.FilledHeart);
                sb.AppendLine($"controls: on lives {pc.Lives} hearts {full}/{shown} strokes {pc.strokeCout} power {pc.PowerMeter.fillAmount:0.00}{(pc.HeartManager.activeSelf ? "" : " (no hearts)")}");
            }
            var ball = pc.EmojiBall.transform.position;
            // The ball's screen point comes from the content camera, giving coordinates a touch or
            // drag command can aim at.
            var screen = pc.contentCam.WorldToScreenPoint(ball);
            sb.AppendLine($"ball: ({ball.x:0.00}, {ball.z:0.00}) speed {pc.golfBallRigi.velocity.magnitude:0.00} screen {screen.x:0} {screen.y:0}");
            if (world.YoutubePlayBack.isPlaying) sb.AppendLine("video: " + world.YoutubePlayBack.playingUrl);
            var music = SoundManager.instance.musicSource;
            sb.AppendLine($"music: {(music.clip != null ? music.clip.name : "none")} volume {music.volume:0.00}");
            // Visits every transform the engine finds. Anything inactive in the hierarchy is
            // skipped, and a screen counts as shown if it has a CanvasGroup or an ITweenInOut, or
            // its name ends in Panel.
            foreach (var go in Walk())
            {
                if (!go.activeInHierarchy) continue;
                if (go.GetComponent<CanvasGroup>() != null || go.GetComponent<ITweenInOut>() != null || go.name.EndsWith("Panel"))
                    sb.AppendLine("shown: " + go.name + (go.GetComponent<CanvasGroup>() is CanvasGroup g ? $" (alpha {g.alpha:0.0})" : ""));
                var text = go.GetComponent<Text>();
                // Texts under a button are left out here because the button line prints its
                // caption.
                if (text != null && text.text != "" && go.GetComponentInParent<Button>() == null) sb.AppendLine($"text {go.name}: {text.text}");
                var b = go.GetComponent<Button>();
                // The caption is the first Text on or below the button, inactive ones included.
                // (off) marks a button that is not interactable or is disabled.
                if (b != null) sb.AppendLine($"button {go.name}: {go.GetComponentInChildren<Text>(true).text}{(b.IsInteractable() && b.enabled ? "" : " (off)")}");
                var s = go.GetComponent<Slider>();
                if (s != null) sb.AppendLine($"slider {go.name}: {s.value:0.##} of {s.maxValue:0.##}");
                var tm = go.GetComponent<TextMesh>();
                if (tm != null && tm.text != "") sb.AppendLine($"label {go.name}: {tm.text}");
            }
            return sb.ToString();
        }

        static IEnumerable<GameObject> Walk()
        {
            return UnityEngine.Object.FindObjectsOfTypeAll(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject);
        }
    }
}
