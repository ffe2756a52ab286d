// A stand-in for the Unity engine, which hosts the scripts of src/ and is not rebuilt here:
// objects, components and their hierarchy, with only the members that src/ and the example call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// False for a missing object, so a script can test a lookup with if (GetComponent&lt;T&gt;()).
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null;
        }
    }

    /// <summary>
    /// An object of the loaded scene: it joins the scene when it is made, and carries its components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        /// <summary>
        /// Only active objects of the loaded scene can be found.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Host.Objects)
                if (obj.name == name && obj.activeInHierarchy)
                    return obj;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The component on this object or, depth first, on one of its children.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Read back in 0..360 whatever was set.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public void Rotate(float x, float y, float z)
        {
            localEulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
        }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : System.Math.Abs(angle);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: the frame loop of Host calls its Awake, Start and Update by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; the frame loop resumes it after that.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(routine);
        }
    }

    public class Light : Behaviour
    {
        public Color color;
        public float intensity;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Sprite : Object
    {
    }

    public class SerializeField : System.Attribute
    {
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
