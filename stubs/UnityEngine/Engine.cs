// Stand-in for the Unity engine: the engine's state, the frame loop, the script lifecycle and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float due)> pendingDestroys = new List<(Object, float)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static EventSystem eventSystem = new EventSystem();
        internal static int frameCount;
        internal static float time;
        internal static bool quit;
        /// <summary>Above 0 while a scene is built or a copy is made: scripts wake up afterwards.</summary>
        internal static int suspend;

        internal static void Reset()
        {
            foreach (var root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            keysDown.Clear();
            eventSystem = new EventSystem();
            frameCount = 0;
            time = 0;
            quit = false;
            suspend = 0;
            SceneManager.Reset();
            PlayerPrefs.Reset();
            Random.Reset();
            Screen.current = ScreenOrientation.LandscapeLeft;
        }

        // ---- the frame ----

        internal static void Frame()
        {
            frameCount++;
            // Time advances by a fixed Time.Step each frame, so frame n always reads n times that
            // step; Unity's Time.time follows the real length of each frame instead.
            time = (float)(frameCount * (double)Time.Step);
            var list = behaviours.ToArray();
            foreach (var mb in list)
                if (!mb.started && Running(mb))
                {
                    mb.started = true;
                    Call(mb, Hooks.Of(mb).Start);
                }
            eventSystem.UpdateSelected();
            foreach (var mb in list)
                if (mb.started && Running(mb) && Hooks.Of(mb).Update != null) Call(mb, Hooks.Of(mb).Update);
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.Ready()) co.Step();
            coroutines.RemoveAll(co => co.done);
            foreach (var entry in pendingDestroys.ToArray())
                if (entry.due <= time + 1e-4f)
                {
                    pendingDestroys.Remove(entry);
                    DestroyNow(entry.obj);
                }
            SceneManager.LoadPending();
            keysDown.Clear();
        }

        static bool Running(MonoBehaviour mb) => mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy;

        // ---- lifecycle ----

        internal sealed class Hooks
        {
            static readonly Dictionary<Type, Hooks> cache = new Dictionary<Type, Hooks>();
            public MethodInfo Awake, OnEnable, OnDisable, Start, Update, OnDestroy;

            public static Hooks Of(MonoBehaviour mb)
            {
                var type = mb.GetType();
                if (!cache.TryGetValue(type, out var hooks))
                    cache[type] = hooks = new Hooks
                    {
                        Awake = Find(type, "Awake"), OnEnable = Find(type, "OnEnable"), OnDisable = Find(type, "OnDisable"),
                        Start = Find(type, "Start"), Update = Find(type, "Update"), OnDestroy = Find(type, "OnDestroy"),
                    };
                return hooks;
            }

            static MethodInfo Find(Type type, string name)
            {
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                    if (m != null) return m;
                }
                return null;
            }
        }

        /// <summary>Calls a script method; an IEnumerator result runs as a coroutine; exceptions are reported.</summary>
        internal static void Call(MonoBehaviour mb, MethodInfo method)
        {
            if (method == null) return;
            try
            {
                if (method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            catch (Exception e) { Report(e); }
        }

        /// <summary>Brings the scripts of go and its children in line with their state: Awake once the object is
        /// active, OnEnable / OnDisable as they become (in)active and enabled; deactivation stops coroutines.</summary>
        internal static void Refresh(GameObject go)
        {
            if (suspend > 0 || !go) return;
            foreach (var g in Subtree(go))
            {
                foreach (var c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (g.activeInHierarchy)
                    {
                        if (!mb.awoken)
                        {
                            mb.awoken = true;
                            Call(mb, Hooks.Of(mb).Awake);
                        }
                        if (mb.enabledField && !mb.onEnableCalled && !mb.destroyed && g.activeInHierarchy)
                        {
                            mb.onEnableCalled = true;
                            Call(mb, Hooks.Of(mb).OnEnable);
                        }
                        else if (!mb.enabledField && mb.onEnableCalled)
                        {
                            mb.onEnableCalled = false;
                            Call(mb, Hooks.Of(mb).OnDisable);
                        }
                    }
                    else
                    {
                        StopCoroutines(mb);
                        if (mb.onEnableCalled)
                        {
                            mb.onEnableCalled = false;
                            Call(mb, Hooks.Of(mb).OnDisable);
                        }
                    }
                }
            }
        }

        internal static void RefreshAll()
        {
            foreach (var root in roots.ToArray()) Refresh(root);
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject>();
            void Add(GameObject g)
            {
                list.Add(g);
                foreach (var child in g.transform.children) Add(child.gameObject);
            }
            Add(go);
            return list;
        }

        internal static IEnumerable<GameObject> AllObjects() => roots.ToArray().SelectMany(Subtree);

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Runner.Out.WriteLine("Error: Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in coroutines)
                if (co.owner == (object)mb) co.done = true;
        }

        // ---- destruction ----

        /// <summary>Destroys now: OnDisable and OnDestroy on the scripts, then the object (and its children) is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            switch (obj)
            {
                case GameObject go:
                {
                    var all = Subtree(go);
                    foreach (var mb in all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray()) Disable(mb);
                    foreach (var mb in all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken) Call(mb, Hooks.Of(mb).OnDestroy);
                    if (go.destroyed) return;
                    if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
                    else roots.Remove(go);
                    MarkDestroyed(go);
                    break;
                }
                case Transform _:
                    Runner.Out.WriteLine("Error: Destroying the transform component is not allowed.");
                    return;
                case Component c:
                    if (c is MonoBehaviour mb2)
                    {
                        Disable(mb2);
                        if (mb2.awoken) Call(mb2, Hooks.Of(mb2).OnDestroy);
                    }
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
            behaviours.RemoveAll(b => b.destroyed);
            pendingDestroys.RemoveAll(p => p.obj.destroyed);
        }

        static void Disable(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            Call(mb, Hooks.Of(mb).OnDisable);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var g in Subtree(go))
            {
                g.destroyed = true;
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) StopCoroutines(mb);
                }
            }
        }

        // ---- finding and reporting ----

        /// <summary>GameObject.Find: a plain name anywhere; a path from a root ("/a/b" only from a root), else from
        /// any object down. With includeInactive (the runner's show) inactive objects are found too.</summary>
        internal static GameObject Find(string path, bool includeInactive)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool anchored = path.StartsWith("/");
            var parts = path.Trim('/').Split('/');
            foreach (var root in roots.ToArray())
            {
                var found = Walk(root, parts, 0, includeInactive);
                if (found != null) return found;
            }
            if (anchored) return null;
            foreach (var g in AllObjects())
            {
                if (g.transform.parentField == null) continue;
                var found = Walk(g, parts, 0, includeInactive);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Walk(GameObject go, string[] parts, int i, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.activeSelf) || go.name != parts[i]) return null;
            if (i == parts.Length - 1) return go;
            foreach (var child in go.transform.children)
            {
                var found = Walk(child.gameObject, parts, i + 1, includeInactive);
                if (found != null) return found;
            }
            return null;
        }

        internal static string PathOf(GameObject go)
        {
            var names = new List<string>();
            for (var t = go.transform; t != null; t = t.parentField) names.Insert(0, t.gameObject.name);
            return string.Join("/", names);
        }

        /// <summary>Prints "Exception: Type: message at first-stack-line", as Unity's console shows an exception.</summary>
        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            var line = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            int at = line.IndexOf(" in ", StringComparison.Ordinal);
            if (at > 0)
            {
                var place = line.Substring(at + 4);
                int colon = place.LastIndexOf(":line ", StringComparison.Ordinal);
                line = line.Substring(0, at) + " (" + System.IO.Path.GetFileName(colon > 0 ? place.Substring(0, colon) : place)
                    + (colon > 0 ? ":" + place.Substring(colon + 6) : "") + ")";
            }
            Runner.Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + (line.Length > 0 ? " " + line : ""));
        }
    }
}
