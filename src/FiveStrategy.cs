/*
 * Scores five of a kind when the largest value group plus the wilds makes all five cards.
 */
using System.Linq;

public class FiveStrategy : ScoreStrategy
{
    public FiveStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;
        int count = 0;

        // ValueMap is empty when all five cards are jokers, and then the count stays 0 so the five
        // wilds alone match.
        if (cards.ValueMap.Count != 0)
        {
            var max = cards.ValueMap.First().Value;
            count = max.Count;
        }
        
        if (count + wilds.Count == 5)
        {
            return new ScoreObject(values.FiveOfAKind, cards.Cards);
        }

        return null;
    }
}
