// A plain stand-in of the Unity engine's scene management: a scene is a build index, loaded at the end of a frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static int active;
        internal static int? pending;

        /// <summary>Raised once the old scene's objects are gone; the host lays the new scene's objects here.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Activate(int index)
        {
            pending = null;
            active = index;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = 0;
            pending = null;
            sceneLoaded = null;
        }
    }
}
