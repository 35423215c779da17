using UnityEngine;

/// <summary>
/// Persistent in-app purchases: the remove-ads product, bought or restored through the store.
/// </summary>
public class IapManager : MonoBehaviour {
	public static IapManager instance;

	const string removeAdsProduct = "remove_ads";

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

	public void removeAds(){
		adsBought (AppStore.purchase (removeAdsProduct), "The purchase did not go through");
	}

	public void _restore(){
		adsBought (AppStore.restore (removeAdsProduct), "Nothing to restore");
	}

	// Only a paid product changes the game.
	void adsBought(bool paid, string refusal){
		if (paid) {
			DataManager.instance.data.iapData.adsBought = true;
			DataManager.instance.Save ();
		} else {
			CustomMessage.instance.show (refusal);
		}
	}
}
