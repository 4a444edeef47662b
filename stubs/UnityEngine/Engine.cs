// Stand-in for Unity's engine: the host's side, which runs frames in the order of Unity's player loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new();
        internal static readonly List<(Object target, float time)> destroys = new();

        // One frame of the given length: Start, FixedUpdate, Update, due Invokes, coroutines, then Destroys.
        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Unlike Unity, FixedUpdate below runs once per frame rather than on a fixed timestep,
            // and LateUpdate is never called.
            foreach (var m in Live().Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            // No physics step while the game is paused.
            foreach (var m in Live().Where(m => m.started && Time.deltaTime > 0f))
                Call(m, "FixedUpdate");
            foreach (var m in Live().Where(m => m.started))
                Call(m, "Update");
            foreach (var i in invokes.ToArray())
                if (i.time <= Time.time && invokes.Remove(i) && Alive(i.owner))
                    Call(i.owner, i.method);
            // Each coroutine advances one step per frame whatever it yields, whereas Unity would
            // wait on a yielded instruction such as WaitForSeconds.
            foreach (var c in coroutines.ToArray())
                if (!Alive(c.owner) || !c.routine.MoveNext())
                    coroutines.Remove(c);
            foreach (var d in destroys.ToArray())
                if (d.time <= Time.time && destroys.Remove(d))
                    Remove(d.target);
            Input.keysDown.Clear();
        }

        // Clears all engine state, as a fresh start of the player would.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.mouseHeld = false;
            Input.keysDown.Clear();
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.scenes.Clear();
            Application.openedUrls.Clear();
            Application.quit = false;
            Application.platform = RuntimePlatform.WindowsEditor;
            AndroidJavaObject.calls.Clear();
        }

        static bool Alive(MonoBehaviour m) => !m.destroyed && m.gameObject.activeInHierarchy;

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().Where(m => m.enabled && Alive(m));

        // Awake and OnEnable for scripts that have become active in the hierarchy.
        internal static void Refresh()
        {
            foreach (var m in objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>())
            {
                bool on = Alive(m);
                if (on && !m.awake)
                {
                    m.awake = true;
                    Call(m, "Awake");
                }
                if (on && m.enabled && !m.live)
                {
                    m.live = true;
                    Call(m, "OnEnable");
                }
                // Deactivation only clears the flag; Unity would call OnDisable here.
                m.live &= on;
            }
        }

        internal static void Remove(Object target)
        {
            target.destroyed = true;
            if (target is GameObject go)
                objects.Remove(go);
            else
                ((Component)target).gameObject.components.Remove((Component)target);
        }

        internal static void Call(Component target, string method, object value = null)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
