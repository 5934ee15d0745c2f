// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes by name or build index, sync and async loads).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal float m_Progress;

        public bool isDone { get; internal set; }
        public float progress => isDone ? 1f : m_Progress;
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Stored but never read here; Unity uses it to order async loads.
        /// </summary>
        public int priority { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
        public int buildIndex => SceneManager.IndexOf(name);
        public bool IsValid() => name != null;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        private static readonly List<string> s_Scenes = new List<string>();
        private static string s_Active;
        private static string s_Pending;
        private static AsyncOperation s_PendingOperation;

        /// <summary>Builds the content of a scene by name while it loads (the player's scene table).</summary>
        public static Action<string> SceneBuilder;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The scene whose objects are being created (new objects belong to it).</summary>
        internal static string LoadingSceneName => s_Active;

        public static int sceneCountInBuildSettings => s_Scenes.Count;

        /// <summary>The player registers the build's scene list.</summary>
        public static void RegisterScenes(IEnumerable<string> names)
        {
            s_Scenes.Clear();
            s_Scenes.AddRange(names);
        }

        internal static int IndexOf(string name) => s_Scenes.IndexOf(name);

        /// <summary>
        /// Before any load the name is null, so the returned scene is not valid; Unity always has
        /// an active scene.
        /// </summary>
        public static Scene GetActiveScene() => new Scene(s_Active);

        public static void LoadScene(string sceneName)
        {
            Queue(Resolve(sceneName), null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Queue(Resolve(sceneBuildIndex), null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            Queue(Resolve(sceneName), op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            Queue(Resolve(sceneBuildIndex), op);
            return op;
        }

        private static string Resolve(string name)
        {
            if (!s_Scenes.Contains(name))
            {
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
            return name;
        }

        private static string Resolve(int index)
        {
            if (index < 0 || index >= s_Scenes.Count)
            {
                throw new ArgumentException("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
            }
            return s_Scenes[index];
        }

        private static void Queue(string name, AsyncOperation op)
        {
            s_Pending = name;
            s_PendingOperation = op;
            if (op != null)
            {
                op.m_Progress = 0f;
            }
        }

        /// <summary>Loads a scene now: the non-persistent objects go, the new scene is built and woken.</summary>
        public static void LoadNow(string name)
        {
            Engine.UnloadScene();
            s_Active = name;
            Time.LevelLoadTime = Time.time;
            Console.WriteLine("[Scene] loaded " + name);
            SceneBuilder?.Invoke(name);
            Engine.Broadcast("OnLevelWasLoaded", IndexOf(name));
            sceneLoaded?.Invoke(new Scene(name), LoadSceneMode.Single);
        }

        /// <summary>Called once a frame: a requested load happens at the start of the next frame;
        /// an async one reports 0.9 and waits while allowSceneActivation is false.</summary>
        internal static void ProcessPending()
        {
            if (s_Pending == null)
            {
                return;
            }
            AsyncOperation op = s_PendingOperation;
            if (op != null && !op.allowSceneActivation)
            {
                op.m_Progress = 0.9f;
                return;
            }
            string name = s_Pending;
            s_Pending = null;
            s_PendingOperation = null;
            // The whole load runs inside this one frame, so an async operation goes from 0 or 0.9
            // straight to done, while Unity spreads loading over frames and reports progress in
            // between.
            LoadNow(name);
            if (op != null)
            {
                op.isDone = true;
            }
        }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Active = null;
            s_Pending = null;
            s_PendingOperation = null;
            sceneLoaded = null;
            SceneBuilder = null;
        }
    }
}
