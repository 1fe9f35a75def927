// Plain stand-in for the Unity engine's scene loading, not Unity itself.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame, every object not kept by DontDestroyOnLoad is destroyed and the
        /// scene registered under that name with Engine.RegisterScene is built.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadAtEndOfFrame(sceneName);
    }
}
