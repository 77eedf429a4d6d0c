/*
 * Default label, score, multiplier and high-value flag for each hand from Ace High to Five of a
 * Kind, held by God and passed by UIHand when scoring. Straight and above are high value, which
 * picks the deluxe play animation and a bonus.
 */
using UnityEngine;
using System;

/*
 *  Hold the values for a hand
 */
[Serializable]
public class HandValues {
	public HandValue AceHigh = new HandValue("Ace High", 0);
	public HandValue Pair = new HandValue("Pair", 1);
	public HandValue TwoPair = new HandValue("Two Pair", 3, 2);
	public HandValue ThreeOfAKind = new HandValue("Three of a Kind", 5, 2);
	public HandValue Straight = new HandValue("Straight", 10, 3, true);
	public HandValue Flush = new HandValue("Flush", 12, 4, true);
	public HandValue FullHouse = new HandValue("Full House", 15, 5, true);
	public HandValue FourOfAKind = new HandValue("Four of a Kind", 18, 5, true);
	public HandValue StraightFlush = new HandValue("Straight Flush", 25, 10, true);
	public HandValue FiveOfAKind = new HandValue("Five of a Kind", 40, 20, true);
}
