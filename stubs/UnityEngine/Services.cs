// A plain stand-in for the Unity engine: time, screen, input, application, prefs, GUI, sound and
// animation state, colliders and raycasts. Nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, timeScale = 1;
        internal static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800 unless the host changes them, unlike Unity, where width and height
        /// report the device's screen.
        /// </summary>
        public static int width = 1280, height = 800, sleepTimeout = -2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape = 27 }

    public class Gyroscope
    {
        // The phone's head tracking is on when the game starts.
        public bool enabled = true;
    }

    public static class Input
    {
        public static Gyroscope gyro = new Gyroscope();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.level = name; Host.events.Add("LoadLevel " + name); }
        public static void Quit() { Host.events.Add("Quit"); }
        public static void OpenURL(string url) { Host.events.Add("OpenURL " + url); }

        // Follows the current UI culture.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (c.TwoLetterISOLanguageName == "zh")
                    return Regex.IsMatch(c.Name, "Hans|CN|SG") ? SystemLanguage.ChineseSimplified
                        : Regex.IsMatch(c.Name, "Hant|TW|HK|MO") ? SystemLanguage.ChineseTraditional : SystemLanguage.Chinese;
                SystemLanguage language;
                return Enum.TryParse((c.IsNeutralCulture ? c : c.Parent).EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        /// <summary>
        /// Nothing is written anywhere, unlike Unity, which saves the prefs to storage; the values
        /// last only for the run.
        /// </summary>
        public static void Save() { }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        internal static Vector3? tap;

        // True for the host's tap inside the rect, taken through the matrix; the tap is then used.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (tap == null) return false;
            Vector3 p = matrix.InversePoint(tap.Value);
            if (p.x < position.x || p.y < position.y || p.x >= position.x + position.width || p.y >= position.y + position.height) return false;
            tap = null;
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class GUIStyle { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, even with no clip, unlike Unity, where it
        /// turns false once a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { values[name] = value; }
        public int GetInteger(string name) { return values.TryGetValue(name, out int v) ? v : 0; }
    }

    // A box of the given size, centred on its transform and not turned with it.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position;
            return Math.Abs(d.x) * 2 <= size.x + o.size.x && Math.Abs(d.y) * 2 <= size.y + o.size.y && Math.Abs(d.z) * 2 <= size.z + o.size.z;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest box of an active object in range; a ray from inside a box does not hit it.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            direction = direction * (1 / direction.magnitude);
            foreach (GameObject g in Host.objects)
            {
                Collider c = g.GetComponent<Collider>();
                if (c == null || !g.activeInHierarchy) continue;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int k = 0; k < 3; k++)
                {
                    float lo = c.transform.position[k] - c.size[k] / 2 - origin[k], hi = lo + c.size[k];
                    if (direction[k] == 0)
                    {
                        if (lo > 0 || hi < 0) far = float.NegativeInfinity;
                        continue;
                    }
                    near = Math.Max(near, Math.Min(lo / direction[k], hi / direction[k]));
                    far = Math.Min(far, Math.Max(lo / direction[k], hi / direction[k]));
                }
                if (near >= 0 && near <= far && near <= maxDistance)
                {
                    maxDistance = near;
                    hitInfo = new RaycastHit { transform = g.transform, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
