// A stand-in for the Unity engine, which hosts the scripts of src/ and is not rebuilt here:
// scene loading, quitting, and the frame loop that calls the scripts and resumes their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The named scene replaces the loaded one at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Host.Quitting = true;
        }
    }

    /// <summary>
    /// The engine's side of the program that hosts the scripts: it holds the scenes that the host makes,
    /// the objects of the loaded one, and runs the frames.
    /// </summary>
    public static class Host
    {
        const float deltaTime = 0.1f;

        sealed class Routine
        {
            public IEnumerator steps;
            public int frame;
            public float until;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<GameObject> objects = new List<GameObject>();
        static int frame;
        internal static string pendingScene;
        internal static float mouseX, mouseY;

        /// <summary>
        /// Set once Application.Quit is called.
        /// </summary>
        public static bool Quitting { get; internal set; }

        /// <summary>
        /// The objects of the loaded scene, in the order made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// True while a coroutine waits to be resumed.
        /// </summary>
        public static bool Waiting => routines.Count > 0;

        /// <summary>
        /// Registers the code that makes and wires the objects of a scene, under the name that scripts load.
        /// </summary>
        public static void AddScene(string sceneName, Action make)
        {
            scenes[sceneName] = make;
        }

        /// <summary>
        /// Moves the mouse by that much for the next frame.
        /// </summary>
        public static void MoveMouse(float x, float y)
        {
            mouseX = x;
            mouseY = y;
        }

        internal static void Add(GameObject obj)
        {
            objects.Add(obj);
        }

        /// <summary>
        /// One frame: a scene that was asked for is loaded, then Awake on each active script that has not had it,
        /// Start on each active and enabled one before its first Update, Update on each, and the coroutines
        /// that are due are resumed.
        /// </summary>
        public static void RunFrame()
        {
            if (pendingScene != null)
            {
                objects = new List<GameObject>();
                routines.Clear();
                string sceneName = pendingScene;
                pendingScene = null;
                scenes[sceneName]();
            }
            frame++;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
                if (obj.activeInHierarchy)
                    foreach (Component component in obj.components)
                        if (component is MonoBehaviour script)
                            scripts.Add(script);
            foreach (MonoBehaviour script in scripts)
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            foreach (MonoBehaviour script in scripts)
                if (!script.started && script.enabled)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (MonoBehaviour script in scripts)
                if (script.started && script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.frame < frame && Time.time >= routine.until)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            mouseX = mouseY = 0;
        }

        internal static void StartCoroutine(IEnumerator steps)
        {
            Step(new Routine { steps = steps });
        }

        /// <summary>
        /// Runs a coroutine to its next yield and has it wait for the next frame, or for a WaitForSeconds.
        /// </summary>
        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.frame = frame;
            routine.until = wait == null ? 0 : Time.time + wait.seconds;
            routines.Add(routine);
        }

        static void Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
