// Stand-in for Unity's player loop, which is not rebuilt: scenes by build index, messages sent by
// name in Unity's order, coroutines and 2D contacts. player/ registers a builder for each scene and
// drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Makes a scene's objects, by build index.</summary>
        public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static bool building;
        private static int pending = -1;
        private static int frame;
        private static double now;

        public static int Scene { get; private set; } = -1;

        /// <summary>Whether the loaded scene has had its first frame, its Starts and first Update, as it is first drawn.</summary>
        public static bool Drawn { get; private set; }

        /// <summary>The active objects of the loaded scene and the kept ones; never a prefab.</summary>
        public static GameObject[] Objects => objects.Where(o => o.activeInHierarchy).ToArray();

        /// <summary>Ends every object of an earlier run, then loads the given scene at once.</summary>
        public static void Start(int scene)
        {
            foreach (GameObject o in objects.ToArray()) {
                Destroy(o);
            }
            routines.Clear();
            contacts.Clear();
            Time.timeScale = 1f;
            Input.touches = new Touch[0];
            pending = scene;
            Load();
        }

        /// <summary>Runs one frame of 0.02 s; a scene load asked for in it happens at its end.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            Starts();
            Send("FixedUpdate");
            Contacts();
            Starts();
            Send("Update");
            Resume(false);
            Send("LateUpdate");
            Resume(true);
            Drawn = true;
            if (pending >= 0) {
                Load();
            }
        }

        internal static void LoadScene(int index) => pending = index;

        /// <summary>Takes a built object out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) {
                Prefab(child.gameObject);
            }
            return go;
        }

        private static void Load()
        {
            int index = pending;
            pending = -1;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) {
                Destroy(o);
            }
            Scene = index;
            Drawn = false;
            int first = objects.Count;
            building = true;
            Builders[index]();
            building = false;
            foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null).ToArray()) {
                Enter(o);
            }
            Send("OnLevelWasLoaded", index);
        }

        internal static GameObject Copy(GameObject original, GameObject parent)
        {
            GameObject copy = new GameObject(original.name, parent) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            foreach (Component c in original.components.Skip(1)) {
                Component k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b) {
                    b.awoken = b.started = false;
                }
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children) {
                Copy(child.gameObject, copy);
            }
            return copy;
        }

        /// <summary>Awake once, then OnEnable, when a script's object is active in the scene.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (building || b.gameObject.prefab || !b.gameObject.activeInHierarchy) {
                return;
            }
            if (!b.awoken) {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) {
                Call(b, "OnEnable");
            }
        }

        internal static void Enter(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
                Wake(b);
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                Enter(child.gameObject);
            }
        }

        internal static void Leave(GameObject go)
        {
            if (building || go.prefab) {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled).ToArray()) {
                Call(b, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) {
                    Leave(child.gameObject);
                }
            }
        }

        internal static void Destroy(Object o)
        {
            if (o is GameObject go) {
                if (go.destroyed) {
                    return;
                }
                if (go.activeInHierarchy) {
                    Leave(go);
                }
                go.transform.parent = null;
                Kill(go);
                return;
            }
            if (o is Component c) {
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        private static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children) {
                Kill(child.gameObject);
            }
        }

        private static MonoBehaviour[] Behaviours(IEnumerable<GameObject> from) =>
            from.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToArray();

        /// <summary>All Starts that are pending, those of objects made by a Start included; player/ runs
        /// them before a tap too, as Unity's input reaches buttons only after them.</summary>
        public static void Starts()
        {
            MonoBehaviour[] waiting;
            while ((waiting = Behaviours(Objects).Where(b => !b.started).ToArray()).Length > 0) {
                foreach (MonoBehaviour b in waiting) {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        private static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours(Objects)) {
                if (b.started || !message.EndsWith("Update")) {
                    Call(b, message, args);
                }
            }
        }

        private static void Call(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method)) {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            if (method == null || !b || !b.gameObject.activeInHierarchy) {
                return;
            }
            try {
                method.Invoke(b, args);
            } catch (TargetInvocationException e) {
                Report(e.InnerException);
            }
        }

        // As Unity does, an exception in a script is printed and the frame goes on.
        private static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        /// <summary>2D contacts: a message to the scripts of both sides when two boxes begin to overlap.</summary>
        private static void Contacts()
        {
            BoxCollider2D[] boxes = Objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToArray();
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++) {
                for (int j = i + 1; j < boxes.Length; j++) {
                    Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
                    if (Math.Abs(a.x - b.x) < (boxes[i].size.x + boxes[j].size.x) / 2 && Math.Abs(a.y - b.y) < (boxes[i].size.y + boxes[j].size.y) / 2) {
                        touching.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(contacts).ToArray()) {
                if (a.isTrigger || b.isTrigger) {
                    SendTo(a.gameObject, "OnTriggerEnter2D", b);
                    SendTo(b.gameObject, "OnTriggerEnter2D", a);
                } else {
                    SendTo(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    SendTo(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            contacts = touching;
        }

        private static void SendTo(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in Behaviours(new[] { go })) {
                Call(b, message, arg);
            }
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
            public bool endOfFrame;
        }

        /// <summary>Runs the coroutine up to its first yield, as Unity does.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        private static void Step(Routine r)
        {
            bool more;
            try {
                more = r.steps.MoveNext();
            } catch (Exception e) {
                Report(e);
                more = false;
            }
            if (!more) {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
            r.until = r.steps.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        /// <summary>null waits a frame, WaitForSeconds scaled time, WaitForEndOfFrame the frame's end;
        /// the coroutines of a destroyed or inactive object stop.</summary>
        private static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray()) {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) {
                    routines.Remove(r);
                } else if (r.endOfFrame == endOfFrame && (endOfFrame || r.frame < frame) && now + 1e-6 >= r.until) {
                    Step(r);
                }
            }
        }
    }
}
