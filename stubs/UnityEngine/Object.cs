// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Transform and MonoBehaviour:
// a scene of named, tagged objects holding components, with no rotation or scale.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of all scene things. As in the engine, an object that has been destroyed, or a component
    /// of one, equals null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool marked, removed;

        /// <summary>
        /// Puts an active copy of the prefab and of its children into the scene, each component
        /// copied field by field.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name, parent) { tag = original.tag };
            copy.transform.localPosition = original.transform.localPosition;
            foreach (Component component in original.components)
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>
        /// Marks the object and its children; they leave the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.marked = true;
                foreach (Transform child in gameObject.transform.children)
                    Destroy(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(Gone(a) ? null : a, Gone(b) ? null : b);
        }

        static bool Gone(Object obj)
        {
            return obj is null || obj.removed || obj is Component component && component.gameObject.removed;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// A new object in the scene, or under parent, and then in the scene when the parent is.
        /// </summary>
        public GameObject(string name, Transform parent = null)
            : this(name, parent, parent == null || Engine.scene.Contains(parent.gameObject))
        {
        }

        GameObject(string name, Transform parent, bool inScene)
        {
            this.name = name;
            transform = new Transform(this, parent);
            if (inScene)
                Engine.scene.Add(this);
        }

        /// <summary>
        /// Stand-in only: a prefab, kept out of the scene; Find does not see it and its scripts do
        /// not run.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, null, false);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(this, methodName, null);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(found => found.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.scene.FindAll(found => found.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// A position relative to the parent. With no rotation, right and up are the world's axes.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform(GameObject owner, Transform parent)
        {
            gameObject = owner;
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Transform parent { get; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 right => new Vector3(1, 0, 0);

        public Vector3 up => new Vector3(0, 1, 0);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }
}
