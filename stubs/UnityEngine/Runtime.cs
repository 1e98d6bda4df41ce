// A stand-in for the Unity engine: time, input, logging, the device and media components.
// Sounds, triggers, vibrations and quitting are recorded through Host.Record.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Time, input, logging, quitting, vibration, audio, animator triggers and vector math; input
    /// is read from Host, and effects are recorded through Host.Record rather than produced.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only None and Escape exist here; Unity's KeyCode has many more keys.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(Host.keysDown, key) >= 0; }
        public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Record("error: " + message); }
        public static void LogException(Exception exception) { Host.Record("exception: " + exception); }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.QuitRequested = true;
            Host.Record("quit");
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.Record("vibrate"); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int timesPlayed;

        public void Play()
        {
            timesPlayed++;
            Host.Record("sound: " + name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Host.Record("trigger: " + this.name + " " + name);
        }
    }

    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        // No scene holds a camera tagged MainCamera; the canvas is drawn in screen space.
        public static Camera main { get { return null; } }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public static class RectTransformUtility
    {
        /// <summary>True when the screen point lies in the rectangle of the given size centred on the transform's position.</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            // Unlike Unity, the camera is ignored and the rectangle is always centred on the
            // position.
            if (rect == null) return false;
            float halfWidth = rect.sizeDelta.x / 2, halfHeight = rect.sizeDelta.y / 2;
            return Math.Abs(screenPoint.x - rect.position.x) <= halfWidth && Math.Abs(screenPoint.y - rect.position.y) <= halfHeight;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
    }
}
