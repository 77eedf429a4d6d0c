/// <summary>
/// Scores a straight over all five cards whenever Helpers.HasStraight accepts the grouping.
/// </summary>
public class StraightStrategy : ScoreStrategy
{
    public StraightStrategy()
    {
    }

    public ScoreObject Generate(HandValues values, CardGrouping cards)
    {
        if (Helpers.HasStraight(cards))
        {
            return new ScoreObject(values.Straight, cards.Cards);
        }

        return null;
    }
}
