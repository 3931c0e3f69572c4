// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), which can't be had here. The
// scenes' contents come from the host, which sets build.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: creates the objects of the named scene.</summary>
        public static Action<string> build;
        internal static AsyncOperation pending;

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName).allowSceneActivation = true;
        }

        /// <summary>Holds at progress 0.9 until allowSceneActivation; the next frame then loads it.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return pending = new AsyncOperation { scene = sceneName };
        }

        /// <summary>Destroys every object but the DontDestroyOnLoad ones, then builds the scene.</summary>
        internal static void Activate()
        {
            var operation = pending;
            if (operation == null || !operation.allowSceneActivation)
            {
                return;
            }
            pending = null;
            Engine.objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
            build(operation.scene);
            operation.progress = 1;
            operation.isDone = true;
        }
    }
}
