/*
 * Scores three of a kind when the largest value group plus the wilds totals exactly three, scoring
 * only those cards.
 */
using System.Linq;

public class TripStrategy : ScoreStrategy
{
    public TripStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;
        
        var max = cards.ValueMap.First().Value;
        int maxCount = max.Count;
        
        if (maxCount + wilds.Count == 3)
        {
            return new ScoreObject(values.ThreeOfAKind, max.Concat(wilds).ToList());
        }

        return null;
    }
}
