/*
 * A scored hand: its label, base score, cards, the multiplier applied to it and the multiplier it
 * hands on to the next play. FinalScore is the base score times the attached multiplier.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ScoreObject
{
    public string Name;

    public int Score;

    public List<Card> Cards;

    /// <summary>
    /// Set by Score.Play from the running multiplier before the score is added.
    /// </summary>
    public int AttachedMultiplier = 1;

    /// <summary>
    /// Granted by this hand's HandValue and becomes the multiplier for the following play.
    /// </summary>
    public int ScoreMultiplier;

    public HandValue HandValue;
    
    public ScoreObject(HandValue hand, List<Card> cards)
    {
        Name = hand.Label;
        Score = hand.Score;
        ScoreMultiplier = hand.Multiplier;
        Cards = cards;
        HandValue = hand;
    }

    public int FinalScore
    {
        get
        {
            // For example, Score 40 with an attached multiplier of 3 gives 120.
            return Score * AttachedMultiplier;
        }
    }

    public bool HasWild
    {
        get
        {
            foreach (Card card in Cards)
            {
                if (card.IsJoker())
                    return true;
            }

            return false;
        }
    }

    public void AttachMultiplier(int mult)
    {
        AttachedMultiplier = mult;
    }

    public override string ToString()
    {
        return string.Format("{0} {1} x{2}", Name, Score, ScoreMultiplier);
    }

    public override bool Equals (object obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (ReferenceEquals (this, obj))
        {
            return true;
        }
        if (obj.GetType () != typeof(ScoreObject))
        {
            return false;
        }
        var other = (ScoreObject)obj;
        // Cards and ScoreMultiplier are not compared, so equal hands made from different cards are
        // equal.
        return Name == other.Name && Score == other.Score && AttachedMultiplier == other.AttachedMultiplier;
    }

    public override int GetHashCode ()
    {
        return (Name != null ? Name.GetHashCode() : 0) ^ Score.GetHashCode() ^ AttachedMultiplier.GetHashCode();
    }
}
