// Stand-in for the Unity engine (not Unity itself): 2D physics types, enough to compile; nothing is hit yet.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider2D : Collider2D { }

    public sealed class CircleCollider2D : Collider2D { }

    public sealed class Rigidbody2D : Component
    {
        public void AddForceAtPosition(Vector2 force, Vector2 position) { }
    }

    public sealed class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => !(hit.collider is null);
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = ~4) => default;
        internal static void Step() { }
    }
}
