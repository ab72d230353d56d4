// Stand-in for Unity's runtime services: Time, Screen, Debug, Input, PlayerPrefs (in memory), Application,
// GUI.Button and the coroutine yields. Engine sets what a frame reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum KeyCode { Space, LeftArrow, RightArrow, DownArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static List<KeyCode> keys = new List<KeyCode>();
        internal static Touch? touch;
        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
        public static Touch GetTouch(int index) { return touch.Value; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        internal static int? pendingLevel;
        internal static bool quit;
        public static void LoadLevel(int index) { pendingLevel = index; }
        public static void Quit() { quit = true; }
    }

    public static class GUI
    {
        internal static string pressed;
        /// <summary>
        /// The rectangle is ignored: a button counts as clicked only when its text equals the
        /// pressed label, whereas Unity reports a click inside the rectangle.
        /// </summary>
        public static bool Button(Rect position, string text) { return text == pressed; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }
}
