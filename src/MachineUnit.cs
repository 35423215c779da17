/*
 * One purchasable unit: its title, owned count, current price and per-unit earning. Its price
 * rises about 16.7% on each buy and falls the same way on each sell.
 */
using UnityEngine;
using System;

[Serializable]
public class MachineUnit {
	public string icon;

	public string title;
	public int own;
	public double price;
	public double capacity;
	public const float multiplier = 0.167f;

	public bool locked;

	public MachineUnit(){
		icon = string.Empty;

		title = "-";
		own = 0;
		price = 0;
		capacity = 0;

		locked = false;
	}

	public MachineUnit(string title, double price, double earning){
		icon = string.Empty;

		this.title = title;
		own = 0;
		this.price = price;
		capacity = earning;

		locked = false;
	}

	public void reset(){
		icon = string.Empty;

		own = 0;
		price = 0;
		capacity = 0;

		locked = false;
	}

	//
	public void postBuy(){
		price = nextPrice ();
	}

	public double nextPrice(){
		// The value is cast to float and then rounded down: 70 becomes floor(81.69) = 81.
		return Math.Floor ((float)(price + (price*multiplier)));
	}

	public void postSell(){
		price = previousPrice ();
	}

	public double previousPrice(){
		double prev = Math.Floor ((float)(price - (price*multiplier)));

		// Keeps the price at least 1: from 1 the formula gives floor(0.833) = 0, so 1 is returned.
		if (prev <= 0) {
			prev = 1;
		}

		return prev;
	}
}
