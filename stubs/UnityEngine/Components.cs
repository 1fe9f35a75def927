// Plain stand-in for the Unity engine, not Unity itself: the components, assets and services the
// scripts call. Nothing is drawn or heard; what would be is kept where the start can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A named blank placeholder for a piece of art.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>A unit box scaled by the transform, around its position.</summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5, aspect = 1, nearClipPlane = 0.3f, farClipPlane = 1000;
    }

    /// <summary>The frames move its transform by its velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int playCount { get; private set; }

        public void Play() => playCount++;
    }

    /// <summary>The legacy animation component: Play records the clip's name.</summary>
    public class Animation : Behaviour
    {
        public List<string> played { get; } = new List<string>();

        public void Play() => played.Add("");
        public void Play(string animation) => played.Add(animation);
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Set up by the scene: the trigger that starts a clip, and the clip's animation events,
        /// method names sent to the scripts on this object in order.
        /// </summary>
        public Dictionary<string, string[]> clips = new Dictionary<string, string[]>();
        public List<string> triggers { get; } = new List<string>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (!clips.TryGetValue(name, out var events)) return;
            foreach (var method in events) gameObject.SendMessage(method);
        }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public static class Debug
    {
        /// <summary>Unity's log is not the screen: it goes to standard error.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? (string)v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
