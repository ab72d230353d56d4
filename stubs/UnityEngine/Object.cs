// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour, GameObject):
// plain C# objects kept in one scene list by Engine; no serialization, no native side.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        // Clones a GameObject, or a component's GameObject returning the clone's matching component.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            GameObject clone = source.Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (component == null) return clone;
            return clone.components[source.components.IndexOf(component)];
        }

        public static void Destroy(Object obj)
        {
            Engine.destroys.Add(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : class { return gameObject.components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeInHierarchy && (found = child.GetComponentInChildren<T>()) != null)
                    return found;
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(new Engine.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName, object value = null)
        {
            var method = Engine.Method(GetType(), methodName);
            StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, wake = Engine.time + time, rate = repeatRate });
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf = true;
        public GameObject gameObject { get { return this; } }
        internal List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnDisable or OnEnable.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName)
        {
            // With no method of that name nothing happens here, while Unity's SendMessage logs an
            // error by default.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName);
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only; Unity's Find also accepts a path separated by slashes.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Clone(Transform parent)
        {
            var clone = (GameObject)Copy();
            // MemberwiseClone copies fields shallowly, so a cloned script's references to objects
            // inside the original still point at the original, whereas Unity's Instantiate remaps
            // them to the clone.
            clone.components = components.Select(c => (Component)c.Copy()).ToList();
            clone.components.ForEach(c => c.gameObject = clone);
            clone.transform = (Transform)clone.components[components.IndexOf(transform)];
            clone.transform.children = new List<Transform>();
            clone.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(clone.transform);
            Engine.objects.Add(clone);
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }
    }
}
