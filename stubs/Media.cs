// Engine stand-in: UI, audio, particles, animation, rendering and the social platform as plain
// state holders. Nothing is drawn or heard; the host reads their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Bounds bounds;
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) return;
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }
    public class MeshFilter : Component { public Mesh mesh; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        /// <summary>As the engine does, reading material gives this renderer its own copy.</summary>
        public Material material
        {
            get { if (mat != null && !owned) { mat = new Material(mat); owned = true; } return mat; }
            set { mat = value; owned = true; }
        }
        bool owned;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class TextMesh : Component { public string text = ""; }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class Canvas : Behaviour { public Camera worldCamera; }

    public class AudioClip : Object
    {
        public float length = 1f;
        public static AudioClip Create(string name, float length) { return new AudioClip { name = name, length = length }; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public int priority = 128;
        float startedAt = -1f, startOffset;
        public float time
        {
            get { return startedAt < 0 || clip == null ? startOffset : Played() % Mathf.Max(clip.length, 1e-3f); }
            set { startOffset = value; if (startedAt >= 0) startedAt = Time.time; }
        }
        float Played() { return startOffset + (Time.time - startedAt) * pitch; }
        public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Played() < clip.length); } }
        public void Play() { startedAt = Time.time; if (clip != null && startOffset >= clip.length) startOffset = 0; }
        public void Stop() { if (startedAt >= 0) startOffset = 0; startedAt = -1f; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public struct MainModule { public float duration; }
        public MainModule main { get { return new MainModule { duration = 1f }; } }
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { if (enabled) triggers.Add(name); }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action a) { listeners.Add(a); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> a) { listeners.Add(a); }
        public void Invoke(T value) { foreach (var l in listeners.ToArray()) l(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem fallback;
        /// <summary>Host: when set, touches count as landing on a UI element.</summary>
        public static bool pointerOverUI;
        public static EventSystem current
        {
            get { return fallback != null ? fallback : (fallback = new GameObject("EventSystem").AddComponent<EventSystem>()); }
        }
        public bool IsPointerOverGameObject() { return pointerOverUI; }
        public bool IsPointerOverGameObject(int pointerId) { return pointerOverUI; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>Host: a tap, which the engine passes on only to a live, interactable button.</summary>
        public bool Press()
        {
            if (!isActiveAndEnabled || !interactable) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        float v;
        public float value
        {
            get { return v; }
            set
            {
                var n = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) n = Mathf.Round(n);
                if (n == v) return;
                v = n;
                onValueChanged.Invoke(n);
            }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { bool authenticated { get; } }
    class LocalUser : ILocalUser { public bool authenticated { get { return false; } } }
}

namespace UnityEngine
{
    /// <summary>The social platform: no sign-in service here, so no user is signed in and a report answers false.</summary>
    public static class Social
    {
        public static int LeaderboardShown;
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
        public static void ShowLeaderboardUI() { LeaderboardShown++; }
    }
}
