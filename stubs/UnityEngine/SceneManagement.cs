// Stand-in for Unity's SceneManager: a load happens at the end of the frame, from the scenes the host registered.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        public static void LoadSceneAsync(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
