// A plain stand-in for the Unity engine: scene loading, which the host carries out at the start of
// the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.nextScene = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
