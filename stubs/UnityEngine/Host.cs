// Stand-in for Unity's engine: time, input, screen, application, saved values and the console, all
// set or read by the host.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f, time, deltaTime, unscaledDeltaTime, smoothDeltaTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The host holds the mouse button, moves the pointer and presses keys for one frame.
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keysDown = new();
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width = 800;
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static string identifier;
        // Opened URLs and the quit are recorded, as there is no device to hand them to.
        public static readonly List<string> openedUrls = new();
        public static bool quit;

        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quit = true;
            Debug.Log("Quit");
        }

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        // The host registers each scene's builder in build order; they stand in for the scene files.
        public static readonly List<(string name, Action build)> scenes = new();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        // Removes every object not kept by DontDestroyOnLoad, then builds the scene.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var o in Engine.objects.Where(o => !o.keep).ToArray())
                Engine.Remove(o);
            active = new Scene { buildIndex = sceneBuildIndex, name = scenes[sceneBuildIndex].name };
            Debug.Log("Scene loaded: " + active.name);
            scenes[sceneBuildIndex].build();
        }
    }
}
