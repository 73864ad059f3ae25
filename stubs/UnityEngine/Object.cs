// Stand-in for the Unity engine: objects, components, transforms and behaviours, only as far as
// the game's scripts in src/ call them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a GameObject with its children and components; the copy is named "Name(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original is copied here, while Unity's Instantiate also takes a
            // component, copies its whole object and returns the matching component.
            GameObject copy = Engine.Copy(original as GameObject, null);
            copy.name = original.name + "(Clone)";
            Engine.Wake(copy);
            return copy as T;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Anything but a GameObject is ignored here; Unity also destroys a single component.
            if (obj is GameObject gameObject)
            {
                Engine.destroyed.Add(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string tag = "Untagged";
        internal bool active = true;
        internal bool gone;

        public GameObject()
        {
            name = "New Game Object";
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return !gone && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (value)
            {
                Engine.Wake(this);
            }
            else
            {
                Engine.StopInactiveCoroutines();
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Looks at this object and then its children, depth first, and only at active ones.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Adding a component runs no Awake here, while Unity runs it at once on an active object.
        /// </summary>
        internal T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Only the name is compared, so a path with slashes never matches, while Unity follows
            // it through the hierarchy.
            return Engine.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        /// <summary>
        /// The copy that Instantiate gives a clone; field values are kept.
        /// </summary>
        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, while Unity applies both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value + parent.position * -1; }
        }

        public Vector3 right
        {
            get { return rotation.Apply(new Vector3(1, 0, 0)); }
        }

        public Vector3 up
        {
            get { return rotation.Apply(new Vector3(0, 1, 0)); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = Quaternion.Multiply(rotation, Quaternion.Euler(eulers));
        }

        /// <summary>
        /// Keeps the world position.
        /// </summary>
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            position = world;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }
}
