// Stand-in for physics: colliders with a size, and Physics.Raycast tested against the active colliders on a layer mask.
// Triggers are not simulated: the host sends OnTriggerEnter/Stay/Exit as physics would.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Ball", "Ground", "NPC", "Props", "Vehicle", "Horse" };
        public int value { get; set; }
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// Each layer name has a fixed number; an unknown name is -1, as in Unity.
        public static int NameToLayer(string name) => Array.IndexOf(names, name) is int i && i >= 0 && name != "" ? i : -1;
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
        public static int GetMask(params string[] layers) => layers.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public static bool queriesHitTriggers { get; set; } = true;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(origin, direction, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);

        /// The nearest active, enabled collider on the mask that the ray meets within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !queriesHitTriggers)) continue;
                c.GetBox(out Vector3 min, out Vector3 max);
                if (RayBox(origin, dir, min, max, out float d) && d <= maxDistance && d < best)
                {
                    best = d;
                    hit = new RaycastHit { collider = c, distance = d, point = origin + dir * d, normal = -dir };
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
            dist = tmin;
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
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
    public class MeshCollider : Collider { }

    public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        /// Forces change the velocity as an impulse would; nothing integrates it.
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? force : force / mass;
        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
        public void AddTorque(Vector3 torque) => angularVelocity += torque / mass;
        public void MovePosition(Vector3 p) => transform.position = p;
        public void Sleep() { velocity = Vector3.zero; }
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.GetComponent<Collider>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Vector3 relativeVelocity { get; set; }
    }
}
