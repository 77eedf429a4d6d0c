/// <summary>
/// One kind of hand: gives its score when the grouped cards make it, else null.
/// </summary>
public interface ScoreStrategy
{
    ScoreObject Generate(HandValues values, CardGrouping cards);
}
