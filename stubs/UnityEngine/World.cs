// Stand-in for Unity's engine (UnityEngine): the frame loop, input, time and debug drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Not Unity's: the host's handle on the stand-in's one world, in place of Unity's player loop.
    public static class World
    {
        internal static readonly List<Component> components = new List<Component>();

        // one frame: Start for the behaviours that have not had it, FixedUpdate, the Rigidbody step, Update, LateUpdate
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            behaviours.ForEach(b => Send(b, "FixedUpdate"));
            foreach (Rigidbody body in components.OfType<Rigidbody>())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            behaviours.ForEach(b => Send(b, "Update"));
            behaviours.ForEach(b => Send(b, "LateUpdate"));
        }

        // empties the world and sets every axis back to 0
        public static void Clear()
        {
            components.Clear();
            Input.axes.Clear();
        }

        // calls the behaviour's method of that name, private or not, where it has one
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, null);
        }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// The set value comes back at once; Unity's keyboard axes ramp towards it.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        // Not Unity's: the host sets an axis, as a player's keys would
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    // one fixed step of 0.02 s, and one FixedUpdate a frame
    public static class Time
    {
        public static float deltaTime => fixedDeltaTime;

        public static float fixedDeltaTime => 0.02f;
    }

    // no renderer: each line that it is asked to draw is written as a line of text
    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir) => Console.WriteLine($"DrawRay {start} {dir}");

        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine($"DrawLine {start} {end} {color}");
    }
}
