// Stand-in for the Unity engine: the EventSystem (selection, OnUpdateSelected, pointer down/up).
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class BaseEventData
    {
        internal readonly EventSystem eventSystem;
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    /// <summary>One per run (EventSystem.current); the runner's clicks and typing go through it.</summary>
    public class EventSystem
    {
        GameObject selected;

        internal EventSystem() { }

        public static EventSystem current => Engine.eventSystem;

        public GameObject currentSelectedGameObject => selected;

        /// <summary>Deselects the previous object (a TMP_InputField raises onDeselect) and selects the new one
        /// (onSelect).</summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            if (ReferenceEquals(selected, this.selected)) return;
            Send<Selectable>(this.selected, s => s.OnDeselected());
            this.selected = selected;
            Send<Selectable>(selected, s => s.OnSelected());
        }

        internal void Clear() => selected = null;

        internal void UpdateSelected() => Send<IUpdateSelectedHandler>(selected, h => h.OnUpdateSelected(new BaseEventData(this)));
        internal void PointerDown(GameObject go) => Send<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData(this)));
        internal void PointerUp(GameObject go) => Send<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData(this)));

        /// <summary>Calls each enabled component of go that is a T, if go is active; exceptions are reported.</summary>
        static void Send<T>(GameObject go, Action<T> call)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is T handler) || c.destroyed || (c is Behaviour b && !b.enabled)) continue;
                try { call(handler); }
                catch (Exception e) { Engine.Report(e); }
            }
        }
    }
}
