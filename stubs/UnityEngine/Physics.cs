// Stand-in for Unity's physics, kept plain: axis-aligned boxes, rays, spheres and contact events; nothing moves by force.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        int mask;

        public static implicit operator int(LayerMask layerMask) { return layerMask.mask; }
        public static implicit operator LayerMask(int value) { return new LayerMask { mask = value }; }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract void Box(out Vector3 min, out Vector3 max);
    }

    /// <summary>Its world box: the world point of center, size times the scale; rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 middle = transform.TransformPoint(center);
            Vector3 scale = transform.lossyScale;
            Vector3 half = new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) / 2;
            min = middle - half;
            max = middle + half;
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public bool useGravity = true;
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            gameObject = other.gameObject;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            touching.Clear();
        }

        static List<Collider> Active(int layerMask)
        {
            // Colliders have no enabled flag here, so a collider counts whenever its object is
            // active and on a masked layer; Unity also leaves out disabled Collider components.
            return Engine.components.OfType<Collider>()
                .Where(c => !c.gameObject.destroyed && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                .ToList();
        }

        /// <summary>The nearest box that the ray enters within maxDistance; boxes holding the origin are passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Active(layerMask))
            {
                c.Box(out Vector3 min, out Vector3 max);
                float near = 0;
                float far = maxDistance;
                bool inside = true;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Axis(ray.origin, axis);
                    float d = Axis(ray.direction, axis);
                    float lo = Axis(min, axis);
                    float hi = Axis(max, axis);
                    inside &= o > lo && o < hi;
                    if (Math.Abs(d) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / d;
                    float t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && !inside && (!found || near < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = c };
                }
            }
            return found;
        }

        /// <summary>The colliders whose boxes the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Active(layerMask).Where(c =>
            {
                c.Box(out Vector3 min, out Vector3 max);
                Vector3 closest = new Vector3(Clamp(position.x, min.x, max.x), Clamp(position.y, min.y, max.y), Clamp(position.z, min.z, max.z));
                return (closest - position).magnitude <= radius;
            }).ToArray();
        }

        /// <summary>Each fixed step: the pairs, one with a Rigidbody, whose boxes begin to overlap get their enter events.</summary>
        internal static void Contacts()
        {
            List<Collider> all = Active(-1);
            var now = new HashSet<(Collider, Collider)>();
            var boxes = new Dictionary<Collider, (Vector3 min, Vector3 max)>();
            foreach (Collider c in all)
            {
                c.Box(out Vector3 min, out Vector3 max);
                boxes[c] = (min, max);
            }
            for (int i = 0; i < all.Count; i++)
            {
                Collider a = all[i];
                // Only a Rigidbody on the collider's own object counts here, where Unity also uses
                // one on a parent object.
                if (a.GetComponent<Rigidbody>() == null)
                {
                    continue;
                }
                for (int j = 0; j < all.Count; j++)
                {
                    Collider b = all[j];
                    if (a.gameObject == b.gameObject || (j < i && b.GetComponent<Rigidbody>() != null))
                    {
                        continue;
                    }
                    if (!Overlap(boxes[a], boxes[b]))
                    {
                        continue;
                    }
                    var pair = i < j ? (a, b) : (b, a);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        // Only enter events are sent; pairs that stay or part get nothing, where
                        // Unity also sends the Stay and Exit messages.
                        Enter(a, b);
                    }
                }
            }
            touching = now;
        }

        static void Enter(Collider a, Collider b)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Send(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision(b));
            Send(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision(a));
        }

        static void Send(GameObject go, string method, object argument)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour s && s.awoken && !go.destroyed)
                {
                    Engine.Call(s, method, argument);
                }
            }
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }

        static float Axis(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }

        static float Clamp(float v, float lo, float hi)
        {
            return Math.Max(lo, Math.Min(hi, v));
        }
    }
}
