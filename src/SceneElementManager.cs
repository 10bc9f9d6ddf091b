using Garlalor.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garlalor
{
    public class SceneElementManager : Singleton<SceneElementManager>
    {
        private SceneElementManager()
        {
        }

        public void Init()
        {
            // The name is written out in full: the game has a SceneManager of its own.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                foreach (SceneElement element in root.GetComponentsInChildren<SceneElement>(true))
                {
                    element.Init(null);
                }
            }
        }
    }
}
