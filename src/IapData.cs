/*
 * Serializable flag recording whether the ad purchase was bought; it is false by default.
 */
using System;

[Serializable]
public class IapData {
	public bool adsBought;

	public IapData(){
		adsBought = false;
	}

	public IapData(bool adsBought){
		this.adsBought = adsBought;
	}
}
