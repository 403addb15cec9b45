// Stands in for UnityEngine.SceneManagement: there are no scene files, so loading a scene records
// and prints its name; the runner's commands then add the objects of the next scene.
using System;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        // The last scene loaded.
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            Record(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Record(sceneName);
            return new SceneLoadOperation();
        }

        static void Record(string sceneName)
        {
            loadedScene = sceneName;
            Console.WriteLine("Scene loaded: " + sceneName);
        }
    }

    // Loading rises toward 0.9 over four frames; it is done, with progress 1, once scene
    // activation is allowed (the default).
    class SceneLoadOperation : AsyncOperation
    {
        readonly int startFrame = Engine.frameCount;

        public override float progress
        {
            get { return allowSceneActivation ? 1f : Math.Min(0.9f, (Engine.frameCount - startFrame) * 0.25f); }
        }

        public override bool isDone
        {
            get { return allowSceneActivation; }
        }
    }
}
