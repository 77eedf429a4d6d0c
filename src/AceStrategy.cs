/// <summary>
/// Last-resort scorer that scores a hand holding exactly one ace and no wild cards as ace high,
/// counting only the ace; otherwise it returns null.
/// </summary>
public class AceStrategy : ScoreStrategy
{
    public AceStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        var aces = cards.ValueMap.GetValue(CardValue.Ace);

        if (aces != null && aces.Count == 1 && cards.Wilds.Count == 0)
        {
            return new ScoreObject(values.AceHigh, aces);
        }

        return null;
    }
}
