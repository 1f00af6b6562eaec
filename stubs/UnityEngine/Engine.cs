// Part of a stand-in for the Unity engine (a host, not rebuilt): time, screen, input, logging,
// application, resources, profiler, caching and coroutine yield types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 0.02f;
        internal static double now; // kept in double so that many steps do not drift
        internal static Stopwatch clock = Stopwatch.StartNew();

        public static float time => (float)now;
        public static float fixedTime => (float)now;
        /// <summary>
        /// deltaTime, fixedDeltaTime and unscaledDeltaTime are always the fixed 0.02 step, and
        /// timeScale scales nothing here, while in Unity deltaTime is the measured frame time
        /// multiplied by timeScale.
        /// </summary>
        public static float deltaTime => Step;
        public static float fixedDeltaTime => Step;
        public static float unscaledDeltaTime => Step;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is a fixed 1920 by 1080 that code may set, while Unity's width and
        /// height are read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Menu = 319,
    }

    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            Console.Out.WriteLine(prefix + (message ?? "Null"));
            Console.Out.Flush();
        }

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        /// <summary>
        /// Only the exception's type name and message are printed, without the stack trace that
        /// Unity logs.
        /// </summary>
        public static void LogException(Exception exception) => Write("Error: ", exception.GetType().Name + ": " + exception.Message);
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        static string Folder(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static void Quit() => FrameRunner.QuitRequested = true;
        public static bool isPlaying => true;
        public static string dataPath => Folder("Data");
        public static string persistentDataPath => Folder("PersistentData");
        public static string streamingAssetsPath => Folder("StreamingAssets");
        public static string temporaryCachePath => Folder("Temp");
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }

    public static class Resources
    {
        /// <summary>
        /// Searches only FrameRunner.Live, while Unity's FindObjectsOfTypeAll also finds loaded
        /// assets and inactive objects.
        /// </summary>
        public static Object[] FindObjectsOfTypeAll(Type type) => FrameRunner.Live.Where(type.IsInstanceOfType).ToArray();
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FrameRunner.Live.OfType<T>().ToArray();
    }

    public static class Profiler
    {
        public static int GetRuntimeMemorySize(Object o)
        {
            // Sizes are rough estimates, so a 256 by 256 texture counts 256 * 256 * 4 = 262,144
            // bytes, while Unity reports the memory actually used.
            long size = o switch
            {
                null => 0,
                Texture t => (long)t.width * t.height * 4,
                Mesh m => (long)m.vertexCount * 32,
                AudioClip a => (long)a.samples * a.channels * 2,
                _ => 256,
            };
            return (int)Math.Min(size, int.MaxValue);
        }

        public static uint GetMonoUsedSize() => (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue);

        public static uint GetMonoHeapSize() =>
            Math.Max(GetMonoUsedSize(), (uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue));
    }

    public static class Caching
    {
        internal static readonly HashSet<string> bundles = new HashSet<string>();

        public static void MarkCached(string bundleName) => bundles.Add(bundleName);
        public static int cachedCount => bundles.Count;

        public static bool CleanCache()
        {
            int n = bundles.Count;
            bundles.Clear();
            Debug.Log("Caching: cleaned " + n + " cached bundles");
            return true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running routine: a stack of enumerators (nested ones on top), stepped by the frame runner.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int startFrame;
        internal double resumeAt;
        internal Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready => !done && Time.now + 1e-6 >= resumeAt && (waitFor == null || waitFor.done);

        /// <summary>Runs the routine up to its next yield; false when it has ended.</summary>
        internal bool Step()
        {
            waitFor = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case WaitForSeconds w: resumeAt = Time.now + w.seconds; break;
                    case Coroutine c: waitFor = c; break;
                }
                return true;
            }
            done = true;
            return false;
        }
    }
}
