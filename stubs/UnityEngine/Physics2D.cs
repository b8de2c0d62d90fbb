// Stand-in for Unity's 2D physics: box and circle colliders sized by the transform's scale, point and
// circle overlap queries, and the layer names the game uses. Triggers are checked by Host each frame.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal Vector2 Center => transform.position;
        internal abstract Vector2 HalfExtents { get; }
        internal abstract bool Contains(Vector2 p, float margin);

        // Boxes are taken as their bounds; a circle against a box uses the nearest point of the box.
        internal bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D circle) return Contains(circle.Center, circle.Radius);
            if (this is CircleCollider2D) return other.Overlaps(this);
            Vector2 d = Center - other.Center, e = HalfExtents + other.HalfExtents;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 HalfExtents => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) / 2;

        internal override bool Contains(Vector2 p, float margin)
        {
            Vector2 d = p - Center, h = HalfExtents;
            float dx = Math.Max(Math.Abs(d.x) - h.x, 0), dy = Math.Max(Math.Abs(d.y) - h.y, 0);
            return dx * dx + dy * dy <= margin * margin;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float Radius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal override Vector2 HalfExtents => new Vector2(Radius, Radius);
        internal override bool Contains(Vector2 p, float margin) => Vector2.Distance(p, Center) <= Radius + margin;
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "FlyBefore", "FlyAfter", "Monster", "Wall" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static Collider2D[] Live(int layerMask) => Host.objects.ToArray().Where(o => o.Live && (layerMask & (1 << o.layer)) != 0)
            .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        /// <summary>The collider under the point; where several are, the one made last.</summary>
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) =>
            Live(layerMask).LastOrDefault(c => c.Contains(point, 0));

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Live(layerMask).Where(c => c.Contains(point, radius)).ToArray();
    }
}
