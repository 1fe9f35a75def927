/// <summary>
/// The evaluators read these numbers: Two is 1 (the deuce), Jack 10, King 12, Ace 13. LowAce stands
/// for an Ace played below the Two and is made only by CheckForAceFirst. The joker sorts last.
/// </summary>
public enum Value
{
    Joker = -1,
    LowAce = 0,
    Two,
    Three,
    Four,
    Five,
    Six,
    Seven,
    Eight,
    Nine,
    Ten,
    Jack,
    Queen,
    King,
    Ace,
}
