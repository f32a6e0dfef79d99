using System;
using System.Globalization;
using UnityEngine;
using CharacterEngine.Controller;

// Plays the host's part, as Unity would with a scene: builds the scene in code, sets the axes and runs the frames.
// Arguments: the "Horizontal" axis, the "Vertical" axis and the number of frames (0, 0 and 60 when left out).
public class Program
{
    static BoxCollider2D Box(string name, Vector3 position, Vector2 size, int layer)
    {
        BoxCollider2D box = new GameObject(name) { layer = layer }.AddComponent<BoxCollider2D>();
        box.transform.position = position;
        box.size = size;
        return box;
    }

    static float Argument(string[] args, int index, float value)
    {
        // With the invariant culture, "0.5" parses the same on every machine. A missing argument
        // gives the default, while text that is not a number throws.
        return args.Length > index ? float.Parse(args[index], CultureInfo.InvariantCulture) : value;
    }

    public static void Main(string[] args)
    {
        Box("ground", new Vector3(0, 0, 0), new Vector2(20, 1), 0);
        Box("wall", new Vector3(6, 1.5f, 0), new Vector2(1, 2), 0);

        GameObject character = new GameObject("character");
        character.transform.position = new Vector3(0, 3, 0);
        character.AddComponent<BoxCollider2D>();
        character.AddComponent<CEController>();
        character.AddComponent<Player>();

        GameObject ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<playerController>().speed = 10;

        GameObject camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<cameraController>().player = ball;

        Test test = new GameObject("test").AddComponent<Test>();
        test.a = new GameObject("a").transform;
        test.a.position = new Vector3(1, 1, 0);
        test.b = new GameObject("b").transform;
        test.c = Box("c", new Vector3(-3, -4, 0), new Vector2(1, 1), 9);
        test.c1 = Box("c1", new Vector3(0, -4, 0), new Vector2(2, 1), 9);
        test.c2 = Box("c2", new Vector3(3, -4, 0), new Vector2(1, 2), 9);

        Input.SetAxis("Horizontal", Argument(args, 0, 0));
        Input.SetAxis("Vertical", Argument(args, 1, 0));
        // The cast drops any fraction, so "2.9" runs 2 frames, and 0 or a negative count runs
        // none.
        int frames = (int)Argument(args, 2, 60);
        for (int frame = 1; frame <= frames; frame++)
        {
            // Awake already ran inside AddComponent. Start runs on the first frame, ahead of that
            // frame's FixedUpdate, Update and LateUpdate.
            World.Frame();
            Console.WriteLine($"frame {frame}: character {character.transform.position} ball {ball.transform.position} camera {camera.transform.position}");
        }
    }
}
