// Stand-in for UnityEngine.AsyncOperation and UnityEngine.SceneManagement (SceneManager, Scene,
// LoadSceneMode): levels are not written, so loading a level by any name completes at once as an
// empty level; the stand-in only keeps the names of the loaded levels.
using System.Collections.Generic;

namespace UnityEngine
{
    // Done when made: a coroutine that yields it goes on the next frame.
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            get { return true; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Additive = 1,
    }

    public struct Scene
    {
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        private static List<string> s_loaded = new List<string>();

        // Additive: the level is loaded beside the others.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!s_loaded.Contains(sceneName))
            {
                s_loaded.Add(sceneName);
            }
            return new AsyncOperation();
        }

        // False when no level of that name is loaded.
        public static bool UnloadScene(string sceneName)
        {
            return s_loaded.Remove(sceneName);
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { isLoaded = s_loaded.Contains(name) };
        }
    }
}
