// Stand-in for the Unity engine's player loop: the host's part runs each frame through Engine.Frame and
// presses keys through Engine.PressKey. Not Unity's API; Unity has no such entry points.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public WaitForSeconds wait;
            public float due;
            public int frame;
        }

        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        /// <summary>The loaded scene's objects.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static int frame;

        /// <summary>The key counts as pressed in the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Runs one frame of that many seconds: time advances by it times the time scale, then Start,
        /// Update, the due coroutines and the due repeating invokes run.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.keysDown = new HashSet<KeyCode>(pressed);
            pressed.Clear();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component component in o.Components)
                    if (component is MonoBehaviour behaviour)
                        behaviours.Add(behaviour);
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Message("Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && Running(behaviour))
                    behaviour.Message("Update");

            foreach (Routine routine in routines.ToArray())
                if (routine.wait != null ? Time.time >= routine.due : routine.frame < frame)
                {
                    routines.Remove(routine);
                    if (Loaded(routine.owner))
                        Resume(routine);
                }
            foreach (Invoke invoke in invokes.ToArray())
                if (invokes.Contains(invoke) && Time.time >= invoke.due)
                {
                    invoke.due += invoke.rate;
                    invoke.owner.Message(invoke.method);
                }
        }

        static bool Loaded(MonoBehaviour behaviour)
        {
            return objects.Contains(behaviour.gameObject) && behaviour.gameObject.activeInHierarchy;
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && Loaded(behaviour);
        }

        /// <summary>Runs a coroutine to its next yield and keeps it until that yield is due.</summary>
        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            routine.wait = routine.body.Current as WaitForSeconds;
            routine.due = routine.wait == null ? 0 : Time.time + routine.wait.seconds;
            routine.frame = frame;
            routines.Add(routine);
        }

        /// <summary>Unloads the loaded scene, as loading another level does.</summary>
        internal static void Unload()
        {
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component component in o.Components)
                        if (component is MonoBehaviour behaviour && behaviour.enabled)
                            behaviour.Message("OnDisable");
            objects.Clear();
            routines.Clear();
            invokes.Clear();
        }
    }
}
