using System.Collections.Generic;
using System.Linq;

public static class Helpers
{
    /// <summary>
    /// The value under the key, or the default (null) when there is none.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> map, TKey key)
    {
        TValue value;
        map.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// All normal cards share one suit; jokers take whatever suit is needed.
    /// </summary>
    public static bool HasFlush(CardGrouping cards)
    {
        return cards.SuitMap.Count <= 1;
    }

    /// <summary>
    /// Five consecutive values with no pair, jokers filling the gaps; the ace is high or low.
    /// </summary>
    public static bool HasStraight(CardGrouping cards)
    {
        if (cards.ValueMap.Values.Any(x => x.Count > 1))
        {
            return false;
        }

        var ranks = cards.ValueMap.Keys.Select(x => (int) x).ToList();
        if (ranks.Count == 0 || ranks.Max() - ranks.Min() <= 4)
        {
            return true;
        }

        // The ace below the two.
        var low = ranks.Select(x => x == (int) CardValue.Ace ? -1 : x).ToList();
        return low.Max() - low.Min() <= 4;
    }
}
