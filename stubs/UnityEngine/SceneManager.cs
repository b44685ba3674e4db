// Stand-in for Unity's scene management: a scene is the list of its objects in creation order,
// built by the host's code registered under its name (Engine.AddScene) in place of a scene file.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal List<GameObject> objects = new List<GameObject>();

        public GameObject[] GetRootGameObjects()
        {
            return objects.FindAll(o => o.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static Scene activeScene = new Scene { name = "" };
        internal static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static string sceneToLoad;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// The whole scene is replaced at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            sceneToLoad = sceneName;
        }
    }
}
