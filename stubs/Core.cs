// Engine stand-in: objects, game objects, components, transforms, the script lifecycle,
// coroutines, Invoke and the frame loop that the example host drives. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object u ? this == u : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>
        /// Destruction happens at once here, even with no delay given, unlike Unity, which defers
        /// it until after the current Update loop. A Transform passed here is only flagged
        /// destroyed, whereas Unity refuses to destroy a Transform component and logs an error.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            if (t > 0f) { Engine.Later(t, () => Destroy(obj)); return; }
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Component c && !(c is Transform)) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        /// <summary>
        /// Here any object marks its whole root hierarchy as kept. Unity's call only works for root
        /// objects or components on root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original is ScriptableObject) return (T)original.MemberwiseClone();
            var srcGo = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone;
            using (Engine.Dormant())
            {
                clone = srcGo.CloneTree(map);
                clone.name = srcGo.name + "(Clone)";
                if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
                foreach (var pair in map.ToList())
                    if (pair.Value is Component c && !(c is Transform)) SerializedData.Remap(c, map);
            }
            if (!Engine.dormant) Engine.Awaken(clone);
            if (original is GameObject) return clone as T;
            return (T)map[original];
        }

        /// <summary>Every component of the type in the loaded scenes, inactive ones too, in hierarchy order.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.AllObjects().SelectMany(g => g.components.Where(type.IsInstanceOfType)).Cast<Object>().ToArray();
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var o = new T(); o.name = typeof(T).Name; SerializedData.Fill(o); return o;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool persistent, asset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] types) : this(name, false)
        {
            foreach (var t in types) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = Engine.Attach<Transform>(this, rect ? typeof(RectTransform) : typeof(Transform));
            Engine.roots.Add(this);
        }
        public static GameObject CreateUI(string name, Transform parent = null)
        {
            var go = new GameObject(name, true);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        internal bool Live { get { var r = transform.root.gameObject; return !destroyed && !r.asset; } }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = Engine.Attach<Component>(this, type);
            if (!Engine.dormant && Live && activeInHierarchy) Engine.ActivateComponent(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool inactive, List<T> list)
        {
            if (!inactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (var child in go.transform.children.ToArray()) Collect(child.gameObject, inactive, list);
        }
        /// <summary>
        /// This stub also returns components on inactive objects. Unity's overload without
        /// includeInactive skips components on inactive game objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>
        /// A tag that no object carries gives an empty array here, whatever the tag. Unity throws
        /// when the tag is not defined in the project's tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy && g.Live).ToArray();
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) Engine.Disable(b);
            if (c is MonoBehaviour mb && mb.awoken) Engine.Call(mb, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyHierarchy()
        {
            if (destroyed) return;
            if (activeInHierarchy && Live) Engine.Deactivate(this);
            DestroyTree();
            transform.SetParent(null, true);
            Engine.roots.Remove(this);
        }
        void DestroyTree()
        {
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) Engine.Call(mb, "OnDestroy");
                c.destroyed = true;
            }
            destroyed = true;
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, transform is RectTransform);
            map[this] = copy;
            copy.tag = tag; copy.layer = layer; copy.activeSelfFlag = activeSelfFlag;
            var ct = copy.transform;
            ct.localPosition = transform.localPosition; ct.localRotation = transform.localRotation; ct.localScale = transform.localScale;
            if (transform is RectTransform rt) ((RectTransform)ct).sizeDelta = rt.sizeDelta;
            map[transform] = ct;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)c.ShallowCopy();
                cc.Bind(copy);
                Engine.Order(cc);
                if (cc is MonoBehaviour m) m.ResetState();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParent(ct, false);
            return copy;
        }
    }

    public class Component : Object
    {
        GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        internal virtual void Bind(GameObject owner) { go = owner; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool enableCalled;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (!gameObject.Live || !gameObject.activeInHierarchy || Engine.dormant) return;
                if (value) Engine.ActivateComponent(this); else Engine.Disable(this);
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy && !destroyed; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitFor;
        internal float resumeAt;
        internal bool done;
        internal Coroutine waitingOn;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void ResetState()
        {
            awoken = false; started = false; enableCalled = false;
            coroutines = new List<Coroutine>();
        }

        /// <summary>
        /// This stub starts the coroutine even when the behaviour's object is inactive. Unity logs
        /// an error in that case and does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            coroutines.Add(co);
            Engine.Advance(co);
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine co) { if (co != null) { co.done = true; coroutines.Remove(co); } }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) StopCoroutine(c); }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(time, () =>
            {
                if (!destroyed) Engine.Call(this, methodName, true);
            }, this, methodName);
        }
        public void CancelInvoke(string methodName) { Engine.CancelLater(this, methodName); }
    }

    /// <summary>The engine's part: registry of scene objects, lifecycle calls and the frame loop.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Animator> animators = new List<Animator>();
        internal static bool dormant;
        static int dormantDepth;
        static float fixedAccumulator;

        internal class Timer { public float at; public Action action; public object owner; public string name; }
        static readonly List<Timer> timers = new List<Timer>();

        /// <summary>Objects made inside this scope wait, like a scene being loaded, until Awaken.</summary>
        public static IDisposable Dormant() { dormantDepth++; dormant = true; return new Scope(); }
        class Scope : IDisposable { public void Dispose() { dormant = --dormantDepth > 0; } }

        /// <summary>Marks a hierarchy as an asset (a prefab): it never runs, Instantiate copies it.</summary>
        public static GameObject Asset(GameObject go) { go.asset = true; return go; }

        internal static T Attach<T>(GameObject go, Type type) where T : Component
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Bind(go);
            Order(c);
            SerializedData.Fill(c);
            go.components.Add(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(req.type) == null) Attach<Component>(go, req.type);
            return (T)c;
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (var r in roots.ToArray())
                if (!r.asset) foreach (var t in Walk(r.transform)) yield return t.gameObject;
        }
        static IEnumerable<Transform> Walk(Transform t)
        {
            yield return t;
            foreach (var c in t.children.ToArray()) foreach (var d in Walk(c)) yield return d;
        }

        /// <summary>Runs Awake and OnEnable, in creation order, for the active objects under go (or every root).</summary>
        public static void Awaken(GameObject go = null)
        {
            var list = go == null ? AllObjects().ToList() : Walk(go.transform).Select(t => t.gameObject).ToList();
            var comps = list.Where(g => g.Live && g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var c in comps.OrderBy(c => c is MonoBehaviour ? Order(c) : -1)) if (!c.destroyed && c.gameObject.activeInHierarchy) ActivateComponent(c);
        }
        static long serial;
        static readonly ConditionalWeakTable<Component, object> orders = new ConditionalWeakTable<Component, object>();
        internal static long Order(Component c) { return (long)orders.GetValue(c, _ => serial++); }

        internal static void Activate(GameObject go)
        {
            if (dormant || !go.Live) return;
            foreach (var g in Walk(go.transform).Select(t => t.gameObject).ToList())
                if (g.activeInHierarchy) foreach (var c in g.components.OfType<Behaviour>().ToList()) ActivateComponent(c);
        }

        internal static void ActivateComponent(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (c is MonoBehaviour mb)
            {
                if (!mb.awoken)
                {
                    mb.awoken = true; Order(mb);
                    behaviours.Add(mb);
                    Call(mb, "Awake");
                }
                if (mb.enabled && !mb.enableCalled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                {
                    mb.enableCalled = true;
                    Call(mb, "OnEnable");
                }
            }
            else if (c is Behaviour b && b.enabled) b.enableCalled = true;
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var g in Walk(go.transform).Select(t => t.gameObject).ToList())
                foreach (var c in g.components.OfType<Behaviour>().ToList())
                {
                    Disable(c);
                    if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                }
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            if (b is MonoBehaviour mb) Call(mb, "OnDisable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour mb, string name, bool required = false)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null) { if (required) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            try
            {
                var r = m.Invoke(mb, null);
                if (r is IEnumerator e && (name == "Start")) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Report(ex.InnerException);
            }
        }

        /// <summary>A script exception caught by the loop, logged as the engine does before it goes on.</summary>
        internal static void Report(Exception ex)
        {
            var frame = ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(ex.GetType().Name + ": " + ex.Message + " " + frame);
        }

        /// <summary>
        /// This stub skips trigger messages for a MonoBehaviour that is disabled or whose object is
        /// inactive. Unity sends trigger messages to disabled MonoBehaviours too, so that a script
        /// can be enabled in response.
        /// </summary>
        internal static void SendTrigger(GameObject go, string name, Collider other)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.isActiveAndEnabled) continue;
                MethodInfo m = null;
                for (var t = mb.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(Collider) }, null);
                if (m == null) continue;
                try { m.Invoke(mb, new object[] { other }); }
                catch (TargetInvocationException ex) { Report(ex.InnerException); }
            }
        }

        internal static Timer Later(float seconds, Action action, object owner = null, string name = null)
        {
            var t = new Timer { at = Time.time + seconds, action = action, owner = owner, name = name };
            timers.Add(t);
            return t;
        }

        internal static void CancelLater(object owner, string name) { timers.RemoveAll(t => t.owner == owner && t.name == name); }

        internal static void Advance(Coroutine co)
        {
            if (co.done) return;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception ex) { Report(ex); more = false; }
            if (!more) { co.done = true; co.owner.coroutines.Remove(co); return; }
            var y = co.routine.Current;
            co.waitFor = y;
            co.waitingOn = null;
            // The wait is not scaled here, as the stub's Time has no timeScale. Unity's
            // WaitForSeconds runs on scaled time.
            if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            else if (y is IEnumerator inner) co.waitingOn = co.owner.StartCoroutine(inner);
            else if (y is Coroutine c) co.waitingOn = c;
        }

        static bool Ready(Coroutine co)
        {
            var y = co.waitFor;
            if (y is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
            if (co.waitingOn != null) return co.waitingOn.done;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.Live && mb.isActiveAndEnabled) yield return mb;
        }

        /// <summary>One frame of dt seconds: fixed steps with physics, Start, Update, coroutines, Invoke, animation cues, tweens, LateUpdate.</summary>
        public static void Step(float dt)
        {
            behaviours.RemoveAll(b => b.destroyed);
            Time.deltaTime = dt;
            fixedAccumulator += dt;
            float frameEnd = Time.time + dt;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                var saved = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var mb in Running()) Call(mb, "FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                Time.deltaTime = saved;
            }
            Time.time = frameEnd;
            foreach (var mb in Running()) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
            Input.BeginFrame();
            foreach (var mb in Running()) Call(mb, "Update");
            foreach (var mb in behaviours.ToArray())
                foreach (var co in mb.coroutines.ToArray())
                    if (!co.done && !(co.waitFor is WaitForEndOfFrame) && Ready(co)) Advance(co);
            foreach (var t in timers.Where(t => t.at <= Time.time + 1e-5f).OrderBy(t => t.at).ToList())
            {
                if (timers.Remove(t)) t.action();   // one that ran before may have cancelled it
            }
            animators.RemoveAll(a => a.destroyed);
            foreach (var a in animators.ToArray()) a.Play(dt);
            LeanTween.update();
            SceneManagement.SceneManager.Update();
            foreach (var mb in Running()) Call(mb, "LateUpdate");
            foreach (var mb in behaviours.ToArray())
                foreach (var co in mb.coroutines.ToArray())
                    if (!co.done && co.waitFor is WaitForEndOfFrame) Advance(co);
            Input.EndFrame();
        }

        /// <summary>Destroys every scene object but those kept with DontDestroyOnLoad; assets stay.</summary>
        internal static void ClearScene()
        {
            foreach (var r in roots.ToArray())
                if (!r.persistent && !r.asset) Object.Destroy(r);
        }

        /// <summary>Starts over: no objects, no timers, time zero, random numbers from their seed. For a fresh run of the host.</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) { r.asset = false; Object.Destroy(r); }
            roots.Clear(); behaviours.Clear(); animators.Clear(); timers.Clear();
            Time.time = 0; fixedAccumulator = 0;
            LeanTween.cancelAll();
            Physics.Reset();
            Random.InitState(12345);
            Input.Clear();
            SceneManagement.SceneManager.Reset();
        }
    }

    class ConditionalWeakTable<TKey, TValue> where TKey : class where TValue : class
    {
        readonly System.Runtime.CompilerServices.ConditionalWeakTable<TKey, TValue> table = new System.Runtime.CompilerServices.ConditionalWeakTable<TKey, TValue>();
        public TValue GetValue(TKey key, Func<TKey, TValue> make) { return table.GetValue(key, k => make(k)); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 30f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Errors are written to the console exactly like Log. Unity logs them as errors, with
        /// their own log type and stack trace.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine(message); }
        /// <summary>
        /// This stub draws nothing. Unity draws the line in the Scene view and, when gizmos are on,
        /// in the Game view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        /// <summary>The save folder; the host sets it (README: SAVE_DIR).</summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();
    }

    public static class Screen
    {
        /// <summary>
        /// The stub reports a fixed 1080 by 1920 screen, whatever the display. Unity reports the
        /// current window or display size in pixels.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
