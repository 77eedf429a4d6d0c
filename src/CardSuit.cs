/// <summary>
/// The four card suits; a flush needs every normal card to share one.
/// </summary>
public enum CardSuit
{
    Hearts,
    Diamonds,
    Clubs,
    Spades
}
