// Stand-in for the Unity engine: SceneManager. The host registers each scene with a builder that
// creates its objects (as the scene file would); loading runs the builder, then Awake/OnEnable of
// the new objects, then OnLevelWasLoaded(buildIndex). A single load first destroys every object
// not kept by DontDestroyOnLoad. A load asked for during a frame (or during another load) happens
// at the end of that frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        public string name { get { SceneManager.LoadedScene s = SceneManager.Get(m_Handle); return s == null ? null : s.name; } }
        public int buildIndex { get { SceneManager.LoadedScene s = SceneManager.Get(m_Handle); return s == null ? -1 : s.buildIndex; } }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal sealed class LoadedScene
        {
            internal int handle;
            internal string name;
            internal int buildIndex;
        }

        sealed class Registered
        {
            internal string name;
            internal int buildIndex;
            internal Action build;
        }

        sealed class PendingLoad
        {
            internal Registered scene;
            internal LoadSceneMode mode;
            internal AsyncOperation op;
        }

        internal const int s_DontDestroyScene = -1;
        static readonly List<Registered> s_Registered = new List<Registered>();
        static readonly List<LoadedScene> s_Loaded = new List<LoadedScene>();
        static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        static readonly List<PendingLoad> s_Async = new List<PendingLoad>();
        static readonly LoadedScene s_Kept = new LoadedScene { handle = s_DontDestroyScene, name = "DontDestroyOnLoad", buildIndex = -1 };
        static int s_Active;
        static int s_Building;
        static int s_NextHandle = 1;
        static int s_LoadDepth;

        /// <summary> Host: makes a scene loadable by name and build index; the builder creates its objects. </summary>
        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            s_Registered.RemoveAll(r => r.name == name);
            s_Registered.Add(new Registered { name = name, buildIndex = buildIndex, build = build });
        }

        internal static LoadedScene Get(int handle)
        {
            if (handle == s_DontDestroyScene) return s_Kept;
            foreach (LoadedScene s in s_Loaded) if (s.handle == handle) return s;
            return null;
        }

        /// <summary> The scene a new GameObject belongs to: the one being built, else the active one. </summary>
        internal static int SceneForNewObjects() { return s_Building != 0 ? s_Building : s_Active; }

        public static int sceneCount { get { return s_Loaded.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(s_Loaded[index].handle); }
        public static Scene GetActiveScene() { return new Scene(s_Active); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        /// <summary>
        /// Only an exact registered name matches here, so a scene path finds nothing in this stub,
        /// unlike Unity, which accepts a scene's name or its path.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Request(Find(sceneName, -1, sceneName), mode); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Request(Find(null, sceneBuildIndex, "#" + sceneBuildIndex), mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return RequestAsync(Find(sceneName, -1, sceneName), mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return RequestAsync(Find(null, sceneBuildIndex, "#" + sceneBuildIndex), mode); }

        static Registered Find(string name, int index, string shown)
        {
            foreach (Registered r in s_Registered)
                if (name != null ? r.name == name : r.buildIndex == index) return r;
            Debug.LogError("Scene '" + shown + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return null;
        }

        static void Request(Registered scene, LoadSceneMode mode)
        {
            if (scene == null) return;
            // Outside a frame and outside another load, the scene loads before this call returns
            // in this stub, unlike Unity, where LoadScene completes in the next frame.
            if (EngineLoop.s_InFrame || s_LoadDepth > 0) s_Pending.Add(new PendingLoad { scene = scene, mode = mode });
            else Load(scene, mode);
        }

        static AsyncOperation RequestAsync(Registered scene, LoadSceneMode mode)
        {
            if (scene == null) return null;
            AsyncOperation op = new AsyncOperation();
            s_Async.Add(new PendingLoad { scene = scene, mode = mode, op = op });
            return op;
        }

        /// <summary> Each frame an async load gains 0.3 progress up to 0.9; it loads once allowSceneActivation is true. </summary>
        internal static void UpdateAsyncLoads()
        {
            foreach (PendingLoad p in s_Async.ToArray())
            {
                if (p.op.m_Progress < 0.9f)
                {
                    // Progress rises by a fixed 0.3 per call, capped at 0.9, instead of following
                    // real loading work as in Unity.
                    p.op.m_Progress = Math.Min(0.9f, p.op.m_Progress + 0.3f);
                    continue;
                }
                if (!p.op.allowSceneActivation) continue;
                s_Async.Remove(p);
                Load(p.scene, p.mode);
                p.op.Finish();
            }
        }

        internal static void RunPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                PendingLoad p = s_Pending[0];
                s_Pending.RemoveAt(0);
                Load(p.scene, p.mode);
            }
        }

        static void Load(Registered scene, LoadSceneMode mode)
        {
            s_LoadDepth++;
            try { LoadNow(scene, mode); }
            finally { s_LoadDepth--; }
        }

        static void LoadNow(Registered scene, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.DestroyScene(h => h != s_DontDestroyScene);
                s_Loaded.Clear();
            }
            LoadedScene loaded = new LoadedScene { handle = s_NextHandle++, name = scene.name, buildIndex = scene.buildIndex };
            s_Loaded.Add(loaded);
            if (mode == LoadSceneMode.Single || Get(s_Active) == null) s_Active = loaded.handle;

            int outer = s_Building;
            s_Building = loaded.handle;
            EngineLoop.s_DeferDepth++;
            try
            {
                if (scene.build != null) scene.build();
            }
            catch (Exception e) { Debug.LogException(e); }
            finally
            {
                EngineLoop.s_DeferDepth--;
                s_Building = outer;
            }
            if (EngineLoop.s_DeferDepth == 0) EngineLoop.RefreshAll();
            EngineLoop.Broadcast("OnLevelWasLoaded", scene.buildIndex);
        }
    }
}
