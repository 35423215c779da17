using UnityEngine;

/// <summary>
/// The game's use of the ad network: interstitials stop once ads are bought; a watched rewarded
/// video pays the doubled reward on the Resume screen and starts the x2 booster in the game.
/// </summary>
public class Ads {
	public void showInterstitial(){
		if (!DataManager.instance.data.iapData.adsBought) {
			AdNetwork.showInterstitial ();
		}
	}

	public void showRewardedVideo(){
		AdNetwork.showRewardedVideo (watched);
	}

	void watched(){
		ResumeController resume = Object.FindObjectOfType<ResumeController> ();
		if (resume != null) {
			resume.x2Completed ();
		} else {
			Object.FindObjectOfType<App> ().controller.sceneController.x2Start ();
		}
	}
}
