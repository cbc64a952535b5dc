// Stand-in for Unity's runtime services (Time, Input, Screen, Application, PlayerPrefs, Debug,
// Resources), its GUI calls and its plain components (Renderer, AudioSource, GUITexture...).
// Nothing is drawn or played: that is a renderer's and a sound card's work.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame is a fixed 0.02 s of game time, where Unity's deltaTime follows the real
        /// length of each frame.
        /// </summary>
        internal const float frameLength = 0.02f;
        internal static double elapsed;
        public static float timeScale = 1;
        public static float deltaTime => frameLength * timeScale;
        public static float time => (float)elapsed;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool held, down, pressPending;
        internal static Touch[] touchList = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static int touchCount => touchList.Length;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public class AsyncOperation { }

    public static class Application
    {
        public static bool isEditor => false;
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName => loadedLevel < 0 ? "" : Host.scenes[loadedLevel].name;

        // Takes effect at the start of the next frame.
        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Host.Fail(new InvalidOperationException(
                    $"Level '{name}' couldn't be loaded because it has not been added to the build settings."));
                return;
            }
            LoadLevel(index);
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Host.scenes.Count)
            {
                Host.Fail(new InvalidOperationException($"Level {index} is not in the build settings."));
                return;
            }
            Host.pendingLevel = index;
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            LoadLevel(levelName);
            return new AsyncOperation();
        }

        // No browser here: the address is printed and kept.
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open] " + url);
            Host.OpenedUrls.Add(url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only integers, and only in memory: unlike Unity's PlayerPrefs, nothing is kept after the
        /// process ends.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // The log goes to standard error, as a player's log goes to its log file.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) =>
            Console.Error.WriteLine($"ray {start} {dir}");
    }

    // The game ships no art: every resource is a blank placeholder, outside the scene.
    public static class Resources
    {
        public static Object Load(string path) => new GameObject(path, false);
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// An empty body: Unity's version rotates GUI.matrix around the pivot, while this one
        /// leaves it unchanged.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public Material material { get => mat ??= new Material(); set => mat = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }
}
