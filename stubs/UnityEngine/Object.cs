// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// plain objects that the stand-in's Engine updates, clones and removes headless.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Removed => false;

        // a removed object is false, as in Unity
        public static implicit operator bool(Object obj) => obj is not null && !obj.Removed;

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

        /// <summary>
        /// Only a GameObject can be destroyed here; Unity's Object.Destroy also takes a component.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.Destroy(obj, t);

        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, prefab, removed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal override bool Removed => removed;

        // in the scene: not removed, and not (a child of) a prefab
        internal bool InScene => !removed && !Root.prefab;
        internal bool Live => InScene && activeInHierarchy;
        GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject g in child.gameObject.Tree())
                    yield return g;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> wasLive = new List<GameObject>();
            foreach (GameObject g in Tree()) if (g.Live) wasLive.Add(g);
            active = value;
            if (value) Engine.Wake(this);
            else
                foreach (GameObject g in wasLive)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.awoken && b.enabled) Engine.Send(b, "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is Behaviour) Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(g => g.Live && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override bool Removed => gameObject.removed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        // the parent's rotation and scale are ignored
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's exact name is matched here; Unity's Transform.Find also follows
        /// paths such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        // keeps the world position, as Unity's SetParent does
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it calls nothing at once, unlike Unity's enabled, whose setter
        /// calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => i.target == this && i.method == methodName);
    }
}
