// A plain stand-in for Unity's 2D physics, not Unity's: boxes and circles centred on their
// objects, trigger messages when a pair starts or stops overlapping, and area queries. Nothing
// moves or collides.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Collider2D : Component {
        public bool isTrigger;
        internal virtual Vector2 Half { get { return new Vector2(0, 0); } }
        internal virtual float Radius { get { return 0; } }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half { get { return new Vector2(size.x / 2, size.y / 2); } }
    }

    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public static class LayerMask {
        /// <summary>
        /// The layers' names by number, filled in by the host as a project's settings would.
        /// </summary>
        public static readonly string[] names = new string[32];

        public static int GetMask(params string[] layerNames) {
            int mask = 0;
            foreach (string n in layerNames) {
                int layer = System.Array.IndexOf(names, n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public static class Physics2D {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Active() {
            return GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<Collider2D>()).ToArray();
        }

        /// <summary>
        /// A box with rounded corners (half size, corner radius) against a collider: a box is one
        /// with no radius, a circle one with no size.
        /// </summary>
        static bool Overlap(Vector2 centre, Vector2 half, float radius, Collider2D other) {
            Vector2 at = other.transform.position;
            float dx = System.Math.Max(System.Math.Abs(at.x - centre.x) - half.x - other.Half.x, 0);
            float dy = System.Math.Max(System.Math.Abs(at.y - centre.y) - half.y - other.Half.y, 0);
            float r = radius + other.Radius;
            return dx * dx + dy * dy <= r * r;
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask) {
            Vector2 centre = new Vector2((pointA.x + pointB.x) / 2, (pointA.y + pointB.y) / 2);
            Vector2 half = new Vector2(System.Math.Abs(pointB.x - pointA.x) / 2, System.Math.Abs(pointB.y - pointA.y) / 2);
            return Active().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 &&
                Overlap(centre, half, 0, c)).ToArray();
        }

        /// <summary>
        /// The physics step of a frame: exits of the pairs that parted, then enters of the new ones.
        /// </summary>
        internal static void Step() {
            Collider2D[] active = Active();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < active.Length; i++) {
                for (int j = i + 1; j < active.Length; j++) {
                    Collider2D a = active[i], b = active[j];
                    if ((a.isTrigger || b.isTrigger) && Overlap(a.transform.position, a.Half, a.Radius, b)) {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray()) Send("OnTriggerExit2D", pair);
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray()) Send("OnTriggerEnter2D", pair);
            touching = now;
        }

        static void Send(string message, (Collider2D a, Collider2D b) pair) {
            pair.a.gameObject.SendToAll(message, pair.b);
            pair.b.gameObject.SendToAll(message, pair.a);
        }
    }
}
