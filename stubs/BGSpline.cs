// Replacement for the BG Curve spline package: only what the game's scripts use. The curve is a
// polyline through world-space points; BGCcTrs moves an object along it at Speed units a second.
using UnityEngine;

namespace BansheeGz.BGSpline.Curve
{
    public class BGCurve : MonoBehaviour
    {
        /// <summary>The curve's points, in world space, joined by straight segments.</summary>
        public Vector3[] points = new Vector3[0];

        internal float Length()
        {
            float len = 0f;
            for (int i = 1; i < points.Length; i++) len += Vector3.Distance(points[i - 1], points[i]);
            return len;
        }

        internal Vector3 PointAt(float distance)
        {
            if (points.Length == 0) return Vector3.zero;
            for (int i = 1; i < points.Length; i++)
            {
                float seg = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= seg) return seg > 0f ? Vector3.Lerp(points[i - 1], points[i], distance / seg) : points[i];
                distance -= seg;
            }
            return points[points.Length - 1];
        }
    }
}

namespace BansheeGz.BGSpline.Components
{
    using BansheeGz.BGSpline.Curve;

    /// <summary>Moves ObjectToManipulate along Curve (by default the BGCurve on this object) each Update.</summary>
    public class BGCcTrs : MonoBehaviour
    {
        public BGCurve Curve;
        public Transform ObjectToManipulate;
        /// <summary>Units a second along the curve; may be negative.</summary>
        public float Speed;
        float distance;

        BGCurve TheCurve { get { if (Curve == null) Curve = GetComponent<BGCurve>(); return Curve; } }
        float Length { get { var c = TheCurve; return c == null ? 0f : c.Length(); } }

        /// <summary>Distance along the curve, kept within 0..length.</summary>
        public float Distance
        {
            get { return distance; }
            set { distance = Mathf.Clamp(value, 0f, Length); }
        }

        /// <summary>Distance / length: 0 at the start, exactly 1 at the end.</summary>
        public float DistanceRatio
        {
            get { float len = Length; return len > 0f ? distance / len : 0f; }
            set { Distance = Mathf.Clamp01(value) * Length; }
        }

        void Update()
        {
            Distance = distance + Speed * Time.deltaTime;
            var c = TheCurve;
            if (c != null && ObjectToManipulate != null && c.points.Length > 0) ObjectToManipulate.position = c.PointAt(distance);
        }
    }
}
