// A plain stand-in for Unity's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour) and its coroutines. Not the engine: Host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive;
            bool bNull = b is null || !b.Alive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        // Only prefabs that the host registered can be instantiated: the builder makes a fresh
        // live copy.
        public static Object Instantiate(Object original)
        {
            if (original is GameObject prefab && prefab.builder != null) return prefab.builder();
            throw new ArgumentException("The Object you want to instantiate is null or not a prefab.");
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        // The components of type T on the live, active objects of the scene.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.Live().SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        internal Func<GameObject> builder;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        internal GameObject(string name, Func<GameObject> builder)
        {
            this.name = name;
            this.builder = builder;
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the named message on every behaviour of this object, private methods included.
        internal void Send(string message, params object[] args)
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToList())
            {
                Host.Invoke(behaviour, message, args);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool Alive => !destroyed && gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            if (!coroutine.finished) Host.coroutines.Add(coroutine);
            return coroutine;
        }

        // Starts a private IEnumerator method of this behaviour by its name.
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.AnyInstance).Invoke(this, null));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool finished;
        internal long resumeFrame;
        internal double resumeTime;

        // Runs the routine up to its next yield; a wait never ends in the frame that began it.
        internal void Step()
        {
            bool more = false;
            Host.Call(() => more = routine.MoveNext());
            finished = !more;
            resumeFrame = Host.frame + 1;
            resumeTime = routine.Current is WaitForSeconds wait ? Host.time + wait.seconds : 0;
        }

        internal bool Due => owner.Alive && Host.frame >= resumeFrame && Host.time + 1e-6 >= resumeTime;
    }
}
