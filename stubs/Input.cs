// Engine stand-in: input that the host feeds (touches, keys, scroll), scenes and their loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Hands touches, key presses and scroll fed by the host to scripts one frame at a time, and
    /// builds registered scenes when scripts load them.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None, Space, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static readonly Queue<Touch[]> pending = new Queue<Touch[]>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Queue<KeyCode> pressQueue = new Queue<KeyCode>();
        static float scroll, scrollNext;

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Any axis but the scroll wheel gives 0 in this stub, unlike Unity, which throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? scroll : 0f; }

        /// <summary>Host: the touches seen in one coming frame, in order of the calls.</summary>
        public static void QueueTouches(params Touch[] frameTouches) { pending.Enqueue(frameTouches); }
        /// <summary>Host: a key pressed for one frame (held true while Hold is set).</summary>
        public static void PressKey(KeyCode key) { pressQueue.Enqueue(key); }
        public static void Hold(KeyCode key, bool on) { if (on) held.Add(key); else held.Remove(key); }
        public static void Scroll(float amount) { scrollNext += amount; }

        internal static void BeginFrame()
        {
            current = pending.Count > 0 ? pending.Dequeue() : new Touch[0];
            if (pressQueue.Count > 0) down.Add(pressQueue.Dequeue());
            scroll = scrollNext; scrollNext = 0;
        }
        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { pending.Clear(); held.Clear(); down.Clear(); pressQueue.Clear(); current = new Touch[0]; scroll = scrollNext = 0; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;
        internal string scene;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static string active;

        /// <summary>Host: how a scene is built, under the name the scripts load it by.</summary>
        public static void Register(string name, Action build) { scenes[name] = build; }
        public static Scene GetActiveScene() { return new Scene { name = active }; }

        /// <summary>
        /// This stub clears and builds the scene within the call, unlike Unity, which finishes the
        /// load in the next frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            Engine.ClearScene();
            active = name;
            using (Engine.Dormant()) build();
            Engine.Awaken();
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            loading.Add(op);
            return op;
        }

        /// <summary>Each frame a background load gains 0.1, stops at 0.9 until activation is allowed.</summary>
        internal static void Update()
        {
            foreach (var op in loading.ToArray())
            {
                op.progress = Mathf.Min(0.9f, op.progress + 0.1f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loading.Remove(op);
                    LoadScene(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        internal static void Reset() { loading.Clear(); active = null; }
    }
}
