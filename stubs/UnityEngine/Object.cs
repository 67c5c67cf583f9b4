// Stand-in for the Unity engine: Object (names, "fake null" once destroyed, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objectName;
        internal virtual void SetName(string value) => objectName = value ?? "";

        internal static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) =>
            IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().Name + ")";

        /// <summary>Removes the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Removes the object at the end of the first frame at least t seconds from now.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Engine.pendingDestroys.Add((obj, Time.time + t));
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Clone(original, null, true, position, rotation);

        /// <summary>Keeps a root object (or the root object of a component) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go) go.dontDestroyOnLoad = true;
        }

        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }

    /// <summary>Instantiate's deep copy: the GameObject tree, its components and their field values.</summary>
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original is Component component ? component.gameObject : original as GameObject;
            if (source == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            Engine.suspend++;
            try
            {
                root = CopyTree(source, map);
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, pair.Value, from.GetType(), map);
                root.name = source.name + "(Clone)";
                root.transform.Attach(parent);
                if (placed)
                {
                    root.transform.position = position;
                    root.transform.rotation = rotation;
                }
            }
            finally { Engine.suspend--; }
            Engine.Refresh(root);
            return original is Component ? (Object)map[original] : root;
        }

        static GameObject CopyTree(GameObject from, Dictionary<object, object> map)
        {
            var to = new GameObject(from.name, false) { activeSelfField = from.activeSelfField };
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.CopyLocal(from.transform);
            foreach (var c in from.components)
            {
                if (c is Transform) continue;
                var copy = to.AddRaw(c.GetType());
                if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
                map[c] = copy;
            }
            foreach (var child in from.transform.children)
                CopyTree(child.gameObject, map).transform.Attach(to.transform);
            return to;
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth = 0)
        {
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        /// <summary>References into the copied tree become the copies; lists, arrays and serializable
        /// classes are copied (as Unity's serializer would), everything else is shared.</summary>
        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case string: return value;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Delegate d: return CopyDelegate(d, map);
                case UnityEventBase e: return e.CopyWith(l => CopyDelegate(l, map));
                case Array a:
                {
                    var copy = (Array)a.Clone();
                    var element = a.GetType().GetElementType();
                    if (a.Rank == 1 && !element.IsPrimitive && !element.IsEnum)
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                    return copy;
                }
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && depth < 10)
            {
                var copy = RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, type, map, depth + 1);
                return copy;
            }
            return value;
        }

        static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map)
        {
            var list = d.GetInvocationList();
            if (list.Length > 1)
            {
                Delegate combined = null;
                foreach (var part in list) combined = Delegate.Combine(combined, CopyDelegate(part, map));
                return combined;
            }
            return d.Target != null && map.TryGetValue(d.Target, out var target)
                ? Delegate.CreateDelegate(d.GetType(), target, d.Method)
                : d;
        }
    }
}
