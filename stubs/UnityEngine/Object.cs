// Stand-in for the Unity engine: not Unity. Objects, components and the scene's game objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object reads as null and false.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject obj in Engine.objects)
                if (obj.activeInHierarchy)
                    foreach (Component component in obj.components)
                        if (type.IsInstanceOfType(component))
                            return component;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag in this stub; in Unity, setting enabled calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        // Itself first, then its parents.
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null)
                    return component;
            }
            return default;
        }

        // Only attaches: the next frame wakes and starts it.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (component is MonoBehaviour behaviour)
                Engine.pending.Add(behaviour);
            return component;
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only sets the flag; in Unity, SetActive calls OnEnable or OnDisable right away and wakes
        /// behaviours that were never awake.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Compares whole names only; in Unity, a name containing "/" is read as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(obj => obj.activeInHierarchy && obj.name == name);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Stored per object and never combined with the parent's, so moving a parent does not move
        /// its children as it does in Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; set; }
        public Transform parent { get; set; }

        public Transform Find(string childName) => Engine.objects.Find(obj => obj.transform.parent == this && obj.name == childName)?.transform;
    }

    public sealed class Coroutine
    {
        internal bool done;
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private double resumeAt;
        private int steppedIn;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // A routine waits for its WaitForSeconds in scaled time, or one frame for any other yield.
        internal bool Due => Engine.frame > steppedIn && Time.now >= resumeAt - 1e-6;

        internal void Step()
        {
            if (done || !owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext())
            {
                done = true;
                return;
            }
            steppedIn = Engine.frame;
            resumeAt = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextArea : Attribute
    {
    }
}
