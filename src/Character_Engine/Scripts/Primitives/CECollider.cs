/*
 * Models an oriented box from a BoxCollider2D as four world-space corners, with edge normals,
 * point containment and projection onto an axis. CEProjection reduces the corners to a min–max
 * interval along an axis, which CECollision uses for separating-axis tests. SweepTest steps
 * BoxCast along a direction; BoxCast linecasts the box edges at a candidate position and, on a
 * hit, resolves overlap against the hit box through a CEVirtualCollider placed at that position.
 */
using UnityEngine;

namespace CharacterEngine.Primitives
{
    public class CEProjection
    {
        public Vector2 axis;

        public float min, max;
        
        public CEProjection() {}

        public CEProjection(CECollider coll, Vector2 axis)
        {
            Project(coll, axis);
        }

        public void Project(CECollider coll, Vector2 axis)
        {
            // Exactly four corners are read, and GetPoint gives world positions, so the interval
            // is measured from the world origin.
            for(int i = 0; i < 4; i++)
            {
                Vector2 proj = Vector3.Project(coll.GetPoint(i), axis);
                // Signed scalar projection: with axis (1,0) and corners at x 4, 2, 2, 4 the values
                // are 4, 2, 2, 4, giving min 2 and max 4.
                float val = proj.magnitude * Mathf.Sign(Vector2.Dot(proj, axis));
                if(i == 0)
                {
                    max = min = val;
                    continue;
                }
                
                if (val > max)
                    max = val;
                else if (val < min)
                    min = val;
                
            }
        }

    }

    public class CECollider
    {
        
        private BoxCollider2D collider;
        public readonly Vector2[] localPoints;

        public CECollider(BoxCollider2D coll)
        {
            collider = coll;
            // Corner layout: 0 is (+x,+y), 1 is (−x,−y), 2 is (−x,+y), 3 is (+x,−y), as half-sizes
            // before scale and rotation.
            localPoints = new Vector2[4]
            {
                coll.size / 2,
                -coll.size / 2,
                new Vector2(-coll.size.x / 2, coll.size.y / 2),
                new Vector2(coll.size.x / 2, -coll.size.y / 2)
            };
        }


        /// <summary>
        /// Each row joins two corner indices; with the layout above the rows are the top, right,
        /// left and bottom edges.
        /// </summary>
        public static int[,] edges = new int[,]
            {   {0, 2}, {0, 3}, 
                {1, 2}, {1, 3},  };
        
        // the first neighbour is always the neighbour we can go to without passing through this point's edge
        public static int[,] pointsNeighbours = new int[,]
        {
            // 0      1       2       3
            { 2, 3 }, {3, 2}, {0, 1}, {1, 0},
        };

        public BoxCollider2D Coll
        {
            get => collider;
        }

        /// <summary>
        /// Every point, normal and cast method reads this, so overriding it evaluates the same box
        /// at another place.
        /// </summary>
        public virtual Vector2 position
        {
            get => collider.bounds.center;
        }


        /// <summary>
        /// Corners 0 and 3 form the right edge, so this includes lossyScale.
        /// </summary>
        public float Height
        {
            get => (GetPoint(0) - GetPoint(3)).magnitude;
        }

        /// <summary>
        /// Corners 0 and 2 form the top edge.
        /// </summary>
        public float Width
        {
            get => (GetPoint(0) - GetPoint(2)).magnitude;
        }

        /// <summary>
        /// Corners 0 and 1 after rotation, so on a rotated box they are not the component-wise
        /// extremes.
        /// </summary>
        public Vector2 Max
        {
            get => GetPoint(0);
        }

        public Vector2 Min
        {
            get => GetPoint(1);
        }

        /// <summary>
        /// Same corners without rotation, giving the box's extent in its own unrotated frame around
        /// position.
        /// </summary>
        public Vector2 AABBMax
        {
            get { return GetAABBPoint(0); }
        }

        public Vector2 AABBMin
        {
            get { return GetAABBPoint(1); }
        }

        /// <summary>
        /// Half-size scaled by lossyScale, rotated, then offset: size (2,1), unit scale, no
        /// rotation, position (5,5) gives corner 0 at (6,5.5).
        /// </summary>
        public Vector2 GetPoint(int index)
        {
            return position + (Vector2)(collider.transform.rotation * Vector2.Scale(localPoints[index], collider.transform.lossyScale));
        }

