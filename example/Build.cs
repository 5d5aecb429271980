// The example host's helpers for building scene objects in code, as the editor would lay them out.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    public static class Build
    {
        /// <summary>
        /// The four layers serve as bit positions in raycast masks elsewhere, for example 1
        /// &lt;&lt; GroundLayer, so each must stay distinct and below 32.
        /// </summary>
        public const int BallLayer = 9, GroundLayer = 10, CourseLayer = 11, HitBallLayer = 12;

        public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
        {
            var go = new GameObject(name);
            // The position is set after parenting and as localPosition, so x, y and z are relative
            // to the parent, or to the world when parent is null.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static GameObject Ui(string name, Transform parent = null, bool active = true)
        {
            var go = GameObject.CreateUI(name, parent);
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
        /// <summary>
        /// Makes a fresh UI object and puts the component on it. Texts, images, sliders and canvas
        /// groups in the scenes are all made this way.
        /// </summary>
        public static T Add<T>(string name, Transform parent) where T : Component { return Ui(name, parent).AddComponent<T>(); }

        public static Text Label(string name, Transform parent, string text = "")
        {
            var t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        public static Button Button(string name, Transform parent, Action onClick, string label = null)
        {
            var go = Ui(name, parent);
            go.AddComponent<Image>();
            var b = go.AddComponent<Button>();
            if (onClick != null) b.onClick.AddListener(onClick);
            // The caption is a child named after the button plus " Text". A null label falls back
            // to the button's name, but an empty string stays empty, as the title button uses.
            Label(name + " Text", go.transform, label ?? name);
            return b;
        }

        public static Slider Slider(string name, Transform parent, float max, Action<float> onChange, bool whole = true)
        {
            var s = Add<Slider>(name, parent);
            s.maxValue = max;
            s.wholeNumbers = whole;
            // The lambda wraps onChange so callers can pass a plain Action<float>. wholeNumbers
            // defaults to true, and the settings sliders turn it off to get fractional volumes up
            // to 1.
            if (onChange != null) s.onValueChanged.AddListener(v => onChange(v));
            return s;
        }

        public static ParticleSystem Particles(string name, Transform parent) { return Add<ParticleSystem>(Go(name, parent)); }

        public static AudioClip Clip(string name, float length = 1f) { return AudioClip.Create(name, length); }
        public static AudioClip[] Clips(string name, int count)
        {
            var clips = new AudioClip[count];
            // Clips are numbered from zero, so Clips("starEarned", 4) gives starEarned0 to
            // starEarned3.
            for (int i = 0; i < count; i++) clips[i] = Clip(name + i);
            return clips;
        }
        public static Sprite Sprite(string name) { return new Sprite { name = name }; }

        /// <summary>A [SerializeField] private field, as the inspector sets it.</summary>
        public static void Set(object target, string field, object value)
        {
            var t = target.GetType();
            FieldInfo f = null;
            // Walks from the runtime type up through its base types, because GetField does not
            // return private fields declared on a base class. If no type in the chain has the
            // field, f stays null and SetValue throws.
            for (; t != null && f == null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            f.SetValue(target, value);
        }

        public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
        {
            var b = go.AddComponent<BoxCollider>();
            b.size = size;
            b.isTrigger = trigger;
            return b;
        }

        public static SphereCollider Sphere(GameObject go, float radius, bool trigger = false)
        {
            var s = go.AddComponent<SphereCollider>();
            s.radius = radius;
            s.isTrigger = trigger;
            return s;
        }

        /// <summary>A flat course of the given size, for the jewel manager's mesh bounds.</summary>
        public static Mesh Quad(float width, float length)
        {
            var m = new Mesh { name = "Course" };
            // Two opposite corners are enough for bounds. Quad(1.2f, 3f) spans -0.6 to 0.6 in x
            // and -1.5 to 1.5 in z at height zero, with no triangles.
            m.vertices = new[] { new Vector3(-width / 2, 0, -length / 2), new Vector3(width / 2, 0, length / 2) };
            m.RecalculateBounds();
            return m;
        }

        public static GameObject Asset(string name)
        {
            var go = new GameObject(name);
            // The object is handed to Engine.Asset. Planet roots, shop prefabs and previews are
            // made this way, and planet 0's root is later copied with Instantiate.
            Engine.Asset(go);
            return go;
        }
    }
}
