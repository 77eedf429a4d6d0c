using UnityEngine;
using System;

/*
 *  Hold the values for a hand
 */
[Serializable]
public class HandValue {
	public string Label;
		
	// Total points the hand is worth.
	public int Score;

	// Attached multiplier.
	public int Multiplier;

	/// <summary>
	/// High-value hands get the deluxe play animation and a bonus of 10 × level.
	/// </summary>
	public bool HighValue;

	public HandValue(string label, int score, int multiplier = 1, bool highValue = false) {
		this.Label = label;
		this.Score = score;
		this.Multiplier = multiplier;
		this.HighValue = highValue;
	}

	public override string ToString() {
		return string.Format("{0}", Label);
	}
}
