// A stand-in for the Unity engine, which hosts the scripts of src/ and is not rebuilt here:
// the click event, the base of the UI parts, and the button, text and image that src/ calls.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Active in the hierarchy and enabled.
        /// </summary>
        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : UnityEngine.EventSystems.UIBehaviour
    {
        public bool interactable = true;
        public UnityEngine.Events.UnityEvent onClick { get; } = new UnityEngine.Events.UnityEvent();

        /// <summary>
        /// The Image on the same object.
        /// </summary>
        public Image image => GetComponent<Image>();
    }

    public class Text : UnityEngine.EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Image : UnityEngine.EventSystems.UIBehaviour
    {
        public Sprite sprite;
    }
}
