// Stand-in for physics: colliders with a size, and Physics.Raycast tested against the active colliders on a layer mask.
// Triggers are not simulated: the host sends OnTriggerEnter/Stay/Exit as physics would.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Ball", "Ground", "NPC", "Props", "Vehicle", "Horse" };
        /// Each layer name has a fixed number; an unknown name is -1, as in Unity.
        public static int NameToLayer(string name) => Array.IndexOf(names, name) is int i && i >= 0 && name != "" ? i : -1;
    }


    public static class Physics
    {
        public static bool queriesHitTriggers { get; set; } = true;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);


        /// The nearest active, enabled collider on the mask that the ray meets within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !queriesHitTriggers)) continue;
                // The box follows position and scale but not rotation, and spheres and capsules
                // count as upright bounding boxes, so hits and distances can differ from Unity's,
                // which tests the rotated exact shape.
                c.GetBox(out Vector3 min, out Vector3 max);
                if (RayBox(origin, dir, min, max, out float d) && d <= maxDistance && d < best)
                {
                    best = d;
                    hit = new RaycastHit { collider = c, distance = d };
                }
            }
            return hit.collider != null;
        }

        static bool RayBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float dist)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            dist = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            // An origin inside the box gives a hit at distance 0; Unity's raycast does not detect
            // a collider it starts inside.
            dist = tmin;
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// The collider's world box, axis-aligned; a plain collider is a unit cube.
        internal virtual void GetBox(out Vector3 min, out Vector3 max) => Box(Vector3.zero, Vector3.one, out min, out max);
        protected void Box(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center), half = Vector3.Scale(size, transform.lossyScale) / 2f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = c - half; max = c + half;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void GetBox(out Vector3 min, out Vector3 max) => Box(center, size, out min, out max);
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override void GetBox(out Vector3 min, out Vector3 max) => Box(center, Vector3.one * radius * 2, out min, out max);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override void GetBox(out Vector3 min, out Vector3 max) => Box(center, new Vector3(radius * 2, height, radius * 2), out min, out max);
    }


    /// <summary>
    /// Velocity and gravity are only stored; no physics step moves the body as Unity's does.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

}
