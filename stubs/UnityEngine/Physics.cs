// Stand-in for the Unity engine (UnityEngine): colliders as spheres and boxes, character controller, rigidbody, raycasts and contact messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual Shape GetShape()
        {
            return Shape.Box(transform, Vector3.zero, Vector3.one);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal override Shape GetShape()
        {
            return Shape.Box(transform, center, size);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;

        internal override Shape GetShape()
        {
            return Shape.Sphere(transform, center, radius);
        }
    }

    /// <summary>Treated as an upright box of 2 radius × height × 2 radius.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;

        internal override Shape GetShape()
        {
            return Shape.Box(transform, center, new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius));
        }
    }

    /// <summary>
    /// An upright box of 2 radius × height × 2 radius. Move stands it on the highest non-trigger
    /// collider below its feet, or, with none, on the height its feet had at its first move.
    /// </summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;
        public float stepOffset = 0.3f;
        private bool hasBase;
        private float baseY;
        private float fallSpeed;

        public bool isGrounded { get; private set; }

        internal override Shape GetShape()
        {
            return Shape.Box(transform, center, new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius));
        }

        /// <summary>
        /// Unlike Unity, whose Move slides the controller along the colliders it meets and can
        /// report Sides or Above, this stub moves straight through everything and returns only None
        /// or Below; any upward motion skips the ground check entirely.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Shape before = GetShape();
            float feet = before.C.y - before.H.y;
            if (!hasBase)
            {
                hasBase = true;
                baseY = feet;
            }
            transform.position += motion;
            isGrounded = false;
            if (motion.y > 0f)
            {
                return CollisionFlags.None;
            }
            Shape after = GetShape();
            float ground = baseY;
            RaycastHit hit;
            Vector3 from = new Vector3(after.C.x, feet + stepOffset, after.C.z);
            if (PhysicsWorld.Cast(from, Vector3.down, float.PositiveInfinity, Physics.AllLayers, this, out hit))
            {
                ground = hit.point.y;
            }
            float newFeet = after.C.y - after.H.y;
            if (newFeet > ground + 0.001f)
            {
                return CollisionFlags.None;
            }
            transform.position += new Vector3(0f, ground - newFeet, 0f);
            isGrounded = true;
            return CollisionFlags.Below;
        }

        /// <summary>Moves at speed (per second, y ignored) this frame, falling under gravity.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            float dt = Time.deltaTime;
            fallSpeed = isGrounded ? 0f : fallSpeed;
            fallSpeed += Physics.gravity.y * dt;
            Move(new Vector3(speed.x * dt, fallSpeed * dt, speed.z * dt));
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        internal Vector3 force;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: force += f; break;
                case ForceMode.Acceleration: force += f * mass; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                default: velocity += f; break;
            }
        }

        /// <summary>Pushes away from the explosion, full force at its centre, none at its radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 pos = transform.position;
            float dist = (pos - explosionPosition).magnitude;
            if (explosionRadius > 0f && dist > explosionRadius)
            {
                return;
            }
            Vector3 dir = (pos - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            float power = explosionRadius > 0f ? explosionForce * (1f - dist / explosionRadius) : explosionForce;
            AddForce(dir * power, mode);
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
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    /// <summary>
    /// Unity's Collision also carries contacts, relative velocity, rigidbody and transform; this
    /// stub offers only the other collider and its game object.
    /// </summary>
    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; private set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return PhysicsWorld.Cast(origin, direction, maxDistance, layerMask, null, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return PhysicsWorld.Cast(ray.origin, ray.direction, maxDistance, layerMask, null, out hitInfo);
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            Shape s = new Shape { C = position, R = radius };
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && Shape.Overlap(s, c.GetShape()))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    /// <summary>A collider in world space: a sphere (C, R) or a box (C, half extents H, rotation Q).</summary>
    internal struct Shape
    {
        public bool IsBox;
        public Vector3 C;
        public float R;
        public Vector3 H;
        public Quaternion Q;

        public static Shape Sphere(Transform t, Vector3 center, float radius)
        {
            Vector3 s = t.lossyScale;
            float k = Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            return new Shape { C = t.TransformPoint(center), R = radius * k };
        }

        public static Shape Box(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            Vector3 h = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
            return new Shape { IsBox = true, C = t.TransformPoint(center), H = h, Q = t.rotation };
        }

        // Closest point of this box to p, in the box's own frame.
        private Vector3 Clamp(Vector3 local)
        {
            return new Vector3(Mathf.Clamp(local.x, -H.x, H.x), Mathf.Clamp(local.y, -H.y, H.y), Mathf.Clamp(local.z, -H.z, H.z));
        }

        public static bool Overlap(Shape a, Shape b)
        {
            if (!a.IsBox && !b.IsBox)
            {
                return (a.C - b.C).magnitude < a.R + b.R;
            }
            if (!a.IsBox || !b.IsBox)
            {
                Shape box = a.IsBox ? a : b, ball = a.IsBox ? b : a;
                Vector3 local = Quaternion.Inverse(box.Q) * (ball.C - box.C);
                return (local - box.Clamp(local)).magnitude < ball.R;
            }
            // Separating axis test: three face axes of each box and their nine cross products.
            Vector3[] ax = { a.Q * Vector3.right, a.Q * Vector3.up, a.Q * Vector3.forward, b.Q * Vector3.right, b.Q * Vector3.up, b.Q * Vector3.forward };
            List<Vector3> axes = new List<Vector3>(ax);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 3; j < 6; j++)
                {
                    Vector3 c = Vector3.Cross(ax[i], ax[j]);
                    if (c.magnitude > 1e-5f)
                    {
                        axes.Add(c.normalized);
                    }
                }
            }
            Vector3 d = b.C - a.C;
            foreach (Vector3 l in axes)
            {
                float ra = 0f, rb = 0f;
                for (int i = 0; i < 3; i++)
                {
                    ra += Mathf.Abs(Vector3.Dot(ax[i], l)) * a.H[i];
                    rb += Mathf.Abs(Vector3.Dot(ax[i + 3], l)) * b.H[i];
                }
                if (Mathf.Abs(Vector3.Dot(d, l)) >= ra + rb)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Distance along the unit direction d to where a ray from o enters; false when it misses or starts inside.</summary>
        public bool RayHit(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.zero;
            if (!IsBox)
            {
                Vector3 m = o - C;
                float b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - R * R;
                if (c < 0f || b > 0f || b * b - c < 0f)
                {
                    return false;
                }
                t = -b - Mathf.Sqrt(b * b - c);
                normal = (o + d * t - C).normalized;
                return true;
            }
            Quaternion inv = Quaternion.Inverse(Q);
            Vector3 lo = inv * (o - C), ld = inv * d;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ld[i]) < 1e-8f)
                {
                    if (Mathf.Abs(lo[i]) > H[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-H[i] - lo[i]) / ld[i], t2 = (H[i] - lo[i]) / ld[i];
                if (t1 > t2)
                {
                    float x = t1;
                    t1 = t2;
                    t2 = x;
                }
                if (t1 > tmin)
                {
                    tmin = t1;
                    axis = i;
                }
                tmax = Mathf.Min(tmax, t2);
            }
            if (axis < 0 || tmin > tmax || tmin < 0f)
            {
                return false;
            }
            Vector3 n = Vector3.zero;
            n[axis] = ld[axis] > 0f ? -1f : 1f;
            t = tmin;
            normal = Q * n;
            return true;
        }
    }

    internal static class PhysicsWorld
    {
        private static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        /// <summary>Nearest hit along the ray; ignore (if given) skips that collider's own hierarchy and triggers.</summary>
        internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, Collider ignore, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                if (ignore != null && (c.isTrigger || Within(c.transform, ignore.transform)))
                {
                    continue;
                }
                float t;
                Vector3 n;
                if (c.GetShape().RayHit(origin, d, out t, out n) && t <= best)
                {
                    best = t;
                    hit = new RaycastHit { collider = c, point = origin + d * t, normal = n };
                }
            }
            return hit.collider != null;
        }

        private static bool Within(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }

        // The rigidbody or character controller that moves this collider: on its object or an ancestor.
        private static Component Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Component b = t.GetComponent<Rigidbody>();
                if (b == null)
                {
                    b = t.GetComponent<CharacterController>();
                }
                if (b != null)
                {
                    return b;
                }
            }
            return null;
        }

        /// <summary>Sends OnTriggerEnter / OnCollisionEnter to both objects of each pair that starts to overlap.</summary>
        internal static void Contacts()
        {
            List<Collider> cs = new List<Collider>();
            List<Shape> shapes = new List<Shape>();
            List<Component> bodies = new List<Component>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled)
                {
                    cs.Add(c);
                    shapes.Add(c.GetShape());
                    bodies.Add(Body(c));
                }
            }
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            List<(Collider, Collider)> started = new List<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
            {
                for (int j = i + 1; j < cs.Count; j++)
                {
                    // In Unity a pair where neither collider has a non-kinematic rigidbody gets no
                    // OnCollisionEnter, and Stay and Exit messages are also sent; this stub counts
                    // kinematic rigidbodies and character controllers as bodies and sends only the
                    // Enter messages.
                    if ((bodies[i] == null && bodies[j] == null) || ReferenceEquals(bodies[i], bodies[j]) || cs[i].gameObject == cs[j].gameObject || !Shape.Overlap(shapes[i], shapes[j]))
                    {
                        continue;
                    }
                    int a = cs[i].GetInstanceID(), b = cs[j].GetInstanceID();
                    (int, int) key = a < b ? (a, b) : (b, a);
                    now.Add(key);
                    if (!touching.Contains(key))
                    {
                        started.Add((cs[i], cs[j]));
                    }
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in started)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Send(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision(b));
                Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision(a));
            }
        }

        private static void Send(Collider c, string message, object arg)
        {
            if (c)
            {
                c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>Moves non-kinematic rigidbodies by gravity, forces and velocity over dt (no collision response).</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
            {
                if (!r.isKinematic)
                {
                    if (r.useGravity)
                    {
                        r.velocity += Physics.gravity * dt;
                    }
                    r.velocity += r.force * (dt / r.mass);
                    r.transform.position += r.velocity * dt;
                }
                r.force = Vector3.zero;
            }
        }
    }
}
