// Stand-in for the Unity engine: plain physics. Bodies move by their velocity each fixed step (no
// gravity, no bouncing); overlapping box colliders send trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public Vector3 velocity;
        public float maxAngularVelocity = 7, mass = 1;
        internal Vector3 force;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 f) { force += f; }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;

        // The world box, axis aligned.
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale);
            Vector3 h = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2;
            min = c - h;
            max = c + h;
        }
    }

    /// <summary>
    /// Neither Step nor Raycast ever sees this collider, since both gather only enabled BoxCollider
    /// components, whereas in Unity a MeshCollider collides and is hit by raycasts.
    /// </summary>
    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() { return Host.Live().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled).ToList(); }

        static bool Moving(Rigidbody r) { return r && !r.isKinematic; }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody r in Host.Live().Select(g => g.GetComponent<Rigidbody>()).Where(Moving).ToList())
            {
                r.velocity += r.force / r.mass * dt;
                r.force = Vector3.zero;
                r.position += r.velocity * dt;
            }
            List<BoxCollider> boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (a.gameObject == b.gameObject || !(trigger ? ra || rb : Moving(ra) || Moving(rb)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (trigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            // Only trigger pairs get an exit message here; Unity also sends OnCollisionExit and
            // the Stay messages each step while touching, and this stub sends none of them.
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && boxes.Contains(a) && boxes.Contains(b))
                {
                    a.gameObject.SendMessage("OnTriggerExit", b);
                    b.gameObject.SendMessage("OnTriggerExit", a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>The nearest box collider along the ray.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (BoxCollider box in Boxes())
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                // Starting near at 0 makes a ray whose origin is inside a box hit that box at the
                // origin, unlike Unity, whose raycasts do not detect a collider the origin is
                // inside.
                float near = 0, far = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    if (v[k] == 0)
                    {
                        if (o[k] < lo[k] || o[k] > hi[k]) near = far + 1;
                        continue;
                    }
                    float t1 = (lo[k] - o[k]) / v[k], t2 = (hi[k] - o[k]) / v[k];
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                if (near <= far && near < best) best = near;
            }
            if (best == float.MaxValue) return false;
            hit.point = origin + d * best;
            return true;
        }
    }
}
