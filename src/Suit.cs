/// <summary>
/// The four card suits, numbered 0 to 3 from Spades.
/// </summary>
public enum Suit
{
    Spades,
    Diamonds,
    Clubs,
    Hearts,
}
