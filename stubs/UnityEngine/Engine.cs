// Stand-in for the Unity engine, not Unity: the frame that Unity's player runs, called by the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The objects of the running scene, kept ones included.
        public static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator steps)> routines = new List<(MonoBehaviour, IEnumerator)>();

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            // FixedUpdate runs exactly once per frame here, while Unity calls it zero or more
            // times per frame on its fixed timestep.
            Active<MonoBehaviour>().ForEach(b => b.Call("FixedUpdate"));
            Move();
            Active<MonoBehaviour>().ForEach(b => b.Call("Update"));
            foreach (var routine in routines.ToArray())
            {
                var wait = routine.steps.Current as WaitUntil;
                if (!routine.owner || (wait == null || wait.over()) && !routine.steps.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
            Time.frameCount++;
            SceneManager.Load();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps.MoveNext())
            {
                routines.Add((owner, steps));
            }
        }

        // Gravity, then the first touch of each box: a trigger's, or a collision's, which stops the body.
        static void Move()
        {
            foreach (var body in Active<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity = body.velocity + Physics.gravity * Time.deltaTime;
                }
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                var box = body.gameObject.GetComponent<Collider>();
                foreach (var other in Active<Collider>().Where(c => c != box))
                {
                    if (!other || !Touch(box, other))
                    {
                        body.touching.Remove(other);
                    }
                    else if (body.touching.Add(other))
                    {
                        if (!other.isTrigger)
                        {
                            body.velocity = Vector3.zero;
                        }
                        object touch = other.isTrigger ? other : new Collision { gameObject = other.gameObject };
                        foreach (var component in body.gameObject.components.ToArray())
                        {
                            // Only the moving body's object gets the Enter message, and no Stay or
                            // Exit message follows; Unity notifies both objects of a contact.
                            component.Call(other.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", touch);
                        }
                    }
                }
            }
        }

        static List<T> Active<T>() where T : Component =>
            objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).Where(c => c).ToList();

        static bool Touch(Collider a, Collider b)
        {
            var p = a.transform.position;
            var q = b.transform.position;
            // Z, the collider's center and the object's scale are ignored here, unlike Unity's box
            // colliders.
            return System.Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && System.Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }
    }
}
