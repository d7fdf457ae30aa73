// Stand-in for the engine's 2D physics queries: RaycastHit2D, Collider2D, PolygonCollider2D
// and Physics2D.Raycast against the polygon colliders of active objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public class Collider2D : Behaviour
    {
        // Whether the world point lies inside the collider.
        internal virtual bool OverlapPoint(Vector2 p)
        {
            return false;
        }
    }

    // Points in the object's local space, placed in the world through its transform.
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal override bool OverlapPoint(Vector2 p)
        {
            Vector2[] w = new Vector2[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                w[i] = transform.rotation * Vector3.Scale(transform.lossyScale, points[i]) + transform.position;
            }
            bool inside = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
            {
                if ((w[i].y > p.y) != (w[j].y > p.y) && p.x < (w[j].x - w[i].x) * (p.y - w[i].y) / (w[j].y - w[i].y) + w[i].x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public static class Physics2D
    {
        private const int STEPS = 1000;

        // The first collider met walking from origin along direction (in the x/y plane) up to
        // distance; a ray with no x/y direction hits what lies under its origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in EngineLoop.AllObjects())
            {
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (c.isActiveAndEnabled)
                    {
                        colliders.Add(c);
                    }
                }
            }
            bool moving = direction.x != 0f || direction.y != 0f;
            Vector2 dir = moving ? (Vector2)((Vector3)direction).normalized : Vector2.zero;
            int steps = moving && !float.IsInfinity(distance) ? STEPS : 0;
            for (int i = 0; i <= steps; i++)
            {
                float d = steps == 0 ? 0f : distance * i / steps;
                Vector2 p = origin + dir * d;
                foreach (Collider2D c in colliders)
                {
                    if (c.OverlapPoint(p))
                    {
                        return new RaycastHit2D { collider = c };
                    }
                }
            }
            return new RaycastHit2D();
        }
    }
}
