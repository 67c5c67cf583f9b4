// Stand-in for the Unity engine: GameObject, Component, Transform and RectTransform (the hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool dontDestroyOnLoad;
        readonly Transform ownTransform;

        public GameObject() : this("New Game Object") { }

        /// <summary>A new root object in the scene being built (or the active scene).</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            // Every object gets a RectTransform here, even one that is not UI, unlike Unity, where
            // a plain GameObject gets a Transform and only UI objects carry a RectTransform.
            ownTransform = new RectTransform { gameObjectField = this };
            components.Add(ownTransform);
            if (asRoot) Engine.roots.Add(this);
        }

        public Transform transform => ownTransform;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy =>
            !destroyed && activeSelfField && (ownTransform.parentField == null || ownTransform.parentField.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Engine.Refresh(this);
        }

        /// <summary>The first component that is a T (its class, a subclass, or an interface it implements).</summary>
        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found && !c.destroyed) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return ownTransform;
            var c = AddRaw(componentType);
            Engine.Refresh(this);
            return c;
        }

        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }

        /// <summary>An active object by name, or by path "a/b/c" from a root object ("/a/b" only from a root);
        /// a path that matches no root-based chain also matches a chain starting deeper in the hierarchy.</summary>
        public static GameObject Find(string name) => Engine.Find(name, false);
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject => gameObjectField;
        public Transform transform => gameObjectField?.transform;
        public T GetComponent<T>() => gameObjectField.GetComponent<T>();

        internal override string GetName() => gameObjectField?.name ?? "";
        internal override void SetName(string value) => gameObjectField.name = value;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.TransformPoint(localPosition);
            set => localPosition = parentField == null ? value : parentField.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotation : parentField.rotation * localRotation;
            set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Transform parent { get => parentField; set => SetParent(value); }
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new IndexOutOfRangeException("Transform child out of bounds");
            return children[index];
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentField) return;
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            Attach(parent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                var parentScale = parent == null ? Vector3.one : parent.lossyScale;
                localScale = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            }
            Engine.Refresh(gameObject);
        }

        static float Div(float a, float b) => b == 0 ? a : a / b;

        /// <summary>Rotates by angle degrees about axis in local space.</summary>
        public void Rotate(Vector3 axis, float angle) => localRotation = Quaternion.Normalize(localRotation * Quaternion.AngleAxis(angle, axis));

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        /// <summary>Moves this object under parent (or to the roots) without keeping its world placement.</summary>
        internal void Attach(Transform parent)
        {
            if (parentField != null) parentField.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentField = parent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
        }

        internal virtual void CopyLocal(Transform from)
        {
            localPosition = from.localPosition;
            localRotation = from.localRotation;
            localScale = from.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta { get; set; }

        /// <summary>
        /// Writes size straight into sizeDelta on the chosen axis and ignores anchors and parent
        /// size; Unity works sizeDelta out from the anchors, and the two agree only where both
        /// anchors on that axis sit at the same point.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size) =>
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);

        internal override void CopyLocal(Transform from)
        {
            base.CopyLocal(from);
            if (from is RectTransform rect) sizeDelta = rect.sizeDelta;
        }
    }
}
