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

    // the character's own layer: its BoxCast looks only at Default
    static Transform Character(Vector3 position)
    {
        GameObject character = new GameObject("character") { layer = 8 };
        character.transform.position = position;
        character.AddComponent<BoxCollider2D>();
        character.AddComponent<CEController>();
        return character.transform;
    }

    [Fact]
    public void CharacterFallsAndRestsOnTheGround()
    {
        Scene.Box(new Vector3(0, 0, 0), new Vector2(200, 1));
        Transform character = Character(new Vector3(0, 3, 0));

        Scene.Frames(100);
        float bottom = character.position.y - 0.5f;
        Assert.InRange(bottom, 0.5f, 0.51f);

        Scene.Frames(20);
        Assert.Equal(bottom, character.position.y - 0.5f, 0.001f);
    }
}
