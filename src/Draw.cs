/// <summary>
/// How a card is drawn from the deck.
/// </summary>
public struct Draw
{
    /// <summary>
    /// An empty deck takes its discards back instead of giving no card.
    /// </summary>
    public bool AutoReset;

    /// <summary>
    /// Chance from 0 to 1 that the card is a wild joker.
    /// </summary>
    public float WildChance;
}
