// Stand-in for the Unity engine (not Unity itself): 2D physics as the scripts rest on it. Every
// collider is an axis-aligned box round its object (rotation and scale ignored); bodies fall and
// move by their velocity, with no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
        internal abstract Vector2 HalfSize { get; }
        internal Vector2 Center => (Vector2)transform.position + offset;
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize => size * 0.5f;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        public bool isKinematic;
        public void AddForceAtPosition(Vector2 force, Vector2 position) => velocity += force * (Time.fixedDeltaTime / mass);
    }

    public sealed class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => !(hit.collider is null);
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~4;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Engine.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();

        /// <summary>The nearest collider on a layer in the mask that the segment meets; a box holding the origin is hit at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers)
        {
            var dir = direction * (1 / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y));
            var nearest = default(RaycastHit2D);
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector2 low = c.Center - c.HalfSize, high = c.Center + c.HalfSize;
                float enter = 0, exit = distance;
                if (!Slab(origin.x, dir.x, low.x, high.x, ref enter, ref exit) || !Slab(origin.y, dir.y, low.y, high.y, ref enter, ref exit)) continue;
                if (nearest.collider is null || enter < nearest.distance)
                    nearest = new RaycastHit2D { collider = c, distance = enter };
            }
            return nearest;
        }

        static bool Slab(float origin, float dir, float low, float high, ref float enter, ref float exit)
        {
            if (Math.Abs(dir) < 1e-9) return origin >= low && origin <= high;
            float a = (low - origin) / dir, b = (high - origin) / dir;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }

        /// <summary>One physics step: bodies fall and move, then overlapping pairs get their trigger or collision messages.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var body in Engine.Scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
            {
                body.velocity += gravity * (body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var all = Colliders();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    touching.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!contacts.Contains((a, b)))
                    {
                        if (trigger) Send(a, b, "OnTriggerEnter2D");
                        else
                        {
                            a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                            b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
                        }
                    }
                    else if (trigger) Send(a, b, "OnTriggerStay2D");
                }
            foreach (var (a, b) in contacts.Where(p => !touching.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
                Send(a, b, "OnTriggerExit2D");
            contacts.Clear();
            contacts.UnionWith(touching);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 gap = a.Center - b.Center, reach = a.HalfSize + b.HalfSize;
            return Math.Abs(gap.x) <= reach.x && Math.Abs(gap.y) <= reach.y;
        }

        // A destroyed side hears nothing; the live side still does.
        static void Send(Collider2D a, Collider2D b, string message)
        {
            if (a != null) a.gameObject.SendMessage(message, b);
            if (b != null) b.gameObject.SendMessage(message, a);
        }
    }
}
