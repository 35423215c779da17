/*
 * Keeps one game-state holder alive across scenes. It loads the saved state under a fixed key or,
 * on first run, builds and seeds a new one and saves it.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {
	public static DataManager instance;

	public Data data;

	//
	void Awake(){
		makeInstance ();
	}

	//
	void makeInstance(){
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);

			// Load runs only after instance is set, because first-run seeding reads
			// DataManager.instance.data.
			Load ();
		}
	}

	//
	public void Load(){
		if (ES2.Exists("data wwic")) {
			data = ES2.Load<Data> ("data wwic");
		} else {
			data = new Data ();
			StaticData.AddStaticData ();
			Save ();
			PlayerPrefs.SetInt ("tutorial", 1);
		}
	}

	//
	public void Save(){
		ES2.Save (data, "data wwic");
	}

	public void reset(){
		if (ES2.Exists("data wwic")) {
			ES2.Delete ("data wwic");

			data = null;
			// With the key deleted, Load takes the first-run branch and reseeds a fresh Data.
			Load ();

			System.GC.Collect ();
			bl_SceneLoaderUtils.GetLoader.LoadLevel ("Scene");
		}
	}
}
