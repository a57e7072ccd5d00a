// Stand-in for Unity's physics: colliders with bounds, a Rigidbody that only keeps its velocity,
// trigger and collision messages between overlapping bounds, and raycasts against those bounds.
// Nothing is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
        public bool Contains(Vector3 p)
        {
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        /// <summary>
        /// This box is axis-aligned and ignores rotation, since only the collider's center is
        /// rotated and moved. Unity's bounds grow to enclose the rotated shape.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.TransformPoint(Center), Vector3.Scale(Size, Scale())); } }
        Vector3 Scale()
        {
            Vector3 s = Vector3.one;
            for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
        }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        /// <summary>
        /// The capsule here always stands along Y, while Unity's CapsuleCollider can lie along X or
        /// Z through its direction setting.
        /// </summary>
        internal override Vector3 Size { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
        internal override Vector3 Center { get { return center; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        // The mass is taken as 1.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The change to velocity takes effect at once and also on kinematic bodies, while
            // Unity ignores forces on a kinematic body and applies the others at the next physics
            // step.
            switch (mode)
            {
                case ForceMode.Force:
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                default: velocity += force; break;
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<Collider> Active()
        {
            return Engine.Components<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Raycast(origin, direction, out RaycastHit _, maxDistance);
        }

        // A ray that starts inside a collider does not hit it, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Active())
            {
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float near = 0, far = maxDistance;
                bool hit = true;
                for (int axis = 0; axis < 3 && hit; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
                    float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
                    if (Math.Abs(v) < 1e-8f) { hit = o >= lo && o <= hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    hit = near <= far;
                }
                if (hit && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
                }
            }
            return best != float.MaxValue;
        }

        // Called once a frame by the engine: starts, keeps and ends contacts between bounds.
        internal static void Check(HashSet<(Collider, Collider)> touching)
        {
            List<Collider> all = Active().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var (a, b) in now.ToList())
            {
                bool trigger = a.isTrigger || b.isTrigger;
                bool fresh = !touching.Contains((a, b));
                if (trigger) Send(a, b, fresh ? "OnTriggerEnter" : "OnTriggerStay");
                else if (fresh)
                {
                    // Only OnCollisionEnter is sent for solid contacts, unlike Unity, which also
                    // sends OnCollisionStay and OnCollisionExit.
                    if (a) Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    if (b) Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var (a, b) in touching.ToList())
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && all.Contains(a) && all.Contains(b)) Send(a, b, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider a, Collider b, string message)
        {
            if (a && b) Engine.SendToObject(a.gameObject, message, b);
            if (a && b) Engine.SendToObject(b.gameObject, message, a);
        }
    }
}
