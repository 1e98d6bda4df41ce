// A stand-in for the Unity engine: the one host-facing class. The host (the player, or a test)
// builds scenes, sets each frame's input and runs frames; the engine's messages, coroutines and
// scene loads are carried out here, and what the scripts did is recorded and logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double frameTime;
        internal static int frameCount;
        internal static int activeScene = -1;
        internal static int pendingScene = -1;

        /// <summary>The scene names in build order.</summary>
        public static string[] BuildList = new string[0];
        /// <summary>Fills a freshly loaded scene, given its name.</summary>
        public static Action<string> BuildScene = name => { };
        /// <summary>Every line the engine and the scripts log.</summary>
        public static Action<string> Log = Console.WriteLine;
        /// <summary>What happened: sounds, triggers, vibrations, scene loads, quit.</summary>
        public static readonly List<string> Events = new List<string>();
        public static bool QuitRequested { get; internal set; }

        internal static KeyCode[] keysDown = new KeyCode[0];
        internal static bool mouseHeld, mouseDown, mouseUp;
        internal static Vector3 mousePosition;

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static void Record(string line)
        {
            Events.Add(line);
            Log(line);
        }

        /// <summary>Sets the input that the next frame reads.</summary>
        public static void SetInput(Vector3 mouse, bool held = false, bool down = false, bool up = false, params KeyCode[] keys)
        {
            mousePosition = mouse;
            mouseHeld = held;
            mouseDown = down;
            mouseUp = up;
            keysDown = keys;
        }

        /// <summary>Runs one frame of the given length: Start, Update, coroutines, then a pending scene load.</summary>
        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            frameTime += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)frameTime;
            foreach (MonoBehaviour script in Live().Where(s => !s.started).ToList())
                if (Running(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (MonoBehaviour script in Live().Where(s => s.started).ToList())
                if (Running(script)) Send(script, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.yieldedFrame < frameCount && frameTime >= c.resumeAt - 1e-6)
                    c.Step();
            coroutines.RemoveAll(c => c.done);
            SetInput(mousePosition);
            if (pendingScene >= 0) LoadNow();
        }

        /// <summary>Loads a scene of the build list at once, as at the start of the game.</summary>
        public static void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
            if (pendingScene >= 0) LoadNow();
        }

        /// <summary>Delivers a collision with other to every script on target.</summary>
        public static void Collide(GameObject target, GameObject other)
        {
            Collision collision = new Collision { collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>() };
            foreach (Component c in target.components.ToList()) Send(c, "OnCollisionEnter", collision);
        }

        /// <summary>Forgets every object, scene, recorded event and the loaded preferences, as a new start of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Object.Destroy(go);
            coroutines.Clear();
            Events.Clear();
            frameTime = 0;
            frameCount = 0;
            activeScene = pendingScene = -1;
            QuitRequested = false;
            AudioListener.volume = 1;
            PlayerPrefs.Unload();
            SetInput(Vector3.zero);
        }

        static void LoadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.Where(go => !go.kept).ToList()) Object.Destroy(go);
            activeScene = index;
            Record("scene loaded: " + BuildList[index]);
            BuildScene(BuildList[index]);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>();
        }

        static bool Running(MonoBehaviour script)
        {
            return !script.destroyed && script.isActiveAndEnabled;
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner.gameObject == (object)go)) c.done = true;
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}
