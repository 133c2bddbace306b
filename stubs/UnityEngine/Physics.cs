// Stand-in for the Unity engine: Ray, RaycastHit, Physics.Raycast against the colliders' world bounds, and the
// colliders that take part in rays and contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => m_Direction; set => m_Direction = value.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        /// <summary>
        /// The ray against the world bounds of the live colliders on the mask's layers (triggers too, as Unity's
        /// default); the nearest hit within maxDistance. A collider the ray starts inside is not hit (as Unity).
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !Enter(ray, c.bounds, out float t) || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        // Slabs: the distance at which the ray enters the box; false when it misses or starts inside.
        static bool Enter(Ray ray, Bounds b, out float t)
        {
            float near = 0f, far = float.PositiveInfinity;
            Vector3 o = ray.origin, d = ray.direction, min = b.min, max = b.max;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                if (o[i] < min[i] || o[i] > max[i]) inside = false;
                if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) { t = 0; return false; } continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            t = near;
            return !inside && near <= far;
        }

        /// <summary>The colliders that take part in contacts and rays: a shape, enabled, on an active scene object.</summary>
        internal static List<Collider> Live()
        {
            var list = new List<Collider>();
            foreach (GameObject go in Host.Scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.enabled && Object.Alive(col) && col.Shape(out _, out _)) list.Add(col);
            return list;
        }
    }
}
