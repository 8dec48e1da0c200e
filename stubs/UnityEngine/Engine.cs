// Plain stand-in for the Unity engine: time, input, application, saved prefs, the phone, immediate GUI and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public enum KeyCode { None = 0, Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public static class Time
    {
        internal static float unscaledDeltaTime;

        /// <summary>The frame's delta time multiplied by timeScale.</summary>
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseHeld, mouseUp;

        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        /// <summary>Host: the key goes down in the next frame.</summary>
        public static void SetKeyDown(KeyCode key) { keysDown.Add(key); }

        /// <summary>Host: the left button is pressed at the position in the next frame and held after it.</summary>
        public static void SetMouseButtonDown(Vector3 position)
        {
            mousePosition = position;
            mouseDown = mouseHeld = true;
        }

        /// <summary>Host: the left button is released at the position in the next frame.</summary>
        public static void SetMouseButtonUp(Vector3 position)
        {
            mousePosition = position;
            mouseHeld = false;
            mouseUp = true;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown = mouseUp = false;
        }
    }

    public static class Application
    {
        internal static string levelToLoad;

        /// <summary>Set at the end of the frame that asked for a level; the host may set it as the level it plays.</summary>
        public static string loadedLevelName;

        /// <summary>Host: whether Quit was called.</summary>
        public static bool quitCalled;

        public static void LoadLevel(string name) { levelToLoad = name; }
        public static void Quit() { quitCalled = true; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Handheld
    {
        /// <summary>Host: how many times Vibrate was called.</summary>
        public static int vibrateCount;

        public static void Vibrate() { vibrateCount++; }
    }

    public static class GUI
    {
        /// <summary>True in a frame whose left button was released inside the rect.</summary>
        public static bool Button(Rect position, string text)
        {
            return Input.mouseUp && position.Contains(Input.mousePosition);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
