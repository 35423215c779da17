/*
 * Grows the computer-controlled teams each time Distribute is called. The current level picks a
 * row of the weight table, and each nonzero weight adds a random number of that unit to every team
 * except the user's. The updated state is then saved, every team's points are recomputed and the
 * table view is refreshed. Like the data holder, it keeps a single instance that survives scene
 * loads.
 */
using UnityEngine;

public class EnemyOwn : MvcBehaviour {
	public static EnemyOwn instance;

	/// <summary>
	/// One row per level (20 rows, index 0 to 19). Columns run in order squad, tank, missile, jet,
	/// copter, submarine, carrier, and a zero column leaves that unit unchanged.
	/// </summary>
	int[,] weight = new int[,] {
		{1, 0, 0, 0, 0, 0, 0},
		{3, 0, 0, 0, 0, 0, 0},
		{4, 0, 0, 0, 0, 0, 0},
		{5, 3, 0, 0, 0, 0, 0},
		{6, 4, 1, 0, 0, 0, 0},
		{8, 5, 2, 0, 0, 0, 0},
		{10, 6, 3, 1, 0, 0, 0},
		{13, 7, 4, 3, 1, 0, 0},
		{13, 10, 5, 4, 2, 0, 0},
		{15, 11, 5, 5, 3, 0, 0},

		{20, 15, 10, 6, 4, 0, 0},
		{25, 20, 10, 8, 6, 0, 0},
		{30, 24, 12, 10, 9, 0, 0},
		{31, 30, 16, 12, 10, 1, 1},
		{33, 30, 20, 13, 11, 4, 2},

		{45, 35, 25, 15, 12, 5, 3},
		{50, 40, 30, 20, 16, 9, 5},
		{55, 45, 35, 25, 20, 13, 7},
		{65, 55, 45, 35, 23, 16, 11},
		{75, 65, 55, 45, 26, 19, 16},
	};

	// intialize
	void Awake() {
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

	public void Distribute(){
		int currentLevel = DataManager.instance.data.currentLevel;
		// currentLevel must lie in 0..19 or the row lookup throws. Example: level 3 passes 5, 3,
		// 0, 0, 0, 0, 0.
		own (weight [currentLevel, 0], weight [currentLevel, 1], weight [currentLevel, 2],
			weight [currentLevel, 3], weight [currentLevel, 4], weight [currentLevel, 5],
			weight [currentLevel, 6]);
	}

	void own(int squad, int tank, int missile, int jet, int copter, int submarine, int carrier){
		//
		if (squad > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					// Integer Random.Range excludes its upper bound, so each team gains 1 to
					// squad+1; with squad 5 that is 1 to 6.
					DataManager.instance.data.teams [i].armySquad += Random.Range (0, squad + 1) + 1;
				}
			}
		}
		if (tank > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					DataManager.instance.data.teams [i].armyTank += Random.Range (0, tank + 1) + 1;
				}
			}
		}
		if (missile > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					DataManager.instance.data.teams [i].armyMissile += Random.Range (0, missile + 1) + 1;
				}
			}
		}

		// airforce
		if (jet > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					DataManager.instance.data.teams [i].airforceJet += Random.Range (0, jet + 1) + 1;
				}
			}
		}
		if (copter > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					DataManager.instance.data.teams [i].airforceCopter += Random.Range (0, copter + 1) + 1;
				}
			}
		}

		// navy
		if (submarine > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					// There is no +1 here, unlike the land and air units, so a team may gain zero:
					// with submarine 1 the gain is 0 or 1.
					DataManager.instance.data.teams [i].navySubmarine += Random.Range (0, submarine + 1);
				}
			}
		}
		if (carrier > 0) {
			for (int i = 0; i < Data.totalTeams; i++) {
				if (i != DataManager.instance.data.userIndex) {
					DataManager.instance.data.teams [i].navyCarrier += Random.Range (0, carrier + 1);
				}
			}
		}

		DataManager.instance.Save ();

		foreach (Team t in DataManager.instance.data.teams) {
			t.calculatePoints ();
		}

		App.view.table.refresh ();
	}
}
