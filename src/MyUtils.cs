using System;
using System.Globalization;
using UnityEngine;

public static class MyUtils {
	// Colours given with 0 to 255 for each channel.
	public static Color getColor(float r, float g, float b, float a){
		return new Color (r / 255f, g / 255f, b / 255f, a / 255f);
	}

	// Rounds up to the given number of decimals; decimal keeps 1.1 from becoming 1.11.
	public static double RoundUp(double value, int digits){
		decimal scale = (decimal)Math.Pow (10, digits);
		return (double)(Math.Ceiling ((decimal)value * scale) / scale);
	}

	// Coin amounts: whole numbers below 1000, then K, M and B with at most two decimals.
	public static string toString(double value){
		string[] units = new string[]{ "", "K", "M", "B" };
		int unit = 0;
		while (value >= 1000 && unit < units.Length - 1) {
			value /= 1000;
			unit++;
		}
		if (unit == 0) {
			return Math.Floor (value).ToString (CultureInfo.InvariantCulture);
		}
		return (Math.Floor (value * 100) / 100).ToString ("0.##", CultureInfo.InvariantCulture) + units [unit];
	}
}
