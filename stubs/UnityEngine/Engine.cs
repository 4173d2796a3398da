// Stand-in for the Unity engine, not the engine itself: time, logging, settings, files, scenes and
// the components that stand for devices (camera, sound, physics), with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    }

    public enum SystemLanguage { Arabic, Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian,
        Japanese, Korean, Polish, Portuguese, Russian, Spanish, Thai, Turkish, Ukrainian, Unknown }

    public enum ThreadPriority { Low, BelowNormal, Normal, High }

    public static class Application
    {
        // The project's Assets folder; here, one in the working folder.
        public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;

        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                return Enum.TryParse(new CultureInfo(language).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static float dpi = 96;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.* beside the build output.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class AudioClip : Object { }

    // Sound is a device: the source keeps its settings, and Play makes no sound.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public void Play() { }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Font : Object { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        // Clears the scene's objects; the scene's own objects are the host's to build.
        public static void LoadScene(string sceneName)
        {
            foreach (var g in GameObject.scene.ToArray()) Object.Destroy(g);
            Host.invokes.Clear();
            loadedScene = sceneName;
        }
    }
}
