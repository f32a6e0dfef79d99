// Stand-in for Unity's engine (UnityEngine): 2D boxes and line casts against them.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        // line casts pass through a disabled collider
        public bool enabled = true;

        /// <summary>
        /// Only the centre is set, from the position alone; Unity's bounds also hold the extents.
        /// </summary>
        public Bounds bounds => new Bounds { center = transform.position };
    }

    public struct Bounds
    {
        public Vector3 center;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class LayerMask
    {
        // the only layer the stand-in knows by name is "Default", layer 0
        public static int GetMask(params string[] layerNames) => layerNames.Contains("Default") ? 1 : 0;
    }

    public static class Physics2D
    {
        // of the boxes on the mask's layers, the one that the segment touches first, counted from start
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float first = float.MaxValue;
            foreach (BoxCollider2D box in World.components.OfType<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0)
                    continue;
                float? entry = Entry(box, start, end);
                if (entry < first)
                {
                    first = entry.Value;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // the fraction of the segment at which it enters the box (0 when it starts inside), null when it misses
        static float? Entry(BoxCollider2D box, Vector2 start, Vector2 end)
        {
            Quaternion turnBack = Quaternion.Inverse(box.transform.rotation);
            Vector2 from = turnBack * (start - (Vector2)box.bounds.center);
            Vector2 along = turnBack * (end - start);
            Vector2 half = Vector2.Scale(box.size, box.transform.lossyScale) / 2;
            float enter = 0, leave = 1;

            bool Clip(float from, float along, float half)
            {
                if (along == 0)
                    return Math.Abs(from) <= half;
                float t1 = (-half - from) / along, t2 = (half - from) / along;
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
                return enter <= leave;
            }

            return Clip(from.x, along.x, half.x) && Clip(from.y, along.y, half.y) ? enter : null;
        }
    }
}
