using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared helpers.
/// </summary>
public static class Methods {

	public static void playSound (AudioSource sound) {
		sound.Play ();
	}

	/// <summary>
	/// The non-empty subsets of the digits, shortest first and in digit order within a length:
	/// "012" gives 0, 1, 2, 01, 02, 12, 012.
	/// </summary>
	public static List<string> generateSubset (string digits) {
		List<string> subsets = new List<string> ();
		for (int mask = 1; mask < (1 << digits.Length); mask++) {
			string subset = "";
			for (int i = 0; i < digits.Length; i++) {
				if ((mask & (1 << i)) != 0)
					subset += digits [i];
			}
			subsets.Add (subset);
		}
		subsets.Sort ((a, b) => a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal (a, b));
		return subsets;
	}

	public static bool isPaused () {
		return Time.timeScale == 0f;
	}

	/// <summary>
	/// A whole number from min to max, both included.
	/// </summary>
	public static int getRandomNumber (int min, int max) {
		return Random.Range (min, max + 1);
	}

	/// <summary>
	/// How far value has come from max toward min: 0 at max, 1 at min.
	/// </summary>
	public static float getPercentage (float min, float max, float value) {
		return (max - value) / (max - min);
	}

	public static GameObject getPlayer () {
		return GameObject.FindGameObjectWithTag ("Player");
	}
}
