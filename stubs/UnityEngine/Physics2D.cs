// Stand-in for UnityEngine's 2D physics colliders and trigger messages (Unity engine, not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        private static long nextId;
        [System.NonSerialized]
        internal readonly long id = ++nextId;

        public Vector2 offset { get; set; }

        public bool isTrigger { get; set; }

        internal Vector2 Center
        {
            get { return transform.TransformPoint(offset); }
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal Vector2 Extents
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector2(System.Math.Abs(size.x * scale.x) / 2f, System.Math.Abs(size.y * scale.y) / 2f);
            }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * System.Math.Max(System.Math.Abs(scale.x), System.Math.Abs(scale.y));
            }
        }
    }

    internal static class TriggerWorld
    {
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void Step()
        {
            var colliders = new List<Collider2D>();
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is Collider2D collider && collider.enabledFlag && !collider.isDestroyed)
                    {
                        colliders.Add(collider);
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Pairs are messaged whether or not either collider has isTrigger set and with
                    // no Rigidbody2D needed, whereas Unity sends trigger messages only when at
                    // least one collider is a trigger and a Rigidbody2D is involved.
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !Overlap(a, b))
                    {
                        continue;
                    }
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                    string message = contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Send(a, b, message);
                    Send(b, a, message);
                }
            }
            foreach ((Collider2D a, Collider2D b) in contacts)
            {
                if (!now.Contains((a, b)))
                {
                    Send(a, b, "OnTriggerExit2D");
                    Send(b, a, "OnTriggerExit2D");
                }
            }
            contacts = now;
        }

        public static void Reset()
        {
            contacts = new HashSet<(Collider2D, Collider2D)>();
        }

        private static void Send(Collider2D self, Collider2D other, string message)
        {
            if (self.isDestroyed || !self.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.isDestroyed)
                {
                    Engine.Call(mb, message, other);
                }
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return (ca.Center - cb.Center).sqrMagnitude < r * r;
            }
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                Vector2 d = ba.Center - bb.Center;
                Vector2 ea = ba.Extents;
                Vector2 eb = bb.Extents;
                // Boxes are tested as axis-aligned and ignore the transform's rotation, whereas
                // Unity's box colliders rotate with their transform.
                return System.Math.Abs(d.x) < ea.x + eb.x && System.Math.Abs(d.y) < ea.y + eb.y;
            }
            BoxCollider2D box = a as BoxCollider2D ?? b as BoxCollider2D;
            CircleCollider2D circle = a as CircleCollider2D ?? b as CircleCollider2D;
            if (box == null || circle == null)
            {
                return false;
            }
            Vector2 center = box.Center;
            Vector2 extents = box.Extents;
            Vector2 point = circle.Center;
            float nearestX = System.Math.Clamp(point.x, center.x - extents.x, center.x + extents.x);
            float nearestY = System.Math.Clamp(point.y, center.y - extents.y, center.y + extents.y);
            float dx = point.x - nearestX;
            float dy = point.y - nearestY;
            float radius = circle.WorldRadius;
            return dx * dx + dy * dy < radius * radius;
        }
    }
}
