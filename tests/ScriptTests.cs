using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    public ScriptTests()
    {
        World.Clear();
    }

    [Fact]
    public void BallRollsAcrossXAndZWithTheAxes()
    {
        GameObject ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<playerController>().speed = 10;

        // With no axis set, GetAxis gives 0, so the ball stays at the origin.
        Scene.Frames(10);
        Assert.Equal("(0.00, 0.00, 0.00)", ball.transform.position.ToString());

        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", -1);
        Scene.Frames(10);
        Assert.True(ball.transform.position.x > 0.1f);
        Assert.True(ball.transform.position.z < -0.1f);
        Assert.Equal(0, ball.transform.position.y);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromWhatItFollows()
    {
        GameObject ball = new GameObject("ball");
        GameObject camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<cameraController>().player = ball;
        // The first frame sees the ball at the origin, 0, −5, 10 away from the camera. After the
        // ball moves to (4, 1, 3), the camera is expected at ball + (0, 5, −10) = (4, 6, −7).
        World.Frame();

        ball.transform.position = new Vector3(4, 1, 3);
        World.Frame();

        Assert.Equal("(4.00, 6.00, -7.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void TestDrawsEachProjectionOnTheAxis()
    {
        GameObject test = new GameObject("test");
        Test script = test.AddComponent<Test>();
        script.a = new GameObject("a").transform;
        script.a.position = new Vector3(3, 4, 0);
        script.b = new GameObject("b").transform;
        script.c = Scene.Box(new Vector3(0, 0, 0), new Vector2(1, 1));
        script.c1 = Scene.Box(new Vector3(2, 0, 0), new Vector2(1, 1));
        // On the axis (0.6, 0.8), c2's centre sits at −2 × 0.8 = −1.6 and its half-extent is 1 ×
        // (0.6 + 0.8) = 1.4, which gives −3 to −0.2.
        script.c2 = Scene.Box(new Vector3(0, -2, 0), new Vector2(2, 2));
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.DrawLine writes to the console, so the output of one frame is captured here and
        // the real writer is restored afterwards. Each expected endpoint is a span value times the
        // axis, for example 0.7 × (0.6, 0.8) = (0.42, 0.56).
        Console.SetOut(output);
        World.Frame();
        Console.SetOut(console);

        // the axis is (0.6, 0.8): c spans -0.7 to 0.7 on it, c1 0.5 to 1.9, c2 -3 to -0.2
        Assert.Equal(
            "DrawLine (-0.42, -0.56, 0.00) (0.42, 0.56, 0.00) RGBA(1.000, 0.000, 0.000, 1.000)\n" +
            "DrawLine (0.30, 0.40, 0.00) (1.14, 1.52, 0.00) RGBA(0.000, 0.000, 1.000, 1.000)\n" +
            "DrawLine (-1.80, -2.40, 0.00) (-0.12, -0.16, 0.00) RGBA(1.000, 1.000, 0.000, 1.000)\n",
            output.ToString());
    }
}
