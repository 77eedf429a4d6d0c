using System.Linq;

public class TwoPairStrategy : ScoreStrategy
{
    public TwoPairStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var wilds = cards.Wilds;
        
        var values2 = cards.ValueMap.Values.ToList();
        var values2a = values2[0];
        
        // Jokers are counted twice here, once in pairTotal and again in wildsTotal.
        int pairTotal = values2a.Count + wilds.Count;
        int wildsTotal = wilds.Count;
        
        // With no jokers this needs a largest group of two; any joker pushes the sum past 2.
        if (pairTotal + wildsTotal == 2)
        {
            var values2b = values2[1];
            var pairB = values2b.Count;

            // The second group must itself be a real pair with no joker.
            if (pairB == 2)
            {
                return new ScoreObject(values.TwoPair, values2a.Concat(wilds).Concat(values2b).ToList());
            }
        }

        return null;
    }
}
