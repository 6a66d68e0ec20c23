// Stand-in for the Unity engine, not Unity: objects, their components and the messages they get.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object tests false and equals null, as in Unity.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // Destruction is immediate here; Unity's Destroy takes effect only after the current
            // Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>
        /// A component passed here throws InvalidCastException, while Unity applies the call to the
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                // MemberwiseClone copies fields as they are, started included, so a clone of a
                // started behaviour never gets Start. References to other components of the
                // original are also left unchanged, where Unity redirects them to the copy.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.ToArray())
            {
                received |= component.Call(methodName);
            }
            if (!received)
            {
                // Unity logs this case as an error instead of throwing.
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        // Calls the method of that name, public or not; an exception in it is logged, as Unity does.
        internal bool Call(string method, params object[] args)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!this || found == null)
            {
                return false;
            }
            try
            {
                found.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    // Stands for the speaker: it says when it plays and when its volume changes.
    public class AudioSource : Component
    {
        float level = 1;
        float end = -1;

        public float volume
        {
            get => level;
            set
            {
                if (value != level)
                {
                    Console.WriteLine(name + ": volume " + value);
                }
                level = value;
            }
        }

        public bool isPlaying => Time.time < end;

        public void Play()
        {
            // Every clip lasts 0.3 s of game time here; Unity takes the length from the clip.
            end = Time.time + 0.3f;
            Console.WriteLine(name + ": plays at " + level);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity;
        public Vector3 velocity;
        internal HashSet<Collider> touching = new HashSet<Collider>();
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
