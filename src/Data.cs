/*
 * Holds the whole saved game state: coins, earning rate, level thresholds, the three unit catalogs
 * with their owned counts, five teams, purchase, UI and rating flags, and the player's name and
 * emblem. The constructor only creates empty lists and starting values. The unit catalogs, levels
 * and teams are filled afterwards by StaticData.AddStaticData on first run, and the object is
 * saved and loaded as one piece.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
[Serializable]
public class Data {
	// user prefs
	public bool userPrefs;

	// basic stats
	public double totalCoins;
	public double netWorth;
	public double coinsPerSecond;

	// levels
	public List<double> levels;
	public int currentLevel;

	// army
	public int lockedArmyIndex;
	public List<MachineUnit> armyUnits;
	public int ownedArmyUnits;

	// airforce
	public int lockedAirforceIndex;
	public List<MachineUnit> airforceUnits;
	public int ownedAirforceUnits;

	// navy
	public int lockedNavyIndex;
	public List<MachineUnit> navyUnits;
	public int ownedNavyUnits;

	// teams
	public List<Team> teams;
	public int userIndex;
	/// <summary>
	/// Fixed team count: team loops run over indexes 0 to 4, so the teams list must hold at least
	/// five entries.
	/// </summary>
	public const int totalTeams = 5;

	// IAP
	public IapData iapData;

	// ui
	public UIData uiData;

	// rate
	public bool isRated;

	// games
	public string name;
	public string emblem;

	//
	public Data(){
		// army
		lockedArmyIndex = 3;
		armyUnits = new List<MachineUnit> ();

		// airforce
		lockedAirforceIndex = 1;
		airforceUnits = new List<MachineUnit> ();

		// navy
		lockedNavyIndex = 0;
		navyUnits = new List<MachineUnit> ();

		// teams
		teams = new List<Team> ();
		userIndex = 0;

		// user prefs
		userPrefs = false;

		// basic
		totalCoins = 0f;
		coinsPerSecond = 1f;

		// levels
		levels = new List<double>();
		currentLevel = 0;

		// owns
		ownedArmyUnits = ownedAirforceUnits = ownedNavyUnits = 0;

		// purchases
		iapData = new IapData ();

		// ui prefs
		uiData = new UIData ();

		// rate
		isRated = false;

		// games
		name = "John";
		emblem = "100";
	}

	// update
	public void updateUserPrefs(string _name, string _emblem){
		name = _name;
		emblem = _emblem;
		// Slot 4 of the shared emblem table is the user's slot, so the table follows the new
		// emblem too.
		StaticData.EMBLEMS [4] = _emblem;

		Debug.Log ("name=" + name + ", emblem=" + emblem);
	}
}
