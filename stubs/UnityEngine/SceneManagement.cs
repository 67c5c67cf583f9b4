// Stand-in for the Unity engine: SceneManager, with the start's registry of scene builders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        sealed class Entry { public int index; public string name; public Action build; }

        static readonly List<Entry> registry = new List<Entry>();
        static Scene active = new Scene { buildIndex = -1, name = "" };
        static Entry pending;

        /// <summary>The start's part of the build settings: build() creates the scene's root objects.</summary>
        public static void Register(int buildIndex, string name, Action build)
        {
            registry.RemoveAll(e => e.index == buildIndex || e.name == name);
            registry.Add(new Entry { index = buildIndex, name = name, build = build });
        }

        /// <summary>The scene is swapped in at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Queue(registry.FirstOrDefault(e => e.index == sceneBuildIndex), sceneBuildIndex.ToString());

        public static void LoadScene(string sceneName) => Queue(ByName(sceneName), sceneName);

        public static Scene GetActiveScene() => active;

        static Entry ByName(string name) =>
            registry.FirstOrDefault(e => e.name == name) ??
            registry.FirstOrDefault(e => string.Equals(e.name, name, StringComparison.OrdinalIgnoreCase));

        static void Queue(Entry entry, string asked)
        {
            if (entry == null)
                Runner.Out.WriteLine("Error: Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
            else pending = entry;
        }

        /// <summary>Loads a scene by name or build index now (the runner's and the start's way); false if unknown.</summary>
        internal static bool LoadNow(string nameOrIndex)
        {
            var entry = int.TryParse(nameOrIndex, out int index)
                ? registry.FirstOrDefault(e => e.index == index) ?? ByName(nameOrIndex)
                : ByName(nameOrIndex);
            if (entry == null) return false;
            Load(entry);
            return true;
        }

        internal static void LoadPending()
        {
            var entry = pending;
            pending = null;
            if (entry != null) Load(entry);
        }

        /// <summary>Destroys the roots not kept with DontDestroyOnLoad, runs the builder, then wakes the new objects.</summary>
        static void Load(Entry entry)
        {
            foreach (var root in Engine.roots.ToArray())
                if (!root.dontDestroyOnLoad) Engine.DestroyNow(root);
            Engine.eventSystem.Clear();
            active = new Scene { buildIndex = entry.index, name = entry.name };
            Engine.suspend++;
            try { entry.build(); }
            catch (Exception e) { Engine.Report(e); }
            finally { Engine.suspend--; }
            Engine.RefreshAll();
        }

        internal static void Reset()
        {
            registry.Clear();
            pending = null;
            active = new Scene { buildIndex = -1, name = "" };
        }
    }
}
