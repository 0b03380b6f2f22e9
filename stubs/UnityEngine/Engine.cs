// Stand-in for Unity's engine: the frame loop and the plain 2D contacts that Unity runs and the
// scripts rely on. Not Unity: one FixedUpdate a frame, no gravity, no collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static object sceneToLoad;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

        // A template (prefab): outside the scene, found by no search and called by nothing until Instantiate copies it in.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static bool hasQuit { get; internal set; }

        // Runs frames of 0.02 s for the given seconds, or until Application.Quit.
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime) && !hasQuit; frame++) Step();
        }

        // One frame: Start where due, FixedUpdate, the physics step, Update, the due destroys and a pending scene load.
        public static void Step()
        {
            Call("Start");
            Call("FixedUpdate");
            PhysicsStep();
            Call("Update");
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.obj);
            }
            if (sceneToLoad != null)
            {
                objects.Where(o => !o.kept).ToList().ForEach(Remove);
                Application.loadedLevel = sceneToLoad is int level ? level : -1;
                Application.loadedLevelName = sceneToLoad as string ?? "";
                sceneToLoad = null;
            }
            Time.time += Time.deltaTime;
        }

        // An empty scene at time 0, as when the engine starts.
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            contacts.Clear();
            sceneToLoad = null;
            hasQuit = false;
            Time.time = 0f;
            Time.timeScale = 1f;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
        }

        internal static void Add(GameObject gameObject)
        {
            gameObject.inScene = true;
            objects.Add(gameObject);
            Wake(gameObject);
        }

        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.inScene || !gameObject.active) return;
            foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake", null);
            }
        }

        internal static List<T> Live<T>() => objects.Where(o => o.active).SelectMany(o => o.GetComponents<T>()).ToList();

        static void Remove(Object obj)
        {
            GameObject gameObject = Object.GameObjectOf(obj);
            if (obj is Component component) gameObject.components.Remove(component);
            else
            {
                objects.Remove(gameObject);
                gameObject.inScene = false;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            obj.destroyed = true;
        }

        static void Call(string callback)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (!script.enabled || !script.gameObject.active || script.destroyed) continue;
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
                if (callback != "Start") Send(script, callback, null);
            }
        }

        // Callbacks are found by name, private ones included, as Unity does; a script's exception is thrown on.
        static void Send(MonoBehaviour script, string callback, object argument)
        {
            var key = (script.GetType(), callback);
            if (!callbacks.TryGetValue(key, out MethodInfo method))
                callbacks[key] = method = script.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void Send(GameObject gameObject, string callback, object argument)
        {
            if (gameObject.inScene) gameObject.GetComponents<MonoBehaviour>().ToList().ForEach(s => Send(s, callback, argument));
        }

        // Bodies move by their velocity; enabled colliders whose boxes overlap, one of them with a body, touch.
        static void PhysicsStep()
        {
            foreach (Rigidbody2D body in Live<Rigidbody2D>().Where(b => b.bodyType != RigidbodyType2D.Static))
                body.transform.position = body.transform.position + new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.fixedDeltaTime;
            List<Collider2D> colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && a.Overlaps(b.Centre, b.Half))
                        touching.Add((a, b));
                }
            foreach (var pair in touching) Contact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !touching.Contains(p)).ToList()) Contact(pair, "Exit");
            contacts = touching;
        }

        // A trigger sends OnTrigger…2D with the other's collider; a plain contact OnCollisionEnter2D and Exit with a Collision2D.
        static void Contact((Collider2D a, Collider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            if (!trigger && phase == "Stay") return;
            string callback = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Send(pair.a.gameObject, callback, trigger ? pair.b : new Collision2D { gameObject = pair.b.gameObject });
            Send(pair.b.gameObject, callback, trigger ? pair.a : new Collision2D { gameObject = pair.a.gameObject });
        }
    }
}
