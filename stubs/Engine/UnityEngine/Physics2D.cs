// Stands in for Unity's 2D physics: box colliders at their objects' world positions, OnTriggerEnter2D on entering, Raycast at a point; Camera.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 p) => false;
        internal virtual bool Overlaps(Collider2D o) => false;
    }

    // size (default: the object's rect size) x lossy scale, centred at the world position + offset.
    public class BoxCollider2D : Collider2D
    {
        internal Vector2 size, offset;

        void Box(out float x0, out float y0, out float x1, out float y1)
        {
            var s = transform.lossyScale;
            var sz = size.x == 0 && size.y == 0 ? ((RectTransform)transform).size : size;
            var p = transform.position;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y, hx = System.Math.Abs(sz.x * s.x) / 2, hy = System.Math.Abs(sz.y * s.y) / 2;
            (x0, y0, x1, y1) = (cx - hx, cy - hy, cx + hx, cy + hy);
        }

        internal override bool Contains(Vector2 p) { Box(out var a, out var b, out var c, out var d); return p.x >= a && p.x <= c && p.y >= b && p.y <= d; }

        internal override bool Overlaps(Collider2D o)
        {
            if (!(o is BoxCollider2D x)) return false;
            Box(out var a0, out var b0, out var c0, out var d0);
            x.Box(out var a1, out var b1, out var c1, out var d1);
            return a0 <= c1 && a1 <= c0 && b0 <= d1 && b1 <= d0;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> Live() => World.comps.OfType<Collider2D>().Where(c => !c.dead && c.on && c.go.activeInHierarchy);

        // The topmost (last created) collider under the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Live().LastOrDefault(c => c.Contains(origin)) };

        // For objects whose scripts define OnTriggerEnter2D: each collider that starts overlapping one of theirs.
        internal static void Triggers()
        {
            var cols = Live().ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var g in cols.Select(c => c.go).Distinct().ToArray())
            {
                // Unlike Unity, which calls OnTriggerEnter2D only when one collider of the pair is
                // a trigger and one side has a Rigidbody2D, this stub calls it for any two
                // overlapping box colliders.
                if (!g.comps.Any(c => c is MonoBehaviour && World.Method(c.GetType(), "OnTriggerEnter2D") != null)) continue;
                foreach (var a in cols.Where(c => c.go == (object)g))
                    foreach (var b in cols)
                        if (b.go != (object)g && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                            foreach (var c in g.comps.ToArray())
                                if (c is MonoBehaviour && !c.dead && g.activeInHierarchy) World.Send(c, "OnTriggerEnter2D", b);
            }
            touching = now;
        }

        internal static void Clear() { touching.Clear(); Camera.cam = null; }
    }

    public class Camera : Behaviour
    {
        internal static Camera cam;
        public static Camera main => cam ??= new Camera();
        /// <summary>
        /// This stub returns the position unchanged, where Unity's ScreenToWorldPoint maps screen
        /// pixels into world space through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
