// Stand-in for Unity's player loop, animator and scene loading (UnityEngine,
// UnityEngine.SceneManagement). Engine is not Unity's API: it is what the start calls to step
// the loop, the way Unity would each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.05f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, long order, MonoBehaviour target, string method)> invokes =
            new List<(float, long, MonoBehaviour, string)>();
        internal static long sequence;

        /// <summary>The objects of the scene that have no parent, in the order they were made.</summary>
        public static IEnumerable<GameObject> Roots => objects.Where(x => !x.destroyed && x.transform.parent == null).ToList();

        private static IEnumerable<Component> Live => objects.ToList()
            .Where(x => x.activeInHierarchy).SelectMany(x => x.components.ToList());

        /// <summary>True while a call, an animation, a scene load or an object's first frame waits.</summary>
        public static bool Pending =>
            invokes.Any(x => !x.target.gameObject.destroyed) || SceneManagement.SceneManager.next != null ||
            Live.Any(x => x is MonoBehaviour && !x.started) || Live.OfType<Animator>().Any(x => x.Running);

        /// <summary>One frame: Awake and Start, Update, due Invokes, animators, LateUpdate, then the end of frame.</summary>
        public static void Step()
        {
            Time.time += FrameTime;

            var scripts = Live.OfType<MonoBehaviour>().Where(x => !x.awoken).ToList();
            foreach (var script in scripts)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in Live.OfType<MonoBehaviour>().Where(x => x.awoken && !x.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }

            Broadcast("Update");

            while (true)
            {
                var due = invokes.Where(x => x.due <= Time.time).OrderBy(x => x.due).ThenBy(x => x.order).ToList();
                if (due.Count == 0)
                    break;
                invokes.Remove(due[0]);
                if (!due[0].target.gameObject.destroyed)
                    Call(due[0].target, due[0].method);
            }

            foreach (var animator in Live.OfType<Animator>().ToList())
                animator.Advance(FrameTime);

            Broadcast("LateUpdate");
            Input.pressed.Clear();

            objects.RemoveAll(x => x.destroyed);
            var next = SceneManagement.SceneManager.next;
            if (next != null)
            {
                SceneManagement.SceneManager.next = null;
                foreach (var go in objects)
                    go.destroyed = true;
                objects.Clear();
                invokes.Clear();
                SceneManagement.SceneManager.scenes[next]();
            }
        }

        /// <summary>Calls the method on every started script of every active object, as Unity sends messages.</summary>
        public static void Broadcast(string methodName, object value = null)
        {
            foreach (var script in Live.OfType<MonoBehaviour>().Where(x => x.started).ToList())
                Call(script, methodName, value);
        }

        internal static void Call(MonoBehaviour script, string methodName, object value = null)
        {
            var arguments = value == null ? new object[0] : new[] { value };
            var method = script.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == arguments.Length);
            method?.Invoke(script, arguments);
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: the clips of this animator's states, each named as its state.</summary>
        public List<AnimationClip> clips = new List<AnimationClip>();
        private AnimatorStateInfo state;
        private AnimationClip clip;
        private int plays;

        internal bool Running => clip != null && state.normalizedTime < 1f;

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        /// <summary>Starts the state at normalizedTime; a state with no clip is at its end at once.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            plays++;
            clip = clips.FirstOrDefault(x => x.name == stateName);
            state.shortNameHash = StringToHash(stateName);
            state.normalizedTime = clip == null ? 1f : normalizedTime;
        }

        public void SetTime(double time)
        {
            state.normalizedTime = clip == null ? 1f : Math.Min(1f, (float)time / clip.length);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return state;
        }

        /// <summary>Moves the clip on and sends the events whose time it passes, until another state plays.</summary>
        internal void Advance(float deltaTime)
        {
            if (!Running)
                return;
            float from = state.normalizedTime * clip.length;
            state.normalizedTime = Math.Min(1f, state.normalizedTime + deltaTime / clip.length);
            float to = state.normalizedTime * clip.length;
            int play = plays;
            foreach (var e in clip.events.Where(x => x.time > from && x.time <= to))
            {
                gameObject.SendMessage(e.functionName);
                if (plays != play)
                    return;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string next;

        /// <summary>Stand-in only: the start registers how each scene is built.</summary>
        public static void Register(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>The scene's objects are destroyed at the end of the frame and the named scene built.</summary>
        public static void LoadScene(string sceneName)
        {
            next = sceneName;
        }
    }
}
