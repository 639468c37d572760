using UnityEngine.SceneManagement;

/// <summary>
/// Changes the scene. The scenes are named after the levels.
/// </summary>
public static class LevelLoader {
	public enum Levels { MainMenu, Loading, Results };

	public static void LoadLevel(Levels level) {
		SceneManager.LoadScene(level.ToString());
	}
}
