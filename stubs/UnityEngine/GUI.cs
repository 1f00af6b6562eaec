// Part of a stand-in for the Unity engine (a host, not rebuilt): IMGUI without pixels. Controls answer
// the clicks and texts the host queued and are recorded for the frame (see FrameRunner).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The layout options are ignored here and in every other control of this stub, while Unity's
    /// GUILayout uses them to size the control.
    /// </summary>
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; set; } = new GUISkin();
    }

    public class GUISkin
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

        public GUIStyle GetStyle(string name)
        {
            if (!styles.TryGetValue(name, out var s)) styles[name] = s = new GUIStyle { name = name };
            return s;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public string name;
    }

    public class GUIContent
    {
        public string text;
        public GUIContent() : this("") { }
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly object value;
        internal GUILayoutOption(string kind, object value) { this.kind = kind; this.value = value; }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TextEditor
    {
        public GUIContent content = new GUIContent();
        int selectStart, selectEnd;

        public string text { get => content.text; set => content.text = value; }

        public void SelectAll() { selectStart = 0; selectEnd = (text ?? "").Length; }

        public void Copy()
        {
            var t = text ?? "";
            int from = Math.Min(selectStart, t.Length), to = Math.Min(selectEnd, t.Length);
            if (to > from) GUIUtility.systemCopyBuffer = t.Substring(from, to - from);
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            bool clicked = FrameRunner.TakeClick(text);
            FrameRunner.Record("Button", 0, text);
            return clicked;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            bool clicked = FrameRunner.TakeClick(text);
            FrameRunner.Record("Toggle", 0, (value ? "[x] " : "[ ] ") + text);
            return clicked ? !value : value;
        }

        static string Field(string kind, string text, int maxLength)
        {
            int number = FrameRunner.NextField();
            text = FrameRunner.TakeText(number) ?? text ?? "";
            if (maxLength > 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            FrameRunner.Record(kind, number, text);
            return text;
        }

        public static string TextField(string text, params GUILayoutOption[] options) => Field("TextField", text, 0);
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) => Field("TextField", text, maxLength);
        public static string TextArea(string text, params GUILayoutOption[] options) => Field("TextArea", text, 0);
        public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) => Field("TextArea", text, maxLength);

        public static void Label(string text, params GUILayoutOption[] options) => FrameRunner.Record("Label", 0, text);
        public static void Box(string text, params GUILayoutOption[] options) => FrameRunner.Record("Box", 0, text);
        /// <summary>
        /// Space and FlexibleSpace do nothing in this stub, whereas in Unity they add room to the
        /// layout.
        /// </summary>
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }

        // Groups only nest; an End without its Begin (or the reverse) is harmless.
        static int depth;
        static void Begin() => depth++;
        static void End() => depth = Math.Max(0, depth - 1);

        /// <summary>
        /// The rect and the text are ignored here, whereas Unity places the group in that rect and
        /// shows the text in it.
        /// </summary>
        public static void BeginArea(Rect screenRect) => Begin();
        public static void BeginArea(Rect screenRect, string text) => Begin();
        public static void EndArea() => End();
        public static void BeginHorizontal(params GUILayoutOption[] options) => Begin();
        public static void EndHorizontal() => End();
        public static void BeginVertical(params GUILayoutOption[] options) => Begin();
        public static void EndVertical() => End();
        /// <summary>
        /// This returns the position it was given, unchanged, whereas Unity's returns the position
        /// after the user scrolls.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { Begin(); return scrollPosition; }
        public static void EndScrollView() => End();
        internal static void ResetDepth() => depth = 0;

        public static GUILayoutOption Width(float width) => new GUILayoutOption("Width", width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption("Height", height);
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption("MinWidth", minWidth);
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption("MaxWidth", maxWidth);
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption("MinHeight", minHeight);
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption("MaxHeight", maxHeight);
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption("ExpandWidth", expand);
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption("ExpandHeight", expand);
    }
}
