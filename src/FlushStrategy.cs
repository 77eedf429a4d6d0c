/// <summary>
/// Scores a flush over all five cards whenever Helpers.HasFlush accepts the grouping.
/// </summary>
public class FlushStrategy : ScoreStrategy
{
    public FlushStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        if (Helpers.HasFlush(cards))
        {
            return new ScoreObject(values.Flush, cards.Cards);
        }

        return null;
    }
}
