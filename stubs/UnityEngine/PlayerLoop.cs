// Stand-in for Unity's engine (UnityEngine): the player loop, what Unity does each frame, run by the
// host one frame per call, with coroutines and the end-of-frame removal of destroyed objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
        internal static bool inFrame;

        /// <summary>The objects of the active scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        /// <summary>
        /// One frame: Awake and Start once, FixedUpdate, the 2D trigger pass, Update, the coroutines that
        /// are due, then destroyed objects go and a scene asked for during the frame replaces them all.
        /// </summary>
        public static void RunFrame()
        {
            Time.frameCount++;
            inFrame = true;
            var list = behaviours.ToArray();
            foreach (var behaviour in list)
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Awake");
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in list.Where(Ready))
                Send(behaviour, "FixedUpdate");
            Physics2D.TriggerPass();
            foreach (var behaviour in list.Where(Ready))
                Send(behaviour, "Update");
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!Ready(coroutine.owner))
                    coroutines.Remove(coroutine);
                else if (Time.frameCount > coroutine.frame && Time.time >= coroutine.due && !coroutine.Step())
                    coroutines.Remove(coroutine);
            }
            if (destroyed.Count > 0)
            {
                objects.RemoveAll(Destroyed);
                behaviours.RemoveAll(behaviour => !objects.Contains(behaviour.gameObject));
                destroyed.Clear();
            }
            inFrame = false;
            SceneManager.LoadPending();
        }

        internal static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            destroyed.Clear();
            coroutines.Clear();
            Physics2D.touching.Clear();
        }

        internal static bool Ready(MonoBehaviour behaviour) => behaviour.started && behaviour.gameObject.activeInHierarchy;

        static bool Destroyed(GameObject gameObject) =>
            gameObject != null && (destroyed.Contains(gameObject) || Destroyed(gameObject.transform.parent?.gameObject));

        /// <summary>Message methods are found by name, private or public, as Unity finds them.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var coroutine = new Coroutine { owner = owner, body = body };
            if (coroutine.Step())
                coroutines.Add(coroutine);
        }

        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float due;

            /// <summary>Runs to the next yield; false once the coroutine has ended.</summary>
            public bool Step()
            {
                if (!body.MoveNext())
                    return false;
                frame = Time.frameCount;
                due = Time.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
                return true;
            }
        }
    }
}
