// Stand-in for Unity's engine services: Time, Input, Screen, Camera, Application, Debug, Resources
// and scene loading. The host sets input and runs frames through UnityEngine.Host.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }

        internal static void Tick()
        {
            deltaTime = Host.Step * timeScale;
            time += deltaTime;
            unscaledTime += Host.Step;
        }

        internal static void Reset()
        {
            timeScale = 1; deltaTime = 0; time = 0; unscaledTime = 0;
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static bool held, down, up;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => held ? 1 : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void EndFrame() { down = false; up = false; keys.Clear(); }
        internal static void Reset() { EndFrame(); held = false; mousePosition = Vector3.zero; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    /// <summary>An orthographic camera of size 5 over the 1080x1920 screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
        }

        internal static Vector3 WorldToScreen(Vector2 w) =>
            main != null ? main.WorldToScreenPoint(w) : new Camera().WorldToScreenPoint(w);
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
        SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string bundleIdentifier => "com.example.shuriken";

        /// <summary>The machine's language, from its UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (c.Name == "zh-TW" || c.Name == "zh-HK" || c.Name.StartsWith("zh-Hant")) return SystemLanguage.ChineseTraditional;
                if (c.TwoLetterISOLanguageName == "zh") return SystemLanguage.ChineseSimplified;
                foreach (CultureInfo n in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
                    if (n.TwoLetterISOLanguageName == c.TwoLetterISOLanguageName && Enum.TryParse(n.EnglishName, out SystemLanguage l))
                        return l;
                return SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        public static void Quit() => Host.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.Resource(path);
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        /// <summary>Loads in the background; the scene comes at the end of the first frame that allows activation.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var ao = new AsyncOperation();
            Action hook = null;
            hook = () =>
            {
                if (!ao.allowSceneActivation) return;
                Host.frameHooks.Remove(hook);
                ao.isDone = true;
                Host.pendingScene = sceneName;
            };
            Host.frameHooks.Add(hook);
            return ao;
        }
    }
}