        /// <summary>
        /// The parameter replaces the position property, letting callers place the box anywhere
        /// without moving it.
        /// </summary>
        public Vector2 GetPoint(int index, Vector2 position)
        {
            return position + (Vector2)(collider.transform.rotation * Vector2.Scale(localPoints[index], collider.transform.lossyScale));
        }

        public Vector2 GetAABBPoint(int index)
        {
            return position + Vector2.Scale(localPoints[index], collider.transform.lossyScale);
        }

        public Vector2 GetAABBPoint(int index, Vector2 position)
        {
            return position + Vector2.Scale(localPoints[index], collider.transform.lossyScale);
        }

        /// <summary>
        /// Perpendicular of the edge row's vector, normalized; on an unrotated box rows 1 and 2
        /// give right and left, rows 0 and 3 give down and up.
        /// </summary>
        public Vector2 GetNormal(int index)
        {
            return Vector3.Cross(GetPoint(edges[index, 0]) - GetPoint(edges[index, 1]), Vector3.forward).normalized;
        }

        public Vector2 GetNormal(int index, Vector2 position)
        {
            return Vector3.Cross(GetPoint(edges[index, 0], position) - GetPoint(edges[index, 1], position), Vector3.forward).normalized;
        }


        public bool ContainsPoint(Vector2 p)
        {
            // Undoes the box rotation about its centre so the test can use the unrotated bounds;
            // the comparisons are strict, so points on an edge count as outside.
            p = position + (Vector2)(Quaternion.Inverse(collider.transform.rotation) * (p - position));

            bool contX = p.x > AABBMin.x && p.x < AABBMax.x;
            bool contY = p.y > AABBMin.y && p.y < AABBMax.y;

            return contX && contY;
        }

        public void Project(Vector2 normal, Vector2 p)
        {

        }



        /// <summary>
        /// Tests sweepResolution + 1 offsets from zero to distance inclusive and returns the first
        /// hit; with resolution 3 and distance 0.6 the offsets are 0, 0.2, 0.4, 0.6. A zero dir
        /// normalizes to zero, so every test runs at the current position.
        /// </summary>
        public CECollision SweepTest(Vector2 dir, float distance)
        {
            CECollision result = new CECollision();
            for(int i = 0; i <= CEPrimitives.sweepResolution; i++)
            {
                Vector2 translation = dir.normalized * (distance * ((float)i / CEPrimitives.sweepResolution));
                result = BoxCast(position + translation);
                if (result.impulse.magnitude != 0)
                    break;
            }
            return result;
        }


        public CECollision BoxCast(Vector2 position)
        {
            // Only colliders on the Default layer are found.
            int layerMask = LayerMask.GetMask("Default");

            CECollision result = new CECollision();
            RaycastHit2D hit = new RaycastHit2D();
            // Disabled during the casts so the linecasts do not hit this box itself, then turned
            // back on.
            collider.enabled = false;
            for(int i = 0; i < edges.GetLength(0); i++)
            {
                // Each edge is tested from both ends; the first edge with a hit ends the loop.
                hit = Physics2D.Linecast(GetPoint(edges[i, 0], position), GetPoint(edges[i, 1], position), layerMask);
                if(!hit)
                    hit = Physics2D.Linecast(GetPoint(edges[i, 1], position), GetPoint(edges[i, 0], position), layerMask);
                if(hit)
                    break;
            }
            collider.enabled = true;

            if(hit)
            {
                // The hit collider must be a BoxCollider2D, or the cast throws.
                CECollider hitCollider = new CECollider((BoxCollider2D)hit.collider);
                // Placed at the candidate position so the overlap is measured where the box would
                // be, not where it is.
                CECollider ourCollider = new CEVirtualCollider(position, collider);

                result = CECollision.ResolveCollision(ourCollider, hitCollider);

            }
            

            return result;
        }
    }

    /// <summary>
    /// Shares size, rotation and scale with the wrapped collider, but its position is fixed at
    /// construction.
    /// </summary>
    public class CEVirtualCollider : CECollider
    {
        protected Vector2 virtualPosition;

        public CEVirtualCollider(Vector2 pos, BoxCollider2D coll) : base(coll) 
        { 
            virtualPosition = pos;
        }

        public override Vector2 position
        {
            get { return virtualPosition; }
        }
    }
}
