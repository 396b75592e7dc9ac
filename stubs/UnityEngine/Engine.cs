// Stand-in for the Unity engine: not Unity API. The host part that the tests and the example use to
// play the engine: a new scene, the player loop's frames, the keyboard, the fields that a scene file
// would set, and the contact messages of the physics engine.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        private static readonly List<(GameObject a, GameObject b, bool trigger)> contacts = new List<(GameObject, GameObject, bool)>();
        private static double fixedTime;

        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Destroys every object of the old scene and sets time, keys and scene events back.
        public static void NewScene(string name = "Level")
        {
            foreach (GameObject obj in objects)
            {
                obj.destroyed = true;
                foreach (Component component in obj.components)
                    component.destroyed = true;
            }
            objects.Clear();
            pending.Clear();
            coroutines.Clear();
            contacts.Clear();
            Time.now = fixedTime = 0;
            Time.timeScale = 1f;
            Input.down.Clear();
            Input.held.Clear();
            SceneManager.Start(name);
        }

        // One frame of the given unscaled seconds, Time.fixedDeltaTime by default; a shorter frame
        // may run no fixed step.
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            List<MonoBehaviour> starting = pending.FindAll(behaviour => behaviour.gameObject.activeInHierarchy);
            pending.RemoveAll(starting.Contains);
            foreach (MonoBehaviour behaviour in starting)
            {
                Send(behaviour, "Awake");
                Send(behaviour, "OnEnable");
            }
            foreach (MonoBehaviour behaviour in starting)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            Time.now += seconds * Time.timeScale;
            while (fixedTime + Time.fixedDeltaTime <= Time.now + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                foreach (var (a, b, trigger) in contacts.ToArray())
                    Contact(a, b, trigger, "Stay");
            }

            Time.deltaTime = seconds * Time.timeScale;
            Broadcast("Update");
            foreach (GameObject obj in objects.ToArray())
                if (obj.activeInHierarchy)
                    foreach (Component component in obj.components)
                        (component as Animation)?.Advance(Time.deltaTime);
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutine.Due)
                    coroutine.Step();
            coroutines.RemoveAll(coroutine => coroutine.done);
            Input.down.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--)
                Frame();
        }

        // Down for one frame; keys are named as in Input.GetKeyDown(string).
        public static void Press(string key, float seconds = 0.02f)
        {
            Hold(key);
            Frame(seconds);
            Release(key);
        }

        // Down in the next frame, then held until released.
        public static void Hold(string key)
        {
            Input.down.Add(key);
            Input.held.Add(key);
        }

        public static void Release(string key)
        {
            Input.held.Remove(key);
        }

        // A serialized field, private ones too, as the scene file sets it before Awake.
        public static void SetField(object target, string field, object value)
        {
            FieldInfo info = target.GetType().GetField(field, AnyInstance) ?? throw new System.MissingFieldException(target.GetType().Name, field);
            info.SetValue(target, value);
        }

        public static AnimationState AddClip(Animation animation, string name, float length)
        {
            return animation.states[name] = new AnimationState { length = length };
        }

        // Both bodies get Enter now, Stay on each physics step and Exit when they part.
        public static void Touch(GameObject a, GameObject b, bool trigger = false)
        {
            contacts.Add((a, b, trigger));
            Contact(a, b, trigger, "Enter");
        }

        public static void Leave(GameObject a, GameObject b)
        {
            int index = contacts.FindIndex(contact => contact.a == a && contact.b == b);
            if (index < 0)
                return;
            bool trigger = contacts[index].trigger;
            contacts.RemoveAt(index);
            Contact(a, b, trigger, "Exit");
        }

        private static void Contact(GameObject a, GameObject b, bool trigger, string phase)
        {
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }

        private static void Deliver(GameObject to, GameObject other, bool trigger, string phase)
        {
            object body = trigger ? new Collider { gameObject = other } : (object)new Collision(other);
            foreach (Component component in to.components.ToArray())
                if (component is MonoBehaviour behaviour && behaviour.started)
                    Send(behaviour, (trigger ? "OnTrigger" : "OnCollision") + phase, body);
        }

        private static void Broadcast(string message)
        {
            foreach (GameObject obj in objects.ToArray())
                foreach (Component component in obj.components.ToArray())
                    if (component is MonoBehaviour behaviour && behaviour.started)
                        Send(behaviour, message);
        }

        // Message methods are found by name, private ones too; one that returns IEnumerator runs as
        // a coroutine.
        private static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            if (!behaviour || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
                return;
            MethodInfo method = behaviour.GetType().GetMethod(message, AnyInstance);
            if (method == null)
                return;
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
            if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null) is System.Collections.IEnumerator routine)
                behaviour.StartCoroutine(routine);
        }
    }
}
