using System;
using UnityEngine;
using CharacterEngine.Controller;
using Xunit;

// the stand-in's world is static: one test at a time, each from an empty world
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CharacterTests
{
    public CharacterTests()
    {
        World.Clear();
    }

    static Transform Character(Vector3 position)
    {
        GameObject character = new GameObject("character");
        character.transform.position = position;
        character.AddComponent<BoxCollider2D>();
        character.AddComponent<CEController>();
        character.AddComponent<Player>();
        return character.transform;
    }

    // from above the ground, and from sunk into it
    [Theory]
    [InlineData(3)]
    [InlineData(0.8f)]
    public void CharacterFallsAndRestsOnTheGround(float y)
    {
        Scene.Box(new Vector3(0, 0, 0), new Vector2(200, 1));
        Transform character = Character(new Vector3(0, y, 0));

        Scene.Frames(100);
        // The collider keeps its default 1×1 size, so the bottom sits at y − 0.5. The ground is
        // centred at 0 and 1 high, so its top is 0.5, and the range allows a rest up to 0.01 above
        // it.
        float bottom = character.position.y - 0.5f;
        Assert.InRange(bottom, 0.5f, 0.51f);

        Scene.Frames(20);
        // Once the character rests, 20 more frames must not move it by more than 0.001.
        Assert.Equal(bottom, character.position.y - 0.5f, 0.001f);
    }

    [Theory]
    [InlineData(-1, -1)]
    [InlineData(1, 1)]
    [InlineData(0.2f, 0)]
    public void PlayerWalksTheWayOfTheAxisPastItsThreshold(float horizontal, int way)
    {
        Scene.Box(new Vector3(0, 0, 0), new Vector2(200, 1));
        Transform character = Character(new Vector3(0, 1, 0));
        Input.SetAxis("Horizontal", horizontal);

        Scene.Frames(20);

        Assert.Equal(way, Math.Sign(character.position.x));
        Assert.InRange(character.position.y - 0.5f, 0.5f, 0.51f);

        // let go, it speeds up no more
        Input.SetAxis("Horizontal", 0);
        float x = character.position.x;
        Scene.Frames(1);
        float step = character.position.x - x;
        Scene.Frames(9);
        // Ten frames must cover ten times the first frame's step. This holds for any constant
        // speed, including zero.
        Assert.Equal(step * 10, character.position.x - x, 0.001f);
    }

    [Fact]
    public void CharacterStopsAgainstAWallOnTheGround()
    {
        Scene.Box(new Vector3(0, 0, 0), new Vector2(40, 1));
        Scene.Box(new Vector3(5, 1.5f, 0), new Vector2(1, 2));
        Transform character = Character(new Vector3(0, 1, 0));
        Input.SetAxis("Horizontal", 1);

        Scene.Frames(60);

        // The wall is centred at x 5 and 1 wide, so its left face is at 4.5. The character's right
        // edge must stop within 0.01 short of it.
        Assert.InRange(character.position.x + 0.5f, 4.49f, 4.5f);
        Assert.InRange(character.position.y - 0.5f, 0.5f, 0.51f);
    }
}
