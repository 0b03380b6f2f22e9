// Stand-in for Unity's engine: Application, SceneManager, Screen and PlayerPrefs. Not Unity: no scene
// files (a load only clears the scene), no display (the modes are a plain list), no browser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.hasQuit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static Resolution[] resolutions = { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    // Kept in a plain file beside the program, a line a key: its type (f or s), the key and the value, tab-separated.
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(p => p[1], p => p[0] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2])
            : new Dictionary<string, object>();

        public static float GetFloat(string key) => Values.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Value is float f
            ? "f\t" + p.Key + "\t" + f.ToString(CultureInfo.InvariantCulture)
            : "s\t" + p.Key + "\t" + p.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame: every object but those kept by DontDestroyOnLoad goes.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
