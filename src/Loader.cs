using UnityEngine;

/// <summary>
/// The first scene's loader: once the persistent managers have read the game, it opens the welcome
/// back screen when the game earns coins, else the game itself.
/// </summary>
public class Loader : MonoBehaviour {
	void Start(){
		if (DataManager.instance.data.coinsPerSecond > 0) {
			bl_SceneLoaderUtils.GetLoader.LoadLevel ("Resume");
		} else {
			bl_SceneLoaderUtils.GetLoader.LoadLevel ("Scene");
		}
	}
}
