// Stand-in for the Unity engine (UnityEngine, UnityEngine.Profiling): only the members the
// game's scripts call, plus the little the example needs to drive them. Not Unity's code.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Canvas : Behaviour { }

    public class GameObject
    {
        public readonly string name;
        public readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        // a new object belongs to the scene loaded last
        public GameObject(string name)
        {
            this.name = name;
            SceneManager.loaded.LastOrDefault().objects?.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;
    }

    // Unity's console is standard output here
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        static readonly DateTime start = System.Diagnostics.Process.GetCurrentProcess().StartTime;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)(DateTime.Now - start).TotalSeconds;

        // a new frame: game time moves on by step seconds
        public static void Step(float step)
        {
            frameCount++;
            deltaTime = step;
            time += step;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Applied at once here; Unity applies it when the frame ends.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum KeyCode { Return = 13, Home = 278 }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> downFrame = new();

        // a key pressed now goes down in the next frame, and only in that one
        public static void Press(KeyCode key) => downFrame[key] = Time.frameCount + 1;

        public static bool GetKeyDown(KeyCode key) => downFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;
    }

    public static class Application
    {
        // the player ends the run when this is raised
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting; a Unity player also closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.Profiling
{
    // this process's memory, from the .NET runtime
    public static class Profiler
    {
        public static long GetMonoHeapSizeLong() => Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GC.GetTotalMemory(false));

        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);

        /// <summary>
        /// Working set here, not Unity's allocated-memory count.
        /// </summary>
        public static long GetTotalAllocatedMemoryLong() => Environment.WorkingSet;
    }
}
