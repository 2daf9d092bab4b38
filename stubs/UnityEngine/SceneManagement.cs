// Stand-in for Unity's scene manager: scenes are builders registered by the host.
using System;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// This stub's Scene holds only a name, while Unity's Scene also reports its path, build index
    /// and whether it is loaded.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>(host) Registers the builder of a scene; it runs when the scene loads.</summary>
        public static void AddScene(string name, Action build)
        {
            Player.AddScene(name, build);
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.name = Player.ActiveScene;
            return scene;
        }

        public static void LoadScene(string sceneName)
        {
            if (!Player.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Player.RequestScene(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Player.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            return Player.RequestSceneAsync(sceneName);
        }
    }
}
