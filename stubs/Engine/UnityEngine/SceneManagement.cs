// Stands in for UnityEngine.SceneManagement: the active scene's name; LoadScene builds Scenes/<name>.json at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = StandIn.World.SceneName };
        public static void LoadScene(string sceneName) => StandIn.World.pendingScene = sceneName;
    }
}
