/// <summary>
/// Hand results an evaluator can report, declared from Nothing up to FiveOfAKind.
/// </summary>
public enum HandRanking
{
    Nothing,
    HighCard,
    JacksOrBetter,
    KingsOrBetter,
    TwoPair,
    ThreeOfAKind,
    Straight,
    Flush,
    FullHouse,
    FourOfAKind,
    StraightFlush,
    WildRoyalFlush,
    FourDeuces,
    RoyalFlush,
    FiveOfAKind,
}
