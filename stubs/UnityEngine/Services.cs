// Stand-in for UnityEngine's services: Time, Application, PlayerPrefs (in memory), Input (written
// by the host only), GUI (buttons answer the host's click; nothing is drawn), Screen, Debug and
// Gizmos (which draw nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub; Unity reports the platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(string name) { Host.LoadLevel(name); }
        public static void LoadLevel(int index) { Host.LoadLevel(index); }
        /// <summary>
        /// Only prints the address in this stub; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        /// <summary>
        /// Only prints in this stub; Unity closes the running player.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { string v; return strings.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void SetString(string key, string value) { strings[key] = value; }
        public static void DeleteAll() { ints.Clear(); strings.Clear(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape, Space, UpArrow, DownArrow, X, R }

    /// <summary>Only the host writes these: touches, tilt, keys held or pressed this frame, the mouse.</summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; set; }

        /// <summary>Key names, lower case ("escape", "space", "x").</summary>
        public static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
        public static readonly HashSet<int> mouseButtons = new HashSet<int>();

        public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
        public static bool GetKey(string name) { return keys.Contains(name.ToLowerInvariant()); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
        public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
        public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable in this stub and 1280 by 800 by default; Unity's Screen.width and height are
        /// read-only and give the real window size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 800;
        public static int sleepTimeout { get; set; }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        internal static Vector2? click;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static int depth { get; set; }

        /// <summary>True when this frame's click lands in the rect as the matrix maps it.</summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            if (click == null) return false;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height));
            return new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(click.Value);
        }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the console instead of Unity's log, and adds no stack trace.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
