// Engine stand-in: plain physics (bodies moved by velocity with drag, rest below a small speed,
// sphere and box triggers, raycasts) and the camera's screen rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction, staticFriction;
    }

    public class Rigidbody : Component
    {
        Vector3 v;
        bool kinematic;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity { get { return v; } set { v = value; } }
        public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) v = Vector3.zero; } }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        internal override void Bind(GameObject owner) { base.Bind(owner); Physics.bodies.Add(this); }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (kinematic) return;
            float m = mass <= 0 ? 1 : mass;
            switch (mode)
            {
                case ForceMode.Impulse: v += force / m; break;
                default: v += force / m * Time.fixedDeltaTime; break;
            }
        }

        internal void Integrate(float dt)
        {
            if (kinematic) return;
            if (useGravity) v += Physics.gravity * dt;
            v *= Mathf.Clamp01(1f - drag * dt);
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            if (v.magnitude < Physics.sleepSpeed) v = Vector3.zero;
            transform.position += v * dt;
        }
    }

    public class Collider : Component
    {
        bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public bool isTrigger;
        internal override void Bind(GameObject owner) { base.Bind(owner); Physics.colliders.Add(this); }
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal bool Active { get { return enabledFlag && !destroyed && gameObject.activeInHierarchy && gameObject.Live; } }
        internal virtual bool Contains(Vector3 p) { return false; }
        internal virtual Vector3 Closest(Vector3 p) { return transform.position; }
        internal virtual bool Cast(Ray ray, out float distance, out Vector3 normal) { distance = 0; normal = Vector3.up; return false; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        float WorldRadius { get { var s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
        Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        public override Bounds bounds { get { return new Bounds(WorldCenter, Vector3.one * 2 * WorldRadius); } }
        internal override bool Contains(Vector3 p) { return (p - WorldCenter).magnitude <= WorldRadius; }
        internal override Vector3 Closest(Vector3 p)
        {
            var d = p - WorldCenter;
            return d.magnitude <= WorldRadius ? p : WorldCenter + d.normalized * WorldRadius;
        }
        internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
        {
            var oc = ray.origin - WorldCenter;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - WorldRadius * WorldRadius, h = b * b - c;
            distance = 0; normal = Vector3.up;
            if (h < 0) return false;
            distance = -b - Mathf.Sqrt(h);
            // When the origin is inside the sphere, this stub reports the exit point as a hit;
            // Unity's raycasts do not detect a collider that contains the ray's origin.
            if (distance < 0) distance = -b + Mathf.Sqrt(h);
            if (distance < 0) return false;
            normal = (ray.GetPoint(distance) - WorldCenter).normalized;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                var m = transform.localToWorldMatrix;
                var b = new Bounds(m.MultiplyPoint(center), Vector3.zero);
                var e = size * 0.5f;
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(m.MultiplyPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }
        Vector3 Local(Vector3 p) { return transform.InverseTransformPoint(p) - center; }
        internal override bool Contains(Vector3 p)
        {
            var l = Local(p); var e = size * 0.5f;
            return Mathf.Abs(l.x) <= e.x && Mathf.Abs(l.y) <= e.y && Mathf.Abs(l.z) <= e.z;
        }
        internal override Vector3 Closest(Vector3 p)
        {
            var l = Local(p); var e = size * 0.5f;
            var c = new Vector3(Mathf.Clamp(l.x, -e.x, e.x), Mathf.Clamp(l.y, -e.y, e.y), Mathf.Clamp(l.z, -e.z, e.z));
            return transform.TransformPoint(c + center);
        }
        internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
        {
            var m = transform.worldToLocalMatrix;
            var o = m.MultiplyPoint(ray.origin) - center;
            var d = m.MultiplyVector(ray.direction);
            var e = size * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = 1; float sign = 1;
            distance = 0; normal = Vector3.up;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f) { if (Mathf.Abs(o[i]) > e[i]) return false; continue; }
                float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
                float s = -1;
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmax < 0) return false;
            // An origin inside the box gives a hit at distance zero here, where Unity would not
            // report that collider.
            var hitLocal = o + d * Mathf.Max(tmin, 0);
            var world = transform.TransformPoint(hitLocal + center);
            distance = (world - ray.origin).magnitude;
            var n = Vector3.zero; n[axis] = sign;
            normal = (transform.rotation * n).normalized;
            return true;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        /// <summary>A body slower than this comes to rest (velocity exactly zero).</summary>
        public static float sleepSpeed = 0.05f;
        public const int DefaultRaycastLayers = -5;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<Collider> colliders = new List<Collider>();

        static IEnumerable<Collider> Colliders()
        {
            colliders.RemoveAll(c => c.destroyed);
            return colliders.Where(c => c.Active).ToList();
        }

        /// <summary>
        /// Only trigger pairs are checked, and only OnTriggerEnter is sent, once per new overlap;
        /// Unity also sends OnTriggerStay and OnTriggerExit and resolves contacts between solid
        /// colliders, which this stub lets pass through each other.
        /// </summary>
        internal static void Simulate(float dt)
        {
            bodies.RemoveAll(b => b.destroyed);
            foreach (var rb in bodies.Where(b => b.gameObject.activeInHierarchy && b.gameObject.Live).ToList())
                rb.Integrate(dt);
            var all = Colliders().ToList();
            var body = all.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    var ra = body[i]; var rb = body[j];
                    if (ra is null && rb is null || !a.isTrigger && !b.isTrigger) continue;
                    if (ra != null && ra == rb) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a, b); Send(b, a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider self, Collider other)
        {
            if (!self.Active || !other.Active) return;
            Engine.SendTrigger(self.gameObject, "OnTriggerEnter", other);
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Engine.SendTrigger(body.gameObject, "OnTriggerEnter", other);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (!a.bounds.Intersects(b.bounds)) return false;
            if (a is SphereCollider sa) return sa.Contains(b.Closest(sa.bounds.center)) || b.Contains(sa.bounds.center);
            if (b is SphereCollider sb) return sb.Contains(a.Closest(sb.bounds.center)) || a.Contains(sb.bounds.center);
            // Two boxes count as overlapping as soon as their world axis-aligned bounds meet, so
            // rotated boxes can trigger without touching; Unity tests the actual shapes.
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Cast(ray, out var d, out var n) && d <= best)
                {
                    best = d; found = true;
                    hit = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, collider = c, transform = c.transform };
                }
            }
            return found;
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(start, end - start), out hit, (end - start).magnitude, layerMask);
        }

        internal static void Reset() { touching.Clear(); bodies.Clear(); colliders.Clear(); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>
        /// Rays here always use a perspective projection from fieldOfView; orthographicSize is
        /// never read, so orthographic cameras are not imitated.
        /// </summary>
        public float orthographicSize = 5f;

        public Ray ScreenPointToRay(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var local = new Vector3(nx * tan * aspect, ny * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float aspect = (float)Screen.width / Screen.height, tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            // Points behind the camera give (-1, -1, depth) here; Unity still returns projected
            // screen coordinates with a negative depth.
            if (l.z <= 1e-6f) return new Vector3(-1, -1, l.z);
            return new Vector3((l.x / (l.z * tan * aspect) + 1f) * 0.5f * Screen.width, (l.y / (l.z * tan) + 1f) * 0.5f * Screen.height, l.z);
        }
    }
}
