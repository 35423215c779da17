/*
 * Shared constants and the first-run seeding routine. Emblem strings and UI colors are static
 * fields, so emblem edits live only in memory. AddStaticData fills the fresh Data held by
 * DataManager.instance with level thresholds, the three unit catalogs, five starting teams and
 * their emblems, saves it, and then computes team points. It appends to the lists, so it must run
 * once on an empty Data, as the first-run load does.
 */
using UnityEngine;

public static class StaticData {
	/// <summary>
	/// One emblem per team slot, with index 4 being the user's. Slots 2 and 3 are filled during
	/// seeding, and updateUserPrefs overwrites slot 4.
	/// </summary>
	public static string[] EMBLEMS=new string[]{"usa", "russia", "", "", "100"};

	/// <summary>
	/// Locked and unlocked pairs for each part of a unit row; the panel pair is identical, so
	/// locking never changes the panel color.
	/// </summary>
	public static Color UNLOCKED_PANEL_COLOR = MyUtils.getColor (41f, 41f, 41f, 255f);
	public static Color LOCKED_PANEL_COLOR = MyUtils.getColor (41f, 41f, 41f, 255f);
	public static Color UNLOCKED_OWN_COLOR = MyUtils.getColor (242f, 15f, 80f, 255f);
	public static Color LOCKED_OWN_COLOR = MyUtils.getColor (124f, 124f, 124f, 255f);
	public static Color UNLOCKED_NAME_COLOR = MyUtils.getColor (240f, 190f, 0f, 255f);
	public static Color LOCKED_NAME_COLOR = MyUtils.getColor (160f, 160f, 160f, 255f);
	public static Color UNLOCKED_CAPACITY_COLOR = MyUtils.getColor (39f, 66f, 66f, 255f);
	public static Color LOCKED_CAPACITY_COLOR = MyUtils.getColor (62f, 62f, 62f, 255f);
	public static Color UNLOCKED_CAPACITY_TEXT_COLOR = MyUtils.getColor (83f, 203f, 153f, 255f);
	public static Color LOCKED_CAPACITY_TEXT_COLOR = MyUtils.getColor (201f, 201f, 201f, 255f);
	public static Color UNLOCKED_PRICE_COLOR = MyUtils.getColor (30f, 33f, 33f, 255f);
	public static Color LOCKED_PRICE_COLOR = MyUtils.getColor (36f, 36f, 36f, 255f);
	public static Color UNLOCKED_PRICE_TEXT_COLOR = MyUtils.getColor (238f, 84f, 0f, 255f);
	public static Color LOCKED_PRICE_TEXT_COLOR = MyUtils.getColor (134f, 134f, 134f, 255f);
	public static Color UNLOCKED_BUY_COLOR = MyUtils.getColor (174f, 235f, 43f, 255f);
	public static Color LOCKED_BUY_COLOR = MyUtils.getColor (144f, 144f, 144f, 255f);
	public static Color UNLOCKED_SELL_COLOR = MyUtils.getColor (211f, 17f, 105f, 255f);
	public static Color LOCKED_SELL_COLOR = MyUtils.getColor (103f, 103f, 103f, 255f);

