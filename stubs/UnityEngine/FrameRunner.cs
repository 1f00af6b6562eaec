// Part of a stand-in for the Unity engine (a host, not rebuilt).
// FrameRunner is the stand-in's own host API, not a Unity class: the host (example/ and the tests)
// uses it to run frames, press keys, queue clicks and typed text, and read the controls drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One control drawn in an OnGUI pass.</summary>
    public sealed class DrawnControl
    {
        public string Kind { get; }
        public int Number { get; }
        public string Text { get; }
        /// <summary>GUI.color when it was drawn, by name ("green"), or "" for white.</summary>
        public string Tint { get; }
        public DrawnControl(string kind, int number, string text, string tint = "") { Kind = kind; Number = number; Text = text; Tint = tint; }
        public override string ToString() => Kind + "\t" + Number + "\t" + (Text ?? "").Replace("\r", "\\r").Replace("\n", "\\n") + (Tint.Length > 0 ? "\t(" + Tint + ")" : "");
    }

    public static class FrameRunner
    {
        sealed class Click { public string Text; public int N; public bool Used; }

        internal static readonly List<Object> Live = new List<Object>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(KeyCode key, bool down)> keyEvents = new List<(KeyCode, bool)>();
        static List<Click> queuedClicks = new List<Click>(), clicks = new List<Click>();
        static Dictionary<int, string> queuedTexts = new Dictionary<int, string>(), texts = new Dictionary<int, string>();
        static readonly Dictionary<string, int> drawnCounts = new Dictionary<string, int>();
        static int fieldCount;
        static List<DrawnControl> drawing = new List<DrawnControl>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The controls recorded in the last frame's OnGUI passes.</summary>
        public static IReadOnlyList<DrawnControl> LastFrame { get; private set; } = new List<DrawnControl>();

        /// <summary>Set by Application.Quit: the host should end its frame loop.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Real milliseconds a frame lasts at least, as a player runs at a frame rate; 0 runs frames at once.</summary>
        public static int FrameMilliseconds;

        static readonly System.Diagnostics.Stopwatch frameClock = new System.Diagnostics.Stopwatch();

        /// <summary>Frames run since the start or the last Reset.</summary>
        public static int Frame { get; private set; }

        /// <summary>Forgets every object, behaviour, queued input and the last frame; time, screen, keys and GUI back to the start.</summary>
        public static void Reset()
        {
            foreach (var o in Live) o.destroyed = true;
            Live.Clear(); behaviours.Clear(); started.Clear(); coroutines.Clear(); keyEvents.Clear();
            queuedClicks.Clear(); clicks.Clear(); queuedTexts.Clear(); texts.Clear(); drawnCounts.Clear(); fieldCount = 0;
            drawing = new List<DrawnControl>();
            LastFrame = drawing;
            QuitRequested = false;
            Frame = 0;
            Time.now = 0; Time.frameCount = 0; Time.timeScale = 1; Time.clock.Restart();
            Screen.width = 1920; Screen.height = 1080;
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
            GUI.color = Color.white; GUI.backgroundColor = Color.white; GUI.enabled = true; GUI.skin = new GUISkin();
            GUILayout.ResetDepth();
            GUIUtility.systemCopyBuffer = "";
            Caching.bundles.Clear();
        }

        /// <summary>Runs one frame: time, input, Start, Update, coroutines, OnGUI, LateUpdate.</summary>
        public static void RunFrame()
        {
            if (FrameMilliseconds > 0 && frameClock.IsRunning && frameClock.ElapsedMilliseconds < FrameMilliseconds)
                System.Threading.Thread.Sleep(FrameMilliseconds - (int)frameClock.ElapsedMilliseconds);
            frameClock.Restart();
            Frame++;
            Time.frameCount++;
            Time.now += Time.Step;

            Input.down.Clear(); Input.up.Clear();
            foreach (var (key, down) in keyEvents)
            {
                if (down && Input.held.Add(key)) Input.down.Add(key);
                if (!down && Input.held.Remove(key)) Input.up.Add(key);
            }
            keyEvents.Clear();
            (clicks, queuedClicks) = (queuedClicks, clicks);
            queuedClicks.Clear();
            (texts, queuedTexts) = (queuedTexts, texts);
            queuedTexts.Clear();
            drawnCounts.Clear(); fieldCount = 0;
            drawing = new List<DrawnControl>();
            GUILayout.ResetDepth();

            var list = behaviours.ToArray(); // behaviours added during this frame join from the next one
            foreach (var b in list)
                if (Runs(b) && started.Add(b)) Call(b, "Start");
            foreach (var b in list)
                if (Runs(b)) Call(b, "Update");

            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.startFrame == Frame || !c.Ready) continue;
                if (c.owner.destroyed || c.owner.gameObject == null || !c.owner.gameObject.activeSelf) { c.done = true; continue; }
                StepCoroutine(c);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (var b in list)
                if (Runs(b)) { Call(b, "OnGUI"); GUILayout.ResetDepth(); }
            foreach (var b in list)
                if (Runs(b)) Call(b, "LateUpdate");

            LastFrame = drawing;
            foreach (var c in clicks.Where(c => !c.Used))
                Debug.Log("click: no button or toggle \"" + c.Text + "\"" + (c.N > 1 ? " " + c.N : ""));
            foreach (var number in texts.Keys.OrderBy(k => k))
                Debug.Log("type: no text field " + number);
            clicks.Clear();
            texts.Clear();
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) RunFrame();
        }

        /// <summary>The key goes down at the next frame.</summary>
        public static void KeyDown(KeyCode k) => keyEvents.Add((k, true));

        /// <summary>The key goes up at the next frame.</summary>
        public static void KeyUp(KeyCode k) => keyEvents.Add((k, false));

        /// <summary>Runs the frame the key goes down, frames while it is held until <paramref name="seconds"/> of game time have passed, then the frame it is released.</summary>
        public static void PressKey(KeyCode k, float seconds = 0)
        {
            KeyDown(k);
            RunFrame();
            double pressed = Time.now;
            while (Time.now - pressed < seconds - 1e-6) RunFrame();
            KeyUp(k);
            RunFrame();
        }

        /// <summary>The next frame clicks the n-th button or toggle drawn with exactly this text (a text ending in '*': that begins so).</summary>
        public static void QueueClick(string text, int n = 1) => queuedClicks.Add(new Click { Text = text, N = n });

        /// <summary>The next frame's text field or text area number <paramref name="fieldNumber"/> (from 1) returns this text.</summary>
        public static void QueueType(int fieldNumber, string text) => queuedTexts[fieldNumber] = text;

        /// <summary>The last frame's controls, one line each: kind, number and text separated by tabs.</summary>
        public static string FormatLastFrame() => string.Join("\n", LastFrame.Select(c => c.ToString()));

        // ---- used by the rest of the stand-in ----

        internal static void Register(Object o) => Live.Add(o);

        internal static void Unregister(Object o)
        {
            Live.Remove(o);
            if (o is MonoBehaviour mb) { behaviours.Remove(mb); started.Remove(mb); StopCoroutines(mb); }
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            Call(mb, "Awake");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine(owner, routine) { startFrame = Frame };
            coroutines.Add(c);
            StepCoroutine(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines)
                if (c.owner == owner) c.done = true;
        }

        internal static bool TakeClick(string text)
        {
            drawnCounts.TryGetValue(text ?? "", out int n);
            drawnCounts[text ?? ""] = ++n;
            if (!GUI.enabled) return false; // a disabled control is drawn but takes no click
            var click = clicks.FirstOrDefault(c => !c.Used && c.N == n && (c.Text == text || c.Text.EndsWith("*") && (text ?? "").StartsWith(c.Text.TrimEnd('*'))));
            if (click == null) return false;
            click.Used = true;
            return true;
        }

        internal static int NextField() => ++fieldCount;

        internal static string TakeText(int number)
        {
            if (!GUI.enabled || !texts.TryGetValue(number, out var text)) return null;
            texts.Remove(number);
            return text;
        }

        internal static void Record(string kind, int number, string text) => drawing.Add(new DrawnControl(kind, number, text, TintName(GUI.color)));

        static string TintName(Color c)
        {
            foreach (var (name, known) in new[] { ("", Color.white), ("green", Color.green), ("red", Color.red), ("yellow", Color.yellow), ("magenta", Color.magenta) })
                if (c.r == known.r && c.g == known.g && c.b == known.b) return name;
            return c.r + "," + c.g + "," + c.b;
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject != null && b.gameObject.activeSelf;

        static void StepCoroutine(Coroutine c)
        {
            try { c.Step(); }
            catch (Exception e) { c.done = true; LogError(e); }
        }

        static void Call(MonoBehaviour b, string name)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { LogError(e.InnerException ?? e); }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        static void LogError(Exception e)
        {
            var frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(frame) ? "" : " " + frame));
        }
    }
}
