// Stand-in for Unity's 2D physics (UnityEngine): box colliders centred on their object's position,
// trigger messages between them and ray casts against them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
    }

    /// <summary>3D collider; nothing in this 2D game makes one.</summary>
    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2 &&
            Math.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;

        /// <summary>How far along the ray the box starts, or null when the ray misses it within distance.</summary>
        internal float? Hit(Vector2 origin, Vector2 direction, float distance)
        {
            float near = 0, far = distance;
            bool Slab(float start, float step, float centre, float half)
            {
                if (Math.Abs(step) < 1e-6f)
                    return Math.Abs(start - centre) <= half;
                float a = (centre - half - start) / step, b = (centre + half - start) / step;
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
                return near <= far;
            }
            return Slab(origin.x, direction.x, transform.position.x, size.x / 2) &&
                Slab(origin.y, direction.y, transform.position.y, size.y / 2) ? near : null;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> ActiveBoxes() =>
            PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();

        /// <summary>The nearest active box collider that the ray reaches within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            var unit = new Vector2(direction.x / length, direction.y / length);
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var box in ActiveBoxes())
            {
                if (box.Hit(origin, unit, distance) is float at && at < nearest)
                {
                    nearest = at;
                    hit.collider = box;
                }
            }
            return hit;
        }

        /// <summary>
        /// Between active boxes of which at least one is a trigger: OnTriggerEnter2D the first frame two
        /// overlap, OnTriggerStay2D on later frames, OnTriggerExit2D when they part, to both objects.
        /// </summary>
        internal static void TriggerPass()
        {
            var boxes = ActiveBoxes();
            var now = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now)
                Send(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Except(now).ToList())
                Send(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (PlayerLoop.Ready(behaviour))
                        PlayerLoop.Send(behaviour, message, other);
        }
    }
}
