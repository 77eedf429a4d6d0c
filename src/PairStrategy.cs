/*
 * Scores a pair when the largest value group plus the wilds totals exactly two, such as two
 * natural cards, or a single card and one wild.
 */
using System.Linq;

public class PairStrategy : ScoreStrategy
{
    public PairStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;
        
        var max = cards.ValueMap.First().Value;
        int maxCount = max.Count;
        
        int total = maxCount + wilds.Count;
        if (total == 2)
        {
            return new ScoreObject(values.Pair, max.Concat(wilds).ToList());
        }

        return null;
    }
}
