// Not Unity API: the host's side of the stand-in. It keeps the scene, runs one frame at a time (Awake and Start,
// Update, due invokes and coroutines, OnTriggerEnter, OnGUI, the frame's destroys, then a pending LoadLevel),
// and builds the scenes that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double wake;
            public float rate;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        static int frame, colliderFrame, colliderCount;
        static List<Collider> colliders;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        public static bool quit { get { return Application.quit; } }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        // Keeps a prefab and its children out of the scene: not updated, found, hit or triggered.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.transform.children.ForEach(child => Prefab(child.gameObject));
        }

        public static void Load(int index)
        {
            Application.pendingLevel = null;
            if (index >= scenes.Count) { Debug.Log("Level " + index + " couldn't be loaded"); return; }
            objects.ToList().ForEach(Remove);
            routines.Clear();
            overlaps.Clear();
            awoken.Clear();
            started.Clear();
            Application.quit = false;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            scenes[index].Value();
        }

        public static void Frame(float seconds, string guiButton = null, Touch? touch = null, params KeyCode[] keys)
        {
            Input.keys = keys.ToList();
            Input.touch = touch;
            GUI.pressed = guiButton;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !awoken.Contains(b)).ToList()).Count > 0)
            {
                // Awake runs here, at the next frame, for new behaviours; Unity's AddComponent and
                // Instantiate call Awake on active objects at once.
                foreach (var b in fresh) if (Live(b) && awoken.Add(b)) Call(b, "Awake");
                // Start is called even when enabled is false, unlike Unity, which holds Start back
                // until the script is enabled.
                foreach (var b in fresh) if (Live(b) && started.Add(b)) Call(b, "Start");
            }
            // Only Update is called; this stub never calls FixedUpdate or LateUpdate, which Unity
            // calls on every frame.
            foreach (var b in Behaviours()) if (b.enabled && started.Contains(b) && Live(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                // A routine ends here only with its owner's destruction and merely pauses while
                // the object is inactive; Unity stops coroutines when their GameObject is
                // deactivated.
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.owner.gameObject.activeInHierarchy && frame > r.frame && time + 1e-6 >= r.wake)
                {
                    if (r.method == null) Run(r);
                    else { r.wake += r.rate; Call(r.owner, r.method); }
                }
            }
            // Triggers are checked after Update and coroutines and only OnTriggerEnter is sent;
            // Unity runs trigger callbacks in the physics step before Update and also sends
            // OnTriggerStay and OnTriggerExit.
            Triggers();
            foreach (var b in Behaviours()) if (b.enabled && Live(b)) Call(b, "OnGUI");
            foreach (var o in destroys.ToList())
            {
                var component = o as Component;
                if (o is GameObject) Remove((GameObject)o);
                else if (!component.destroyed) { component.destroyed = true; component.gameObject.components.Remove(component); }
            }
            destroys.Clear();
            Input.keys.Clear();
            Input.touch = null;
            GUI.pressed = null;
            if (Application.pendingLevel.HasValue) Load(Application.pendingLevel.Value);
        }

        internal static void Run(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            var wait = routine.body.Current as WaitForSeconds;
            routine.wake = time + (wait != null ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
                methods[key] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            var method = Method(behaviour.GetType(), name);
            // As in Unity, a script's exception is logged and the frame goes on.
            try { if (method != null) method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        // The active colliders, gathered again each frame and whenever an object comes or goes.
        internal static List<Collider> Colliders()
        {
            if (colliderFrame != frame || colliderCount != objects.Count)
                colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            colliderFrame = frame;
            colliderCount = objects.Count;
            return colliders;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        // Both sides of every new overlap of two boxes, one of them a trigger, get OnTriggerEnter.
        static void Triggers()
        {
            var colliders = Colliders();
            var lo = new Vector3[colliders.Count];
            var hi = new Vector3[colliders.Count];
            for (int i = 0; i < colliders.Count; i++) colliders[i].Bounds(out lo[i], out hi[i]);
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = 0; j < colliders.Count; j++)
                    if (colliders[i].isTrigger && (!colliders[j].isTrigger || i < j)
                        && lo[i].x < hi[j].x && lo[j].x < hi[i].x && lo[i].y < hi[j].y && lo[j].y < hi[i].y && lo[i].z < hi[j].z && lo[j].z < hi[i].z)
                        now.Add(Tuple.Create(colliders[i], colliders[j]));
            foreach (var pair in now.Where(p => !overlaps.Contains(p)).ToList())
            {
                foreach (var b in pair.Item1.GetComponents<MonoBehaviour>()) Call(b, "OnTriggerEnter", pair.Item2);
                foreach (var b in pair.Item2.GetComponents<MonoBehaviour>()) Call(b, "OnTriggerEnter", pair.Item1);
            }
            overlaps = now;
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
            if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
            gameObject.transform.children.ToList().ForEach(child => Remove(child.gameObject));
        }
    }
}
