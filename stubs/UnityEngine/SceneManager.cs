// Stand-in for UnityEngine.SceneManagement: scene loads queued to the end of the frame and built by registered builders.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

		public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			AsyncOperation op = new AsyncOperation();
			Runtime.pendingLoads.Add((sceneName, mode == LoadSceneMode.Additive, op));
			return op;
		}
	}
}
