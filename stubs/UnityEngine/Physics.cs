// Stand-in for the Unity engine (UnityEngine): colliders as axis-aligned boxes in world space, rays,
// and Physics.Raycast against the enabled colliders of active objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }

        /// <summary>The distance along the ray to the box (slab test), or false when it misses.</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            Vector3 a = min, b = max;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Mathf.Abs(d) < 1e-8f) { if (o < a[i] || o > b[i]) { distance = 0; return false; } continue; }
                float t1 = (a[i] - o) / d, t2 = (b[i] - o) / d;
                tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
                tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
            }
            distance = Mathf.Max(tMin, 0f);
            return tMax >= tMin && tMax >= 0f;
        }
    }

    public struct Ray
    {
        Vector3 _direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; _direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get { return _direction; } set { _direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return origin + _direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    /// <summary>A collider: a box of the given size around the object's position, scaled by its scale.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        /// <summary>
        /// The box ignores the transform's rotation and stays aligned to the world axes, unlike a
        /// Unity BoxCollider, which turns with its object.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class BoxCollider : Collider { }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                // A ray that starts inside a box hits it at distance 0 here, while Unity's Raycast
                // does not report colliders that contain the ray's origin.
                if (!c.enabled || !c.bounds.IntersectRay(ray, out float d) || d > best) continue;
                best = d; found = true;
                hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return found;
        }
    }
}
