// Stand-in for the Unity engine: Ray, RaycastHit and Physics.Raycast; the colliders that contacts take.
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
        // Filled by the run's engine work: the ray against the colliders' world bounds (layer mask, nearest hit).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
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
