/*
 * Resolves overlap between two oriented boxes with a separating-axis test, returning the smallest
 * push on the first box that separates them, plus helpers for nearest points on edges and lines.
 */
using UnityEngine;

namespace CharacterEngine.Primitives
{
    /// <summary>
    /// A default value, with every field zero, means no collision; callers test impulse or normal
    /// against zero.
    /// </summary>
    public struct CECollision
    {

        // the resultant impulse to be applied to our position
        public Vector2 impulse;
        
        // the point where we collided
        public Vector2 point;

        // the normal of where we collided
        public Vector2 normal;


        public static CECollision ResolveCollision(CECollider a, CECollider b)
        {
            CECollision result;

            // the resultant impulse to be applied to our position
            Vector2 impulse = Vector2.zero;
            float minOverlap = 0;


            // Candidate axes are the four edge normals of a, then the four of b.
            Vector2[] pairNormals = new Vector2[8];
            for(int i = 0; i < 8; i++)
                pairNormals[i] = i < 4 ? a.GetNormal(i % 4) : b.GetNormal(i % 4);

            // loop for each normal pair, in other words, each edge we have 
            for(int i = 0; i < pairNormals.Length; i++)
            {
                CEProjection p1 = new CEProjection(a, pairNormals[i]);
                CEProjection p2 = new CEProjection(b, pairNormals[i]);

                // Overlap of the two intervals: p1 [0,2] and p2 [1,5] give min(2−1, 5−0) = 1.
                float overlap = Mathf.Min(p1.max - p2.min, p2.max - p1.min);
                // A gap on any axis proves the boxes apart; touching, with overlap zero, also
                // counts as no collision.
                if (overlap <= 0)
                    return new CECollision();
                if (i == 0 || overlap < minOverlap)
                {
                    minOverlap = overlap;
                    // When p1.max − p2.min is the smaller side, a lies low on this axis and is
                    // pushed negative; in the example the impulse is −1 times the axis.
                    impulse = pairNormals[i] * (p1.max - p2.min < p2.max - p1.min ? -minOverlap : minOverlap);
                }

            }


            result.impulse = impulse;
            result.normal = result.impulse.normalized;
            // The contact point is always left at zero.
            result.point = Vector2.zero;

            return result;
        }


        /// <summary>
        /// Returns the nearest point among the four edge lines of coll, keeping the shortest offset
        /// from point.
        /// </summary>
        public static Vector2 ClosestPointInBounds(CECollider coll, Vector2 point)
        {
            Vector2 closestPoint = Vector2.zero;
            for(int i = 0; i < 4; i++)
            {
                Vector2 res = ClosestVectorToSegment(point, coll.GetPoint(CECollider.edges[i,0]), coll.GetPoint(CECollider.edges[i,1]));
                res -= point;
                if(closestPoint == Vector2.zero) { closestPoint = res; }
                else if(res.sqrMagnitude < closestPoint.sqrMagnitude) { closestPoint = res; }
            }
           
            return point + closestPoint;
        }


        public static Vector2 ClosestVectorToSegment(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 tangent = Vector3.Cross((a - b).normalized, Vector3.forward);
            
            Vector2 aP = a - p;

            // Moves p by the part of a − p that is perpendicular to the edge, landing on the
            // infinite line through a and b, not clamped to the segment.
            return p + (Vector2)Vector3.Project(aP, tangent);
        }

        public static Vector2 ClosestVectorToPlane(Vector2 p, Vector2 normal, Vector2 position)
        {
            Vector2 dif = position - p;

            // Same idea for a line through position with the given normal.
            return p + (Vector2)Vector3.Project(dif, normal);
        }

    }
}
