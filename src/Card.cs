/*
 * Represents a playing card by an optional suit and value, where a card with neither is a joker;
 * equality and hashing compare only those two fields, so all jokers count as equal.
 */
using System;
using UnityEngine;

[Serializable]
public class Card
{
    public readonly CardSuit? Suit;
    public readonly CardValue? Value;
    /// <summary>
    /// Deck sets this on the cards it builds, and it decides whether a discarded card is kept for
    /// reuse.
    /// </summary>
    public bool HasDeck = false;

    public Card()
        : this(null, null)
    {
    }

    public Card(CardSuit? suit, CardValue? value)
    {
        Suit = suit;
        Value = value;
    }

    public static Card NewJoker() {
        return new Card();
    }

    public bool IsJoker() {
        return !Suit.HasValue && !Value.HasValue;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != typeof(Card))
        {
            return false;
        }

        Card other = (Card)obj;
        return Suit == other.Suit && Value == other.Value;
    }

    public override int GetHashCode()
    {
        // A null nullable hashes to 0, so every joker hashes to 0.
        return Suit.GetHashCode() ^ Value.GetHashCode();
    }

    public override string ToString()
    {
        return IsJoker() ? "Joker" : string.Format("{0} of {1}", Value, Suit);
    }
}
