// Stand-in for the Unity player's loop and its static services (Time, PlayerPrefs, Application,
// Debug, AudioListener, SceneManager): frames of 1/50 s, messages called by reflection, coroutines
// and Invoke in scaled time, and scene loading at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The player hands the loop how each scene is built, then runs it frame by frame.</summary>
    public static class PlayerLoop
    {
        public static Action<string> buildScene;
        public static bool running = true;
        static bool building;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        /// <summary>Start for scripts new to the frame, Update, the coroutines due, then a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.scaled += Time.deltaTime;
            Time.unscaled += 0.02;
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                if (script.live && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
                if (script.live && script.started)
                    Send(script, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frame && Time.scaled >= routine.until - 0.001)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            if (SceneManager.pending != null)
                Load();
        }

        static void Load()
        {
            string name = SceneManager.pending;
            SceneManager.pending = null;
            foreach (var old in GameObject.scene.ToArray())
                old.Remove();
            routines.Clear();
            building = true;
            buildScene(name);
            building = false;
            SceneManager.active = name;
            Console.WriteLine("scene " + name);
            foreach (var gameObject in GameObject.scene.ToArray())
                Refresh(gameObject, false);
        }

        /// <summary>Awake (once) and OnEnable for the scripts that have become active in hierarchy.</summary>
        internal static void Refresh(GameObject gameObject, bool children)
        {
            if (building)
                return;
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                bool wasLive = script.live;
                script.live = gameObject.activeInHierarchy;
                if (script.live && !wasLive)
                {
                    if (!script.awake)
                    {
                        script.awake = true;
                        Send(script, "Awake");
                    }
                    Send(script, "OnEnable");
                }
            }
            for (int i = 0; children && i < gameObject.transform.childCount; i++)
                Refresh(gameObject.transform.GetChild(i).gameObject, true);
        }

        /// <summary>Calls a message if the script has it; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                    Run(script, routine);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            routine.frame = frame;
            routine.until = Time.scaled + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(routine);
        }
    }

    public static class Time
    {
        internal static double scaled, unscaled;
        public static float timeScale = 1;
        /// <summary>
        /// Unity's deltaTime follows the real frame time. Here every frame is exactly 0.02 s times
        /// timeScale, so a timeScale of 0 freezes Invoke and WaitForSeconds.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float time => (float)scaled;
        public static float unscaledTime => (float)unscaled;
    }

    /// <summary>Kept in memory while the player runs.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity's PlayerPrefs also stores floats and strings and saves them to disk. This stub
        /// holds ints only.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void Quit()
        {
            // Unity's Quit closes the application and does nothing in the Editor. This stub prints
            // "quit" and clears running, so Player.Run reads no further commands.
            Console.WriteLine("quit");
            PlayerLoop.running = false;
        }

        /// <summary>
        /// Unity opens the address in a browser; this stub only prints it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Unity logs the whole exception with its stack trace; this stub prints only the type name
        /// and the message.
        /// </summary>
        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string pending, active;
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