	public static void AddStaticData(){
		// levels
		double[] levels = new double[]{
			80, 90, 100, 110, 120, 
			140, 150, 160, 170, 180,
			200, 220, 240, 260, 280,
			320, 360, 400, 460, 500};
		// Twenty thresholds, one per level index 0 to 19, matching the twenty rows of the enemy
		// weight table.
		DataManager.instance.data.levels.AddRange (levels);

		// coins
		DataManager.instance.data.coinsPerSecond = 0f;

		// military units
		int baseMultiplier = 70;

		// army
		DataManager.instance.data.armyUnits.Add(new MachineUnit("squad", baseMultiplier*(1), 1f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("truck", baseMultiplier*(5), 3f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("hummee", baseMultiplier*(9), 5f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("artillery gun", baseMultiplier*(13), 7f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("anti tank", baseMultiplier*(17), 9f));

		DataManager.instance.data.armyUnits.Add(new MachineUnit("infantry", baseMultiplier*(21), 11f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("air defense", baseMultiplier*(25), 13f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("tank", baseMultiplier*(29), 15f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("propeller gun", baseMultiplier*(33), 17f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("missile system", baseMultiplier*(37), 19f));
		DataManager.instance.data.armyUnits.Add(new MachineUnit("anti aircraft", baseMultiplier*(40), 21f));


		// airforce
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("missiles", baseMultiplier*(43), 23f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("drone", baseMultiplier*(47), 25f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("helicopter", baseMultiplier*(50), 27f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("fighter jet", baseMultiplier*(53), 29f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("attack copter", baseMultiplier*(57), 31f));

		DataManager.instance.data.airforceUnits.Add(new MachineUnit("bomber", baseMultiplier*(60), 33f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("transporter", baseMultiplier*(63), 35f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("interceptor", baseMultiplier*(67), 37f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("heavy copter", baseMultiplier*(70), 39f));
		DataManager.instance.data.airforceUnits.Add(new MachineUnit("air command", baseMultiplier*(73), 41f));


		// navy
		DataManager.instance.data.navyUnits.Add(new MachineUnit("assault boat", baseMultiplier*(77), 43f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("hover craft", baseMultiplier*(80), 45f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("landing craft", baseMultiplier*(83), 47f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("frigete", baseMultiplier*(87), 49f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("cruiesr", baseMultiplier*(90), 51f));

		DataManager.instance.data.navyUnits.Add(new MachineUnit("battle ship", baseMultiplier*(93), 53f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("submavine", baseMultiplier*(97), 55f));
		DataManager.instance.data.navyUnits.Add(new MachineUnit("carreir", baseMultiplier*(100), 57f));


		//
		Team t1 = new Team(string.Empty, 4, 0, 2, 0, 0, 0, 0);
		// Together with the line above, these starting strengths give points 14, 6, 2, 1 and 0 for
		// slots 0 to 4, since a squad is worth 1, a tank 3 and a missile 5.
		Team t2 = new Team(string.Empty, 3, 1, 0, 0, 0, 0, 0);
		Team t3 = new Team(string.Empty, 2, 0, 0, 0, 0, 0, 0);
		Team t4 = new Team(string.Empty, 1, 0, 0, 0, 0, 0, 0);
		Team t5 = new Team(string.Empty, 0, 0, 0, 0, 0, 0, 0);

		// Five placeholder teams are added first because the list indexer cannot assign past the
		// end; they are replaced straight after by the five built above.
		for(int i=0; i<Data.totalTeams; i++){
			DataManager.instance.data.teams.Add (new Team ());
		}

		DataManager.instance.data.teams[0] = t1;
		DataManager.instance.data.teams[1] = t2;
		DataManager.instance.data.teams[2] = t3;
		DataManager.instance.data.teams[3] = t4;
		DataManager.instance.data.teams[4] = t5;

		// Team does not override equality, so IndexOf matches by reference and returns 4: the
		// zero-point team is the user's.
		DataManager.instance.data.userIndex = DataManager.instance.data.teams.IndexOf(t5);

		// Integer range gives 0 to 12, so slots 2 and 3 get two consecutive numbers as strings,
		// for example 7 and 8.
		int emblemIndex = Random.Range (0, 13);
		StaticData.EMBLEMS [2] = emblemIndex + "";
		StaticData.EMBLEMS [3] = (emblemIndex+1) + "";

		for(int i=0; i<Data.totalTeams; i++){
			// Copies the emblem strings into each team so they are saved with the Data.
			DataManager.instance.data.teams [i].emblem = StaticData.EMBLEMS [i];
		}

		DataManager.instance.Save ();

		foreach (Team t in DataManager.instance.data.teams) {
			t.calculatePoints ();
		}
	}
}
