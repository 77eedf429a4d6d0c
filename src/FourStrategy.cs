/*
 * Scores four of a kind when the largest value group plus the wilds totals exactly four, scoring
 * only those cards and not the fifth.
 */
using System.Linq;

public class FourStrategy : ScoreStrategy
{
    public FourStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;

        var max = cards.ValueMap.First().Value;
        int maxCount = max.Count;
        
        if (maxCount + wilds.Count == 4)
        {
            return new ScoreObject(values.FourOfAKind, max.Concat(wilds).ToList());
        }

        return null;
    }
}
