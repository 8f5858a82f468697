// Stand-in for the engine's static services: Time (a fixed frame step), Debug (standard output),
// Random (System.Random), Screen, Application (levels from the player's scene table) and the
// script attributes.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        /// <summary>The upper bound is excluded, as in the engine's int overload.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class Application
    {
        /// <summary>Clears the scene (but what is kept on load) and builds the named one, at the end of the frame.</summary>
        public static void LoadLevel(string name) { Player.LoadLevel(name); }

        public static void Quit() { Debug.Log("Application.Quit"); }

        /// <summary>The device's browser is not here: the page is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type type) { m_Type0 = type; }
    }
}
