// Stand-in for Unity's SceneManager: from the scenes the host registered, LoadScene loads at the end of the frame,
// LoadSceneAsync one second (50 frames) later while the old scene runs on.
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

        public static void LoadSceneAsync(string sceneName) => Engine.RequestLoad(sceneName, 50);
    }
}
