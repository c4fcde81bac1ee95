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
    /// <summary>The active scene: it is no longer loaded while its objects are removed for the next.</summary>
    public struct Scene
    {
        public bool isLoaded => !Host.unloading;
    }

    public static class SceneManager
    {
        internal static string pending;

        /// <summary>Takes effect at the end of the frame: the scene's objects are removed and the host builds the new one.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
