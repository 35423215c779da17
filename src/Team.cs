/*
 * Holds a team's unit counts and score and makes teams sortable by strength. calculatePoints
 * weighs each unit type by odd factors, from 1 for squads to 13 for carriers. CompareTo orders
 * teams ascending by those points, breaking ties by unit counts from carriers down to squads and
 * then by rank. Points are not updated when counts change, so callers recompute them after edits.
 */
using System;

[Serializable]
public class Team : IComparable<Team> {
	public int rank;
	// personal
	public string emblem;
	public int armySquad, armyTank, armyMissile;
	public int airforceJet, airforceCopter;
	public int navySubmarine, navyCarrier;
	public int points;

	public Team(){
		rank = 0;

		emblem = "star";

		armySquad = 0;
		armyTank = 0;
		armyMissile = 0;

		airforceJet = 0;
		airforceCopter = 0;

		navySubmarine = 0;
		navyCarrier = 0;

		points = 0;
	}

	public Team(string emblem, int armySquad, int armyTank, int armyMissile,
		int airforceJet, int airforceCopter,
		int navySubmarine, int navyCarrier) {
		rank = 0;

		this.emblem = emblem;

		this.armySquad = armySquad;
		this.armyTank = armyTank;
		this.armyMissile = armyMissile;

		this.airforceJet = airforceJet;
		this.airforceCopter = airforceCopter;

		this.navySubmarine = navySubmarine;
		this.navyCarrier = navyCarrier;

		points = 0;
	}

	/// <summary>
	/// Replaces the emblem and counts but leaves rank and points as they were; calculatePoints is
	/// needed afterwards.
	/// </summary>
	public void setStaticData(string emblem, int armySquad, int armyTank, int armyMissile,
		int airforceJet, int airforceCopter,
		int navySubmarine, int navyCarrier) {
		this.emblem = emblem;

		this.armySquad = armySquad;
		this.armyTank = armyTank;
		this.armyMissile = armyMissile;

		this.airforceJet = airforceJet;
		this.airforceCopter = airforceCopter;

		this.navySubmarine = navySubmarine;
		this.navyCarrier = navyCarrier;
	}

	public void calculatePoints(){
		int totalPoints = 0;

		totalPoints += armySquad;
		totalPoints += armyTank * 3;
		totalPoints += armyMissile * 5;

		totalPoints += airforceJet * 7;
		totalPoints += airforceCopter * 9;

		totalPoints += navySubmarine * 11;
		totalPoints += navyCarrier * 13;

		// Clamps a negative sum to 0, such as after reset, where every count is -1 and the total
		// is -49.
		if (totalPoints < 0) {
			totalPoints = 0;
		}

		points = totalPoints;
	}

	public int CompareTo(Team other){
		if (other == null) {
			return 1;
		}

		// points
		if(points != other.points) {
			// The result is positive when this team has more points, so an ascending sort puts the
			// highest-scoring team last.
			return points - other.points;
		}

		// navy
		if (navyCarrier != other.navyCarrier) {
			return navyCarrier - other.navyCarrier;
		} else if (navySubmarine != other.navySubmarine) {
			return navySubmarine - other.navySubmarine;
		}

		// air force
		else if (airforceCopter != other.airforceCopter) {
			return airforceCopter - other.airforceCopter;
		} else if (airforceJet != other.airforceJet) {
			return airforceJet - other.airforceJet;
		}

		// army

		else if (armyMissile != other.armyMissile) {
			return armyMissile - other.armyMissile;
		} else if (armyTank != other.armyTank) {
			return armyTank - other.armyTank;
		} else if (armySquad != other.armySquad) {
			return armySquad - other.armySquad;
		}

		// rank
		else {
			return rank - other.rank;
		}
	}

	public void reset(){
		// Sets -1 in every count and in rank and points, unlike the constructor's zeros. points
		// stays -1 until calculatePoints clamps it to 0.
		rank = -1;

		emblem = "star";

		armySquad = -1;
		armyTank = -1;
		armyMissile = -1;

		airforceJet = -1;
		airforceCopter = -1;

		navySubmarine = -1;
		navyCarrier = -1;

		points = -1;
	}
}
