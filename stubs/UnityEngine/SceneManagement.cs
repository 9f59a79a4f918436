// Stand-in for Unity's UnityEngine.SceneManagement. Scenes are not written: a load takes effect
// at the start of the next frame, unloads every object and brings the named scene up empty.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            var load = new AsyncOperation();
            Host.loads.Add(load);
            return load;
        }

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
