using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent message panel for hints and refusals; it hides itself a few seconds after each show.
/// </summary>
public class CustomMessage : MonoBehaviour {
	public static CustomMessage instance;

	const float showSeconds = 3f;
	float hideTime;

	[SerializeField]
	GameObject panel;
	[SerializeField]
	Text messageText;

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

	//
	void Update(){
		if (Time.time >= hideTime) {
			panel.SetActive (false);
		}
	}

	public void show(string message){
		messageText.text = message;
		hideTime = Time.time + showSeconds;
		panel.SetActive (true);
	}
}
