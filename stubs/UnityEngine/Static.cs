// Plain stand-in for Unity's static services (Input, Application, PlayerPrefs, Resources, Physics, Screen,
// Mathf, Time): what the host sets for the frame, kept in memory for the run. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition = new Vector3(-1, -1, 0);
        /// <summary>Set by the host for the current frame.</summary>
        public static bool mouseDown, mouseUp;
        public static KeyCode? keyDown, keyUp;

        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static bool GetMouseButtonUp(int button) => mouseUp;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>The host's player settings.</summary>
        public static string identifier = "", companyName = "";

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        /// <summary>Ends the host's run.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Environment.Exit(0);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        /// <summary>Kept in memory for the run: nothing to write.</summary>
        public static void Save() { }
    }

    public static class Resources
    {
        /// <summary>What the host registered, by path.</summary>
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance) =>
            assets.TryGetValue(path, out var o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
    }

    public static class Physics
    {
        /// <summary>A hit is an enabled BoxCollider of an active object whose box, in screen pixels, holds the ray's point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit {
                collider = Player.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<BoxCollider>())
                    .FirstOrDefault(b => b.enabled && Math.Abs(ray.origin.x - b.transform.position.x - b.center.x) <= b.size.x / 2
                        && Math.Abs(ray.origin.y - b.transform.position.y - b.center.y) <= b.size.y / 2)
            };
            return hit.collider != null;
        }
    }

    public static class Screen
    {
        public const int width = 960, height = 540;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Time
    {
        /// <summary>The host runs frames at a fixed 60 a second.</summary>
        public const float deltaTime = 1f / 60;
    }
}
