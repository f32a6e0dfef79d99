/*
 * Calls CECollision and CECollider directly on boxes in an emptied world, checking the push-out
 * impulse, point containment in a turned box, and the closest points on a plane and a box edge.
 */
using System;
using UnityEngine;
using CharacterEngine.Primitives;
using Xunit;

public class CollisionTests
{
    public CollisionTests()
    {
        World.Clear();
    }

    [Fact]
    public void ResolveCollisionPushesAlongTheSmallestOverlap()
    {
        CECollider a = new CECollider(Scene.Box(new Vector3(0, 0, 0), new Vector2(1, 1)));
        // Against a, b overlaps by 0.2 on x and 0.9 on y, so the smaller x overlap wins. "apart"
        // is 1.5 above a, so it does not overlap at all.
        CECollider b = new CECollider(Scene.Box(new Vector3(0.8f, 0.1f, 0), new Vector2(1, 1)));
        CECollider apart = new CECollider(Scene.Box(new Vector3(0.8f, 1.5f, 0), new Vector2(1, 1)));

        CECollision collision = CECollision.ResolveCollision(a, b);

        // away from b
        Assert.Equal(-0.2f, collision.impulse.x, 0.0001f);
        Assert.Equal(0, collision.impulse.y, 0.0001f);
        Assert.Equal(Vector2.zero, CECollision.ResolveCollision(a, apart).impulse);
    }

    [Fact]
    public void ContainsPointTurnsThePointWithTheBox()
    {
        BoxCollider2D turned = Scene.Box(new Vector3(0, 0, 0), new Vector2(2, 2));
        // 45 degrees around z
        turned.transform.rotation = new Quaternion(0, 0, MathF.Sin(MathF.PI / 8), MathF.Cos(MathF.PI / 8));
        CECollider box = new CECollider(turned);

        Assert.True(box.ContainsPoint(new Vector2(1.2f, 0)));
        Assert.False(box.ContainsPoint(new Vector2(0.9f, 0.9f)));
    }

    [Fact]
    public void ClosestPointsLieOnThePlaneAndOnTheBoxEdge()
    {
        CECollider box = new CECollider(Scene.Box(new Vector3(0, 0, 0), new Vector2(2, 2)));

        // Projecting (3, 5) onto the plane through the origin with normal (0, 1) gives (3, 0).
        Vector2 onPlane = CECollision.ClosestVectorToPlane(new Vector2(3, 5), new Vector2(0, 1), new Vector2(0, 0));
        // (0.2, 0.7) lies inside the box. Its nearest edge is the top at y 1 (0.3 away, against
        // 0.8 to the right edge), so the point lands on (0.2, 1).
        Vector2 onEdge = CECollision.ClosestPointInBounds(box, new Vector2(0.2f, 0.7f));

        // Comparing the two-decimal text rounds away float noise.
        Assert.Equal("(3.00, 0.00, 0.00)", ((Vector3)onPlane).ToString());
        Assert.Equal("(0.20, 1.00, 0.00)", ((Vector3)onEdge).ToString());
    }
}
