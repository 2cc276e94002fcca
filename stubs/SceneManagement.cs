// Stand-in for Unity's scene loading (UnityEngine.SceneManagement, AsyncOperation) and
// Application. Scenes are built in code by the host, which registers them with AddScene in
// build order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<Action> builds = new List<Action>();
        static Scene activeScene = new Scene { buildIndex = -1 };
        static int pendingScene = -1;
        static AsyncOperation loading;

        /// <summary>Host only: registers the next scene in build order and the code that builds it.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new Scene { buildIndex = scenes.Count, name = name });
            builds.Add(build);
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(scenes.First(s => s.name == sceneName).buildIndex);
        }

        // The load waits for the end of the frame, so the caller's frame runs to its end first.
        public static void LoadScene(int sceneBuildIndex)
        {
            pendingScene = sceneBuildIndex;
        }

        internal static AsyncOperation LoadSceneAsync(string sceneName)
        {
            loading = new AsyncOperation { scene = scenes.First(s => s.name == sceneName).buildIndex, frame = EngineLoop.frame };
            return loading;
        }

        internal static void Clear()
        {
            scenes.Clear();
            builds.Clear();
            activeScene = new Scene { buildIndex = -1 };
            pendingScene = -1;
            loading = null;
        }

        internal static void BeginFrame()
        {
            if (loading != null && EngineLoop.frame == loading.frame + 1)
            {
                loading.progress = 0.9f;
            }
        }

        internal static void EndFrame()
        {
            if (loading != null && EngineLoop.frame >= loading.frame + 2)
            {
                pendingScene = loading.scene;
                loading.progress = 1;
                loading = null;
            }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
            }
        }

        /// <summary>
        /// Destroys every root not kept by DontDestroyOnLoad, builds the scene, wakes what it built
        /// object by object, then tells every live behaviour which scene was loaded.
        /// </summary>
        static void Load(int index)
        {
            foreach (var root in EngineLoop.objects.Where(o => o.transform.parent == null && !o.keep).ToList())
            {
                Object.Destroy(root);
            }
            activeScene = scenes[index];
            int first = EngineLoop.objects.Count;
            EngineLoop.building = true;
            try
            {
                builds[index]();
            }
            finally
            {
                EngineLoop.building = false;
            }
            foreach (var built in EngineLoop.objects.Skip(first).ToList())
            {
                foreach (var behaviour in built.components.OfType<MonoBehaviour>().ToList())
                {
                    EngineLoop.Refresh(behaviour);
                }
            }
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!behaviour.destroyed)
                {
                    EngineLoop.Call(behaviour, "OnLevelWasLoaded", index);
                }
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        internal int frame;

        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        public static string identifier
        {
            get { return "com.example.shooter"; }
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            isPlaying = false;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return SceneManagement.SceneManager.LoadSceneAsync(name);
        }
    }
}
