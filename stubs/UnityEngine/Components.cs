// Stand-in for the Unity engine: physics, sprites, sound, camera, input and the other engine services that
// src/ calls. The renderer, the speaker, the cursor and the input devices are plain stand-ins: nothing is drawn
// or heard; sounds and logs are written to standard error, and the host sets the input for each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }
    public enum CursorMode { Auto }
    public enum KeyCode { UpArrow }

    /// <summary>Top-down: no gravity; each physics step moves the body to its last MovePosition, then by velocity * step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        internal Vector2? moveTo;
        public void MovePosition(Vector2 position) => moveTo = position;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force * (1 / mass);
    }

    public class Collider2D : Behaviour { }

    /// <summary>A box of size around its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>The speaker's stand-in: a sound is a line on standard error.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.Error.WriteLine("[sound] " + clip?.name);
    }

    /// <summary>Blank placeholders for the art and sound assets.</summary>
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    /// <summary>An orthographic camera over a fixed screen of Width x Height pixels.</summary>
    public class Camera : Behaviour
    {
        public const float Width = 800, Height = 600;
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>() is Camera c && c.enabled ? c : null;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = 2 * orthographicSize / Height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (p.x - Width / 2) * unitsPerPixel, at.y + (p.y - Height / 2) * unitsPerPixel, at.z + p.z);
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeSinceLevelLoad;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random(1);
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    /// <summary>Unity's console: one line on standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>What the host sets for a frame; buttons pressed and keys released count in that frame only.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
    }

    public static class Cursor
    {
        public static Texture2D texture;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Application
    {
        /// <summary>Set by Quit, for the host to stop.</summary>
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }
}
