// The host side of the plain engine stand-in: it plays the part of the Unity player loop for the
// example and the tests. Not the engine. Each frame: Start on behaviours not yet started, physics,
// Update, coroutines whose wait is over, then the objects passed to Destroy go away.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const float deltaTime = 0.02f;
        // Messages and coroutines by name reach private methods too.
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static long frame;
        internal static double time;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static bool QuitCalled { get; internal set; }

        // The live objects of the scene.
        public static IEnumerable<GameObject> Objects => scene.Where(o => o.Alive).ToList();

        public static void RegisterPrefab(string name, Func<GameObject> builder) => Resources.prefabs[name] = new GameObject(name, builder);

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        // The key is down during the next frame only.
        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / deltaTime); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            time = frame * (double)deltaTime;
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();

            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Invoke(behaviour, "Start");
            }
            Physics.Step(Live());
            foreach (var behaviour in Behaviours().Where(b => b.started))
            {
                Invoke(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList().Where(c => !c.finished && c.Due))
            {
                coroutine.Step();
            }

            foreach (var obj in destroyQueue) obj.destroyed = true;
            destroyQueue.Clear();
            scene.RemoveAll(o => !o.Alive);
            coroutines.RemoveAll(c => c.finished || !c.owner.Alive);
            Input.down.Clear();
        }

        // Empties the world: scene, prefabs, coroutines, input, preferences and time.
        public static void Reset()
        {
            scene.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            Resources.prefabs.Clear();
            Input.axes.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            PlayerPrefs.Reset();
            Physics.Reset();
            frame = 0;
            time = 0;
            QuitCalled = false;
        }

        // The live, active objects of the scene.
        internal static List<GameObject> Live() => scene.Where(o => o.Alive && o.activeSelf).ToList();

        private static List<MonoBehaviour> Behaviours() =>
            Live().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

        // Calls a message on one behaviour, private methods included; a script's exception is
        // reported and the frame goes on, as in the engine.
        internal static void Invoke(Behaviour behaviour, string message, params object[] args)
        {
            if (!behaviour.Alive) return;
            var method = behaviour.GetType().GetMethod(message, AnyInstance);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                Call(() => method.Invoke(behaviour, args));
            }
        }

        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception: " + ((e as TargetInvocationException)?.InnerException ?? e));
            }
        }
    }
}
