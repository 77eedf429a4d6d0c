/*
 * Detects a full house by spending wild cards to fill the two largest value groups of a
 * CardGrouping. Wilds first raise the largest group to three cards, then the second group to two,
 * and the hand fails as soon as a needed wild is missing.
 */
using System.Linq;

public class BoatStrategy : ScoreStrategy
{
    public BoatStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        int wildsTotal = cards.Wilds.Count;

        var first = cards.ValueMap.ElementAt(0).Value;
        var second = cards.ValueMap.ElementAt(1).Value;

        int firstCount = first.Count;
        int secondCount = second.Count;

        // For example, group sizes 3 and 1 with one wild: the first loop spends nothing, and the
        // second spends the wild to make 2.
        for (; firstCount < 3; firstCount++)
        {
            if (wildsTotal-- == 0)
            {
                return null;
            }
        }

        for (; secondCount < 2; secondCount++)
        {
            if (wildsTotal-- == 0)
            {
                return null;
            }
        }
        
        return new ScoreObject(values.FullHouse, cards.Cards);
    }
}
