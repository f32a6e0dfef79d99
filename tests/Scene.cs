using UnityEngine;

// builds the objects of a test's scene and runs its frames
static class Scene
{
    public static BoxCollider2D Box(Vector3 position, Vector2 size)
    {
        // Every box is on layer 0, so a "Default" mask sees it.
        BoxCollider2D box = new GameObject("box").AddComponent<BoxCollider2D>();
        box.transform.position = position;
        box.size = size;
        return box;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            World.Frame();
    }
}
