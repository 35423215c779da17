/*
 * Handles buying and selling units in the army, air force and navy catalogs. The six methods share
 * one pattern and differ only in which list and owned counter they touch. A buy checks coins
 * against the unit's current price, raises the earning rate, moves the price into net worth,
 * raises the price, saves, refreshes the views and plays a sound. A sell refunds a lowered price
 * and reverses those steps. Both do nothing while the game is paused.
 */
using UnityEngine;

public class MachineController : MvcBehaviour {

	// buy
	public void buyArmyUnit(int index){
		// While paused, every button here is ignored silently, with no message or sound.
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("buyArmyUnit?" + index);

		//
		if (DataManager.instance.data.totalCoins >= DataManager.instance.data.armyUnits [index].price) {
			Debug.Log ("buyArmyUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond += DataManager.instance.data.armyUnits [index].capacity;
			// Coins and net worth use the price before the raise, so postBuy must come after these
			// lines. Example: a squad at 70 coins moves 70 into net worth and lifts the next price
			// to 81.
			DataManager.instance.data.totalCoins -= DataManager.instance.data.armyUnits [index].price;
			DataManager.instance.data.netWorth += DataManager.instance.data.armyUnits [index].price;

			//
			DataManager.instance.data.ownedArmyUnits++;
			DataManager.instance.data.armyUnits [index].own++;
			DataManager.instance.data.armyUnits [index].postBuy();

			DataManager.instance.Save ();

			//
			App.view.machine.refreshArmy (index);
			App.view.table.refresh();

			SoundManager.instance.buy ();

			// An interstitial shows on every third unit owned in this branch, at 3, 6, 9 and so
			// on. Selling lowers the count, so re-buying can reach a multiple again.
			if (DataManager.instance.data.ownedArmyUnits >= 3 && DataManager.instance.data.ownedArmyUnits % 3 == 0) {
				StubManager.instance.ads.showInterstitial ();
			}
		} else {
			// A failed buy changes no state and saves nothing.
			CustomMessage.instance.show ("Not enough money to buy it");
			SoundManager.instance.locked ();
		}
	}

	public void buyAirforceUnit(int index){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("buyAirforceUnit?" + index);

		//
		if (DataManager.instance.data.totalCoins >= DataManager.instance.data.airforceUnits [index].price) {
			Debug.Log ("buyAirforceUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond += DataManager.instance.data.airforceUnits [index].capacity;
			DataManager.instance.data.totalCoins -= DataManager.instance.data.airforceUnits [index].price;
			DataManager.instance.data.netWorth += DataManager.instance.data.airforceUnits [index].price;

			//
			DataManager.instance.data.ownedAirforceUnits++;
			DataManager.instance.data.airforceUnits [index].own++;
			DataManager.instance.data.airforceUnits [index].postBuy ();

			DataManager.instance.Save ();

			//
			App.view.machine.refreshAirforce (index);
			App.view.table.refresh();

			SoundManager.instance.buy ();

			if (DataManager.instance.data.ownedAirforceUnits >= 3 && DataManager.instance.data.ownedAirforceUnits % 3 == 0) {
				StubManager.instance.ads.showInterstitial ();
			}
		} else {
			CustomMessage.instance.show ("Not enough money to buy it");
			SoundManager.instance.locked ();
		}
	}

	public void buyNavyUnit(int index){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("buyNavyUnit?" + index);

		//
		if (DataManager.instance.data.totalCoins >= DataManager.instance.data.navyUnits [index].price) {
			Debug.Log ("buyNavyeUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond += DataManager.instance.data.navyUnits [index].capacity;
			DataManager.instance.data.totalCoins -= DataManager.instance.data.navyUnits [index].price;
			DataManager.instance.data.netWorth += DataManager.instance.data.navyUnits [index].price;

			//
			DataManager.instance.data.ownedNavyUnits++;
			DataManager.instance.data.navyUnits [index].own++;
			DataManager.instance.data.navyUnits [index].postBuy ();

			DataManager.instance.Save ();

			//
			App.view.machine.refreshNavy (index);
			App.view.table.refresh();

			SoundManager.instance.buy ();

			if (DataManager.instance.data.ownedNavyUnits >= 3 && DataManager.instance.data.ownedNavyUnits % 3 == 0) {
				StubManager.instance.ads.showInterstitial ();
			}
		} else {
			CustomMessage.instance.show ("Not enough money to buy it");
			SoundManager.instance.locked ();
		}
	}

	// sell
	public void sellArmyUnit(int index){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("sellArmyUnit?" + index);

		//
		if (DataManager.instance.data.armyUnits [index].own > 0) {
			Debug.Log ("sellArmyUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond -= DataManager.instance.data.armyUnits [index].capacity;
			// The refund is previousPrice of the current price, read before postSell lowers it.
			// Example: a squad bought at 70 now costs 81, so selling refunds 67 and its price
			// drops to 67.
			DataManager.instance.data.totalCoins += DataManager.instance.data.armyUnits [index].previousPrice();

			//
			DataManager.instance.data.ownedArmyUnits--;
			DataManager.instance.data.armyUnits [index].own--;
			DataManager.instance.data.armyUnits [index].postSell ();
			// Runs after postSell, so net worth drops by the lowered price: 67 in the squad
			// example.
			DataManager.instance.data.netWorth -= DataManager.instance.data.armyUnits [index].price;

			DataManager.instance.Save ();

			//
			App.view.machine.refreshArmy (index);
			App.view.table.refresh();

			// Selling plays the same sound as buying.
			SoundManager.instance.buy ();
		} else {
			CustomMessage.instance.show ("You don't own it");
			SoundManager.instance.locked ();
		}
	}

	public void sellAirforceUnit(int index){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("sellAirforceUnit?" + index);

		//
		if (DataManager.instance.data.airforceUnits [index].own > 0) {
			Debug.Log ("sellAirforceUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond -= DataManager.instance.data.airforceUnits [index].capacity;
			DataManager.instance.data.totalCoins += DataManager.instance.data.airforceUnits [index].previousPrice();

			//
			DataManager.instance.data.ownedAirforceUnits--;
			DataManager.instance.data.airforceUnits [index].own--;
			DataManager.instance.data.airforceUnits [index].postSell ();
			DataManager.instance.data.netWorth -= DataManager.instance.data.airforceUnits [index].price;

			DataManager.instance.Save ();

			//
			App.view.machine.refreshAirforce (index);
			App.view.table.refresh();

			SoundManager.instance.buy ();
		} else {
			CustomMessage.instance.show ("You don't own it");
			SoundManager.instance.locked ();
		}
	}

	public void sellNavyUnit(int index){
		if (DataManager.instance.data.uiData.pause) {
			return;
		}

		Debug.Log ("sellNavyUnit?" + index);

		//
		if (DataManager.instance.data.navyUnits [index].own > 0) {
			Debug.Log ("sellNavyUnit" + index);

			//
			DataManager.instance.data.coinsPerSecond -= DataManager.instance.data.navyUnits [index].capacity;
			DataManager.instance.data.totalCoins += DataManager.instance.data.navyUnits [index].previousPrice();

			//
			DataManager.instance.data.ownedNavyUnits--;
			DataManager.instance.data.navyUnits [index].own--;
			DataManager.instance.data.navyUnits [index].postSell ();
			DataManager.instance.data.netWorth -= DataManager.instance.data.navyUnits [index].price;

			DataManager.instance.Save ();

			//
			App.view.machine.refreshNavy (index);
			App.view.table.refresh();

			SoundManager.instance.buy ();
		} else {
			CustomMessage.instance.show ("You don't own it");
			SoundManager.instance.locked ();
		}
	}
}
