// Stand-in for the Unity engine: UnityEvent and the uGUI components (Graphic, Image, RawImage, Selectable, Button, Toggle).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Runtime listeners only; the scene builders add what the scene's persistent listeners were.</summary>
    public abstract class UnityEventBase
    {
        internal List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners() => listeners.Clear();
        internal int ListenerCount => listeners.Count;

        internal UnityEventBase CopyWith(Func<Delegate, Delegate> copyListener)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.listeners = listeners.Select(copyListener).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) ((UnityAction)call)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray()) ((UnityAction<T0>)call)(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        Image targetImage;

        /// <summary>
        /// Here a plain flag: unlike Unity, turning it off neither deselects the object in the
        /// EventSystem nor changes its look.
        /// </summary>
        public bool interactable { get; set; } = true;

        /// <summary>The image set on it, else the Image on the same object (as the editor assigns it).</summary>
        public Image image
        {
            get => targetImage ? targetImage : GetComponent<Image>();
            set => targetImage = value;
        }

        internal virtual void OnSelected() { }
        internal virtual void OnDeselected() { }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>Setting a different value raises onValueChanged with it.</summary>
        public bool isOn
        {
            get => on;
            // Unlike Unity's Toggle, setting isOn here neither notifies a ToggleGroup nor shows or
            // hides the check graphic.
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
