// Stand-in for Unity's physics (box colliders, Rigidbody, ray casts, trigger and collision
// messages) and Camera.ScreenPointToRay; only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Extents => Vector3.zero;
    }

    // A box of the given size around the object's position, not turned with it.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents => size / 2;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only Physics.Step reads this, adding it to the position each step. Unlike Unity, no
        /// gravity, drag or contact ever changes the velocity.
        /// </summary>
        public Vector3 velocity;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    // Orthographic at one world unit a screen pixel.
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
            Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Host.Live<Collider>())
            {
                // A ray that starts inside a box enters it at distance 0 and hits it, because near
                // starts at 0. Unity's Raycast skips colliders that contain the origin.
                float t = Entry(c, origin, d);
                if (t <= best && t < float.PositiveInfinity)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t };
                }
            }
            return hitInfo.collider != null;
        }

        // The distance along the ray at which it enters the box, or infinity when it misses.
        static float Entry(Collider c, Vector3 o, Vector3 d)
        {
            Vector3 min = c.transform.position - c.Extents, max = c.transform.position + c.Extents;
            float near = 0, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Mathf.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, e = a.Extents + b.Extents;
            return Mathf.Abs(d.x) < e.x && Mathf.Abs(d.y) < e.y && Mathf.Abs(d.z) < e.z;
        }

        internal static void Reset() => touching.Clear();

        // Moves every rigidbody by its velocity, then tells both sides of each overlap.
        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Host.Live<Rigidbody>())
            {
                rb.transform.position += rb.velocity * dt;
            }
            List<Collider> all = Host.Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((!a.rigidbody && !b.rigidbody) || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first) Send(a, b, "OnTriggerEnter", x => x);
                        Send(a, b, "OnTriggerStay", x => x);
                    }
                    else if (first)
                    {
                        Send(a, b, "OnCollisionEnter", x => new Collision { collider = x });
                    }
                }
            }
            touching = now;
        }

        static void Send(Collider a, Collider b, string message, System.Func<Collider, object> argument)
        {
            Host.Send(a.gameObject, message, argument(b));
            Host.Send(b.gameObject, message, argument(a));
        }
    }
}
