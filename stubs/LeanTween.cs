// Replacement for the LeanTween tweening library: only the calls the game's scripts make. Tweens
// really change values over time, driven by the engine stand-in's frame loop (Engine.Step calls
// LeanTween.update() once per frame, after coroutines). Every tween is a Vector3 from -> to (single
// values use x) pushed through an ease and written by a setter; loops and ping-pong count passes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
    linear, easeOutCubic, easeInQuint, easeInExpo, easeOutExpo, easeOutCirc, easeInOutCirc,
    easeInBack, easeInOutBack, easeOutElastic, easeShake
}

public class LTDescr
{
    public int id;
    internal GameObject gameObject;        // what cancel(GameObject) / isTweening match
    internal UnityEngine.Object owner;     // what is changed; the tween is dropped once it is destroyed
    internal Func<Vector3> get;            // reads the start value when the tween starts
    internal Action<Vector3> set;
    internal Vector3 from, to;
    internal bool hasFrom, angles, started, done;
    internal float time, delay, elapsed, scale = 1f;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal bool pingPong, backward;
    internal int passesLeft = 1;           // -1: forever
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setScale(float s) { scale = s; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
    public LTDescr setFrom(Vector3 value) { from = value; hasFrom = true; return this; }
    public LTDescr setFrom(float value) { return setFrom(new Vector3(value, 0f, 0f)); }
    /// <summary>Back and forth: count cycles (there and back), or forever for -1 / no argument.</summary>
    public LTDescr setLoopPingPong() { return setLoopPingPong(-1); }
    public LTDescr setLoopPingPong(int count) { pingPong = true; passesLeft = count > 0 ? count * 2 : -1; return this; }
    /// <summary>Restarts from the start value count times in all; 0 or -1 loops forever.</summary>
    public LTDescr setLoopCount(int count) { pingPong = false; passesLeft = count > 0 ? count : -1; return this; }

    /// <summary>Advances by dt; true when the tween has finished.</summary>
    internal bool Tick(float dt)
    {
        if (!started)
        {
            if (delay > 0f) { delay -= dt; if (delay > 1e-5f) return false; dt = -delay; delay = 0f; }
            started = true;
            if (!hasFrom) from = get();
            if (angles)
                for (int i = 0; i < 3; i++) to[i] = from[i] + Mathf.DeltaAngle(from[i], to[i]);
            if (time <= 1e-5f) { set(to); return true; }
        }
        elapsed += dt;
        while (elapsed >= time - 1e-5f)
        {
            if (passesLeft > 0) passesLeft--;
            if (passesLeft == 0) { set(At(backward ? 0f : 1f)); return true; }
            elapsed = Math.Max(0f, elapsed - time);
            if (pingPong) backward = !backward;
        }
        float p = elapsed / time;
        set(At(backward ? 1f - p : p));
        return false;
    }

    Vector3 At(float p) { return from + (to - from) * Ease(ease, p, scale); }

    internal static float Ease(LeanTweenType type, float t, float scale)
    {
        const float back = 1.70158f, backInOut = back * 1.525f;
        switch (type)
        {
            case LeanTweenType.easeOutCubic: { float u = 1f - t; return 1f - u * u * u; }
            case LeanTweenType.easeInQuint: return t * t * t * t * t;
            case LeanTweenType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case LeanTweenType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case LeanTweenType.easeOutCirc: { float u = t - 1f; return Mathf.Sqrt(Math.Max(0f, 1f - u * u)); }
            case LeanTweenType.easeInOutCirc:
                if (t < 0.5f) return (1f - Mathf.Sqrt(Math.Max(0f, 1f - 4f * t * t))) / 2f;
                { float u = 2f - 2f * t; return (Mathf.Sqrt(Math.Max(0f, 1f - u * u)) + 1f) / 2f; }
            case LeanTweenType.easeInBack: return t * t * ((back + 1f) * t - back);
            case LeanTweenType.easeInOutBack:
                if (t < 0.5f) { float u = 2f * t; return u * u * ((backInOut + 1f) * u - backInOut) / 2f; }
                { float u = 2f * t - 2f; return (u * u * ((backInOut + 1f) * u + backInOut) + 2f) / 2f; }
            case LeanTweenType.easeOutElastic:
            {
                // Decaying sine past the end value; the scale is the overshoot amplitude (at least 1).
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                float a = Math.Max(1f, scale), period = 0.3f;
                float s = period / (2f * Mathf.PI) * Mathf.Asin(1f / a);
                return a * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - s) * 2f * Mathf.PI / period) + 1f;
            }
            // One wobble out to the end value, through the mirror side and back to the start.
            case LeanTweenType.easeShake: return t >= 1f ? 0f : Mathf.Sin(t * 2f * Mathf.PI);
            default: return t;
        }
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int nextId;

    /// <summary>One frame: advances every running tween by Time.deltaTime.</summary>
    public static void update()
    {
        if (tweens.Count == 0) return;
        float dt = Time.deltaTime;
        foreach (var t in tweens.ToArray())
        {
            if (t.done) continue;
            if (t.owner == null) { Finish(t); continue; }   // destroyed: dropped silently
            bool finished;
            try { finished = t.Tick(dt); }
            catch (Exception ex) { Report(ex); finished = true; }
            if (!finished) continue;
            Finish(t);
            if (t.onComplete != null)
                try { t.onComplete(); } catch (Exception ex) { Report(ex); }
        }
    }

    static void Report(Exception ex) { Engine.Report(ex); }
    static void Finish(LTDescr t) { t.done = true; tweens.Remove(t); }

