/*
 * Sorts a hand into jokers, which are treated as wilds, and the remaining cards, then groups those
 * cards by suit and by value. Scoring strategies read the first entries of ValueMap as the largest
 * groups.
 */
using System.Collections.Generic;
using System.Linq;

public class CardGrouping
{
    public List<Card> Cards;
    public List<Card> Wilds;
    public Dictionary<CardSuit, List<Card>> SuitMap;
    public Dictionary<CardValue, List<Card>> ValueMap;

    public CardGrouping(List<Card> cards)
    {
        Cards = cards;

        var normals = cards.Where(x => !x.IsJoker());
        Wilds = cards.Where(x => x.IsJoker()).ToList();

        SuitMap = normals.GroupBy(x => x.Suit.Value)
            .OrderByDescending(x => x.Count())
            .ToDictionary(x => x.Key, x => x.ToList());

        // Groups are added largest first, and equal sizes go in descending value order, so a pair
        // of kings comes before a pair of fives.
        ValueMap = normals.GroupBy(x => x.Value.Value)
            .OrderByDescending(x => x.Count())
                .ThenByDescending(x => x.Key)
            .ToDictionary(x => x.Key, x => x.ToList());
    }
}
