// Stand-in for Unity's player loop: the frame loop, box-overlap physics, coroutines and scene loads
// that the engine runs. No renderer and no audio device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: the frame loop that the start and the tests drive. A frame is one fixed step:
    /// Start, FixedUpdate, physics, Update, coroutines, destruction, then a pending scene load.
    /// </summary>
    public static class Engine
    {
        public static bool quit;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string pending, active;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int resume;
        }

        /// <summary>
        /// Runs the frames of that much game time, or until the game quits.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !quit; n--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            for (List<MonoBehaviour> fresh; (fresh = Behaviours(false)).Count > 0;)
                foreach (MonoBehaviour behaviour in fresh)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", null);
                }
            foreach (MonoBehaviour behaviour in Behaviours(true))
                Send(behaviour, "FixedUpdate", null);
            Physics();
            foreach (MonoBehaviour behaviour in Behaviours(true))
                Send(behaviour, "Update", null);
            foreach (Routine routine in routines.ToList())
                if (routine.owner.gameObject.marked || frame >= routine.resume && !Step(routine))
                    routines.Remove(routine);
            Sweep();
            if (pending != null)
            {
                active = pending;
                pending = null;
                foreach (GameObject root in scene.Where(g => g.transform.parent == null && !g.kept).ToList())
                    Object.Destroy(root);
                Sweep();
                SceneManager.build?.Invoke(active);
            }
        }

        /// <summary>
        /// Stand-in only: empties the scene, with nothing called, for a test's fresh start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in scene)
                gameObject.marked = gameObject.removed = true;
            scene.Clear();
            routines.Clear();
            touching.Clear();
            Input.axes.Clear();
            pending = active = null;
            quit = false;
        }

        static List<MonoBehaviour> Behaviours(bool started)
        {
            return scene.Where(g => !g.marked).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(behaviour => behaviour.started == started).ToList();
        }

        /// <summary>
        /// Calls a script's message by name, private ones included. An exception is written to
        /// standard error and the frame goes on.
        /// </summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, argument);
        }

        static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(behaviour.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>
        /// Moves every body by its velocity, then sends the enter and exit messages of the boxes
        /// that start or stop overlapping.
        /// </summary>
        static void Physics()
        {
            List<GameObject> live = scene.Where(g => !g.marked).ToList();
            foreach (GameObject gameObject in live)
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                    gameObject.transform.position += Time.deltaTime * (Vector3)body.velocity;
            }
            List<BoxCollider2D> boxes = live.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject.marked || b.gameObject.marked)
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (Overlap(a, b))
                    {
                        if (!touching.Add((a, b)))
                            continue;
                        Send(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { gameObject = a.gameObject });
                    }
                    else if (touching.Remove((a, b)) && trigger)
                    {
                        Send(a.gameObject, "OnTriggerExit2D", b);
                        Send(b.gameObject, "OnTriggerExit2D", a);
                    }
                }
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        /// <summary>
        /// Removes the marked objects, calling their OnDestroy.
        /// </summary>
        static void Sweep()
        {
            foreach (GameObject gameObject in scene.Where(g => g.marked).ToList())
            {
                Send(gameObject, "OnDestroy", null);
                gameObject.removed = true;
                scene.Remove(gameObject);
            }
            touching.RemoveWhere(pair => pair.Item1.gameObject.removed || pair.Item2.gameObject.removed);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds counts game time, anything else waits
        /// one frame. False when it has ended.
        /// </summary>
        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(routine.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
                return false;
            }
            int frames = routine.body.Current is WaitForSeconds wait ? (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001) : 1;
            routine.resume = frame + Math.Max(1, frames);
            return true;
        }
    }
}
