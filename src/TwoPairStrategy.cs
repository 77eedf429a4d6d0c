/*
 * Scores two pair from the two largest value groups, returning the first group, any wilds and the
 * second group as the scored cards.
 */
using System.Linq;

public class TwoPairStrategy : ScoreStrategy
{
    public TwoPairStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;
        
        var groups = cards.ValueMap.Values.ToList();
        var first = groups[0];
        
        int pairTotal = first.Count + wilds.Count;
        int wildsTotal = wilds.Count;
        
        // Wilds are counted twice in this sum, so with no wilds the largest group must hold
        // exactly two cards, and the next check then needs the second group to hold two as well.
        if (pairTotal + wildsTotal == 2)
        {
            var second = groups[1];
            var pairB = second.Count;

            if (pairB == 2)
            {
                return new ScoreObject(values.TwoPair, first.Concat(wilds).Concat(second).ToList());
            }
        }

        return null;
    }
}
