// Stand-in for the scene loader asset: it loads the scene through SceneManager (the asset only
// adds a loading screen).
using UnityEngine.SceneManagement;

public class bl_SceneLoaderUtils {
	public static bl_SceneLoaderUtils GetLoader { get; } = new bl_SceneLoaderUtils();

	public void LoadLevel(string sceneName) => SceneManager.LoadScene(sceneName);
}
