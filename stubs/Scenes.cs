// Stand-in for the Unity engine's scene management (UnityEngine.SceneManagement): scenes are named object sets built by host-registered builders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal sealed class Data { public string name; }
        internal readonly Data data;
        internal Scene(Data data) => this.data = data;

        public string name => data?.name;

        public GameObject[] GetRootGameObjects()
        {
            var d = data;
            return EngineHost.GameObjects.Where(g => d != null && !g.destroyed && g.transform.parent == null && !g.assetSelf && g.sceneData == d).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static Scene.Data Active, Building, DontDestroyScene;
        internal static readonly List<Scene.Data> Loaded = new List<Scene.Data>();
        internal static readonly List<(string name, LoadSceneMode mode)> Pending = new List<(string, LoadSceneMode)>();
        internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager() => Reset();

        public static Scene GetActiveScene() => new Scene(Active);
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Pending.Add((sceneName, mode));

        internal static void Reset()
        {
            sceneLoaded = null;
            Pending.Clear();
            Builders.Clear();
            Loaded.Clear();
            Building = null;
            DontDestroyScene = new Scene.Data { name = "DontDestroyOnLoad" };
            Active = new Scene.Data { name = "" };
            Loaded.Add(Active);
        }

        internal static void RunPending()
        {
            var loads = Pending.ToArray();
            Pending.Clear();
            foreach (var (name, mode) in loads)
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var go in EngineHost.GameObjects.ToArray())
                        if (!go.destroyed && go.transform.parent == null && Loaded.Contains(go.sceneData)) Object.Destroy(go);
                    Loaded.Clear();
                }
                var scene = new Scene.Data { name = name };
                Loaded.Add(scene);
                if (mode == LoadSceneMode.Single) Active = scene;
                EngineHost.Build(() =>
                {
                    Building = scene;
                    // A name with no registered builder still loads as an empty scene and raises
                    // sceneLoaded. Unity logs an error and loads nothing for a scene that is not
                    // in the build.
                    try { if (Builders.TryGetValue(name, out var build)) build(); }
                    finally { Building = null; }
                    return 0;
                });
                sceneLoaded?.Invoke(new Scene(scene), mode);
            }
        }
    }
}
