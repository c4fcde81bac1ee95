// Stand-in for the Unity engine: the UI elements and scene loading that src/ uses.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;

        /// <summary>Takes effect at the end of the frame: the scene's objects are removed and the host builds the new one.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
