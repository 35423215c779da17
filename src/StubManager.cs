using UnityEngine;

/// <summary>
/// Persistent access to the outside services: ads, rating and sharing.
/// </summary>
public class StubManager : MonoBehaviour {
	public static StubManager instance;

	public Ads ads = new Ads ();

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
		}
	}

	// rate from the settings, as the rate prompt does
	public void manualRate(){
		Rate.instance.rate ();
	}

	// share the store page
	public void share(){
		ShareSheet.share ("http://play.google.com/store/apps/details?id=" + Application.identifier);
	}
}
