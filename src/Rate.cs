/*
 * Single persistent rating prompt that starts hidden. show opens it only when the game is not
 * paused and the player has not rated yet. Rating saves the rated flag, opens the store page for
 * this app's identifier and closes the prompt; close hides it and plays a tap sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rate : MonoBehaviour {
	public static Rate instance;

	bool isVisible;

	[SerializeField]
	Button rateButton;
	[SerializeField]
	Button closeButton;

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

			// close plays a tap sound, so SoundManager.instance must already exist when this Awake
			// runs.
			close ();
		}
	}

	//
	void Start(){
		rateButton.onClick.AddListener (() => {
			rate ();
		});

		closeButton.onClick.AddListener (() => {
			close ();
		});
	}

	// rate
	public void rate(){
		DataManager.instance.data.isRated = true;
		DataManager.instance.Save ();

		SoundManager.instance.tap ();

		Application.OpenURL ("http://play.google.com/store/apps/details?id=" + Application.identifier);

		close();
	}

	// close
	public void close(){
		isVisible = false;
		refresh ();

		SoundManager.instance.tap ();
	}

	// refresh
	void refresh(){
		if (isVisible) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}

	// open
	public void show(){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		if (!DataManager.instance.data.isRated && !isVisible) {
			isVisible = true;

			refresh ();
		}
	}
}
