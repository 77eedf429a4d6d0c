/// <summary>
/// Scores a straight flush over all five cards when Helpers accepts the grouping as both a flush
/// and a straight.
/// </summary>
public class StraightFlushStrategy : ScoreStrategy
{
    public StraightFlushStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        if (Helpers.HasFlush(cards) && Helpers.HasStraight(cards))
        {
            return new ScoreObject(values.StraightFlush, cards.Cards);
        }

        return null;
    }
}