    public static void cancelAll() { foreach (var t in tweens) t.done = true; tweens.Clear(); }
    public static void cancel(GameObject go) { foreach (var t in tweens.FindAll(x => ReferenceEquals(x.gameObject, go))) Finish(t); }
    public static void cancel(int id) { foreach (var t in tweens.FindAll(x => x.id == id)) Finish(t); }
    public static bool isTweening(GameObject go) { return tweens.Exists(x => ReferenceEquals(x.gameObject, go)); }

    static LTDescr Add(GameObject go, UnityEngine.Object owner, Vector3 to, float time, Func<Vector3> get, Action<Vector3> set)
    {
        var d = new LTDescr { id = ++nextId, gameObject = go, owner = owner, to = to, time = time, get = get, set = set };
        tweens.Add(d);
        return d;
    }
    static LTDescr AddFloat(GameObject go, UnityEngine.Object owner, float to, float time, Func<float> get, Action<float> set)
    {
        return Add(go, owner, new Vector3(to, 0f, 0f), time, () => new Vector3(get(), 0f, 0f), v => set(v.x));
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time) { return scale(go.transform, to, time); }
    public static LTDescr scale(RectTransform rt, Vector3 to, float time) { return scale((Transform)rt, to, time); }
    static LTDescr scale(Transform tr, Vector3 to, float time)
    {
        return Add(tr.gameObject, tr.gameObject, to, time, () => tr.localScale, v => tr.localScale = v);
    }

    /// <summary>World euler angles, each axis the short way round.</summary>
    public static LTDescr rotate(RectTransform rt, Vector3 toEuler, float time) { return rotate((Transform)rt, toEuler, time); }
    static LTDescr rotate(Transform tr, Vector3 toEuler, float time)
    {
        var d = Add(tr.gameObject, tr.gameObject, toEuler, time, () => tr.eulerAngles, v => tr.eulerAngles = v);
        d.angles = true;
        return d;
    }

    /// <summary>Local z angle, the short way round.</summary>
    public static LTDescr rotateZ(GameObject go, float to, float time)
    {
        var tr = go.transform;
        var d = AddFloat(go, go, to, time, () => tr.localEulerAngles.z, z =>
        {
            var e = tr.localEulerAngles; e.z = z; tr.localEulerAngles = e;
        });
        d.angles = true;
        return d;
    }

    /// <summary>Turns by degrees about a world-space axis through the object's own pivot.</summary>
    public static LTDescr rotateAround(GameObject go, Vector3 axis, float degrees, float time)
    {
        var tr = go.transform;
        var start = Quaternion.identity;
        return AddFloat(go, go, degrees, time, () => { start = tr.rotation; return 0f; },
            a => tr.rotation = Quaternion.AngleAxis(a, axis) * start);
    }

    /// <summary>Turns by degrees about an axis given in the object's local space.</summary>
    public static LTDescr rotateAroundLocal(GameObject go, Vector3 axis, float degrees, float time)
    {
        var tr = go.transform;
        var start = Quaternion.identity;
        return AddFloat(go, go, degrees, time, () => { start = tr.localRotation; return 0f; },
            a => tr.localRotation = start * Quaternion.AngleAxis(a, axis));
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        var tr = go.transform;
        return Add(go, go, to, time, () => tr.position, v => tr.position = v);
    }

    public static LTDescr moveY(GameObject go, float to, float time)
    {
        var tr = go.transform;
        return AddFloat(go, go, to, time, () => tr.position.y, y => { var p = tr.position; p.y = y; tr.position = p; });
    }

    public static LTDescr moveY(RectTransform rt, float to, float time)
    {
        return AddFloat(rt.gameObject, rt, to, time, () => rt.anchoredPosition.y,
            y => rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, y));
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        var tr = go.transform;
        return AddFloat(go, go, to, time, () => tr.localPosition.y, y => { var p = tr.localPosition; p.y = y; tr.localPosition = p; });
    }

    public static LTDescr alphaCanvas(CanvasGroup group, float to, float time)
    {
        return AddFloat(group.gameObject, group, to, time, () => group.alpha, a => group.alpha = a);
    }

    /// <summary>The alpha of the Text on the object (nothing changes if it has none).</summary>
    public static LTDescr alphaText(RectTransform rt, float to, float time)
    {
        var text = rt.GetComponent<Text>();
        return AddFloat(rt.gameObject, rt, to, time, () => text != null ? text.color.a : 0f, a =>
        {
            if (text == null) return;
            var c = text.color; c.a = a; text.color = c;
        });
    }

    /// <summary>The color of the object's Graphic (Image, Text), else its SpriteRenderer, else its Renderer's material.</summary>
    public static LTDescr color(GameObject go, Color to, float time)
    {
        var graphic = go.GetComponent<Graphic>();
        var sprite = go.GetComponent<SpriteRenderer>();
        var renderer = go.GetComponent<Renderer>();
        Func<Color> read = () =>
            graphic != null ? graphic.color : sprite != null ? sprite.color
            : renderer != null && renderer.material != null ? renderer.material.color : to;
        Action<Color> write = c =>
        {
            if (graphic != null) graphic.color = c;
            else if (sprite != null) sprite.color = c;
            else if (renderer != null && renderer.material != null) renderer.material.color = c;
        };
        var start = to;
        return AddFloat(go, go, 1f, time, () => { start = read(); return 0f; }, k => write(new Color(
            start.r + (to.r - start.r) * k, start.g + (to.g - start.g) * k,
            start.b + (to.b - start.b) * k, start.a + (to.a - start.a) * k)));
    }

    /// <summary>Calls onUpdate with a value going from -> to.</summary>
    public static LTDescr value(GameObject go, Action<float> onUpdate, float from, float to, float time)
    {
        return AddFloat(go, go, to, time, () => from, onUpdate).setFrom(from);
    }
}
