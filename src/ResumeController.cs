/*
 * Grants a coin reward on the resume screen. On wake it shows an interstitial and computes a
 * reward from current coins, earning rate and level. The player then either takes the reward or
 * watches a rewarded video for double; both paths save and reload the main scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResumeController : MvcBehaviour {
	double rewardCoins;

	[SerializeField]
	Text coinsText;
	[SerializeField]
	Button takeItButton;
	[SerializeField]
	Button x2Button;

	// intialize
	void Awake(){
		// show interstitial
		StubManager.instance.ads.showInterstitial ();

		//
		double extraSeconds = DataManager.instance.data.coinsPerSecond > 0 ? DataManager.instance.data.totalCoins / DataManager.instance.data.coinsPerSecond : 0;

		// coins time factor
		double coins = extraSeconds / Random.Range (1, 2 + DataManager.instance.data.currentLevel);

		// no more unbounded
		if (coins < 100) {
			// Any result under 100 is replaced by a whole number from 50 to 99.
			coins = Random.Range (50, 100);
		}

		// minimum 1
		if (coins <= 0) {
			coins = 1;
		}

		// rounding
		rewardCoins = MyUtils.RoundUp (coins, 2);

		//
		coinsText.text = MyUtils.toString (rewardCoins);
	}

	//
	void Start() {
		takeItButton.onClick.AddListener (() => {
			takeIt ();
		});

		x2Button.onClick.AddListener (() => {
			x2 ();
		});
	}

	void takeIt(){
		DataManager.instance.data.totalCoins += rewardCoins;
		DataManager.instance.Save ();
		SoundManager.instance.buy ();
		bl_SceneLoaderUtils.GetLoader.LoadLevel ("Scene");
	}

	// x2 reward
	void x2(){
		// Only requests the video; the doubled coins come from x2Completed.
		StubManager.instance.ads.showRewardedVideo ();
	}

	public void x2Completed(){
		DataManager.instance.data.totalCoins += rewardCoins * 2;
		DataManager.instance.Save ();
		bl_SceneLoaderUtils.GetLoader.LoadLevel ("Scene");
	}
}
