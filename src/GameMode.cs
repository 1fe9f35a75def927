/// <summary>
/// Chooses which evaluator HandManagerScript builds to score each hand.
/// </summary>
public enum GameMode
{
    JacksOrBetter,
    DeucesWild,
    Joker,
}
