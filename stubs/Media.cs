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
        /// <summary>
        /// Copies only the colour and name, whereas Unity's copy constructor takes over every
        /// property of the source material.
        /// </summary>
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        /// <summary>As the engine does, reading material gives this renderer its own copy.</summary>
        public Material material
        {
            // The copy keeps the source's name unchanged, whereas Unity appends " (Instance)" to
            // the name of a renderer's own material.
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
        public struct MainModule { }
        public MainModule main { get { return new MainModule(); } }
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    /// <summary>An animation clip as far as the engine's part plays it: its length and its cues.</summary>
    public class AnimationClip : Object
    {
        public float length = 1f;
        public AnimationEvent[] events = new AnimationEvent[0];
    }
    public class AnimationEvent { public float time; public string functionName; }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        /// <summary>Host: the clip this animator loops; at each cue's time the method of that name is called on the object's scripts.</summary>
        public AnimationClip clip;
        float clipTime;
        /// <summary>
        /// The trigger only joins the triggers list and no state machine runs, whereas in Unity a
        /// trigger drives transitions and is consumed by them.
        /// </summary>
        public void SetTrigger(string name) { if (enabled) triggers.Add(name); }

        internal override void Bind(GameObject owner) { base.Bind(owner); Engine.animators.Add(this); }

        internal void Play(float dt)
        {
            if (clip == null || !isActiveAndEnabled || !gameObject.Live) return;
            float from = clipTime, to = clipTime + dt;
            foreach (var cue in clip.events)
                for (float t = cue.time; t <= to; t += clip.length)
                    if (t > from)
                        foreach (var script in GetComponents<MonoBehaviour>()) if (script.isActiveAndEnabled) Engine.Call(script, cue.functionName);
            clipTime = to % clip.length;
        }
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
        public static EventSystem current
        {
            // Unity gives null when the scene has no EventSystem, whereas this stub creates one on
            // first read and keeps returning it.
            get { return fallback != null ? fallback : (fallback = new GameObject("EventSystem").AddComponent<EventSystem>()); }
        }
        /// <summary>The host's touches land on the scene, never on a UI element.</summary>
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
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

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        /// <summary>As the engine decides: interactable, and no CanvasGroup on it or above it blocks interaction.</summary>
        public bool IsInteractable()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable) return false;
            }
            return interactable;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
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

    public class ToggleGroup : Behaviour { internal readonly List<Toggle> toggles = new List<Toggle>(); }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        ToggleGroup toggleGroup;
        /// <summary>Turning one toggle of a group on turns the others off first.</summary>
        public ToggleGroup group
        {
            get { return toggleGroup; }
            set { toggleGroup?.toggles.Remove(this); toggleGroup = value; toggleGroup?.toggles.Add(this); }
        }
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (value && toggleGroup != null) foreach (var other in toggleGroup.toggles) if (other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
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
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
        public static void ShowLeaderboardUI() { }
    }
}
