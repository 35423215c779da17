using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent panel for a level up, a lost game and a won game, so it still shows after the reload
/// that follows lost and win; its button closes it.
/// </summary>
public class LevelUpMessage : MonoBehaviour {
	public static LevelUpMessage instance;

	[SerializeField]
	GameObject panel;
	[SerializeField]
	Text messageText;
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
		}
	}

	//
	void Start(){
		closeButton.onClick.AddListener (() => {
			panel.SetActive (false);
		});
	}

	public void show(){
		open ("Level up!\nNew units unlocked");
	}

	public void lost(){
		open ("You lost\nFinish in the first four to level up");
	}

	public void win(){
		open ("You won!\nEvery level is yours");
	}

	void open(string message){
		messageText.text = message;
		panel.SetActive (true);
	}
}
