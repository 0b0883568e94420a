// Stand-in for the engine's scene loading (UnityEngine.SceneManagement): a scene can't be loaded
// here, so the scene asked for is kept, and the host builds it.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Not Unity's: the last scene asked for.</summary>
		public static string requestedScene;

		public static void LoadScene (string sceneName)
		{
			requestedScene = sceneName;
		}
	}
}
