// A stand-in for the Unity engine: scene loading by name over the host's build list.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads the named scene at the end of the frame; the name is matched ignoring case.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = Array.FindIndex(Host.BuildList, s => string.Equals(s, sceneName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Host.pendingScene = index;
        }

        public static Scene GetActiveScene()
        {
            int index = Host.activeScene;
            return new Scene { buildIndex = index, name = index >= 0 ? Host.BuildList[index] : "" };
        }
    }
}
