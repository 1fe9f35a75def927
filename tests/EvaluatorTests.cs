/*
 * Checks that each of the three evaluators gives a five-card hand the ranking and multiplier of
 * its pay table. Each Theory row is one hand written as text. Hand turns that text into
 * CardParameters, and AssertPays runs EvaluateCards on them and compares ranking and Score as one
 * tuple, so a failing row shows both. GameTests reuses Hand to plant known hands in the running
 * game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Hand maps a value letter to its place in "23456789TJQKA" plus one, so '2' gives (Value)1 and 'A'
/// gives (Value)13. It maps a suit letter to its place in "sdch", from s as 0 to h as 3, and the
/// joker takes Clubs. A letter outside those strings gives index -1, and so value 0 or suit -1.
/// </summary>
public class EvaluatorTests
{
    /// <summary>"Ah Td 2c Xx": values 2-9, T, J, Q, K, A; suits s, d, c, h; Xx is the joker.</summary>
    public static List<CardParameters> Hand(string cards) =>
        cards.Split(' ').Select(c => new CardParameters
        {
            value = c == "Xx" ? Value.Joker : (Value)("23456789TJQKA".IndexOf(c[0]) + 1),
            suit = c == "Xx" ? Suit.Clubs : (Suit)"sdch".IndexOf(c[1]),
        }).ToList();

    /// <summary>
    /// Ranking and Score are compared as one tuple, so a row fails if either differs, and the
    /// message shows both.
    /// </summary>
    static void AssertPays(IEvaluator evaluator, string cards, HandRanking ranking, int multiplier)
    {
        var result = evaluator.EvaluateCards(Hand(cards));
        Assert.Equal((ranking, multiplier), (result.HandRanking, result.Score));
    }

    /// <summary>
    /// The ace counts low in "As 2d 3c 4h 5s". A pair of tens pays nothing, while a pair of jacks
    /// pays 1, the lowest paying hand here.
    /// </summary>
    [Theory]
    [InlineData("Ah Kh Qh Jh Th", HandRanking.RoyalFlush, 1000)]
    [InlineData("9c 8c 7c 6c 5c", HandRanking.StraightFlush, 50)]
    [InlineData("Qs Qd Qc Qh 3s", HandRanking.FourOfAKind, 25)]
    [InlineData("Ks Kd Kc 4h 4s", HandRanking.FullHouse, 9)]
    [InlineData("Ad 9d 7d 4d 2d", HandRanking.Flush, 6)]
    [InlineData("As 2d 3c 4h 5s", HandRanking.Straight, 4)]
    [InlineData("7s 7d 7c Kh 2s", HandRanking.ThreeOfAKind, 3)]
    [InlineData("8s 8d 3c 3h Ks", HandRanking.TwoPair, 2)]
    [InlineData("Js Jd 3c 5h 9s", HandRanking.JacksOrBetter, 1)]
    [InlineData("Ts Td 3c 5h 9s", HandRanking.Nothing, 0)]
    public void JacksOrBetterPaysItsTable(string cards, HandRanking ranking, int multiplier) =>
        AssertPays(new JacksOrBetterEvaluator(), cards, ranking, multiplier);

    /// <summary>
    /// Every deuce is wild. Three deuces fill the gaps of "Qh 9h 2c 2d 2s" to make a straight
    /// flush, and one completes the ace-low straight of "As 3d 4c 5h 2s". One deuce cannot make a
    /// straight of "As 3d 4c 6h", though. Three of a kind is the lowest paying hand, so a plain
    /// pair of kings pays 0.
    /// </summary>
    [Theory]
    [InlineData("Ah Kh Qh Jh Th", HandRanking.RoyalFlush, 1000)]
    [InlineData("2s 2d 2c 2h 9s", HandRanking.FourDeuces, 400)]
    [InlineData("Ah Kh 2c Jh Th", HandRanking.WildRoyalFlush, 25)]
    [InlineData("7s 7d 7c 2h 2s", HandRanking.FiveOfAKind, 20)]
    [InlineData("9c 8c 2d 6c 5c", HandRanking.StraightFlush, 15)]
    [InlineData("Qh 9h 2c 2d 2s", HandRanking.StraightFlush, 15)]
    [InlineData("Kh Qh 9h 2c 2d", HandRanking.StraightFlush, 15)]
    [InlineData("Qs Qd Qc 2h 3s", HandRanking.FourOfAKind, 4)]
    [InlineData("Ks Kd 4c 4h 2s", HandRanking.FullHouse, 3)]
    [InlineData("Ad 9d 7d 4d 2s", HandRanking.Flush, 2)]
    [InlineData("As 3d 4c 5h 2s", HandRanking.Straight, 2)]
    [InlineData("As 3d 4c 6h 2s", HandRanking.Nothing, 0)]
    [InlineData("7s 7d 2c Kh 4s", HandRanking.ThreeOfAKind, 1)]
    [InlineData("Ks Kd 3c 5h 9s", HandRanking.Nothing, 0)]
    public void DeucesWildPaysItsTable(string cards, HandRanking ranking, int multiplier) =>
        AssertPays(new DeucesWildEvaluator(), cards, ranking, multiplier);

    /// <summary>
    /// The joker, Xx, stands in for any card. It makes five sevens, and it completes a wild royal
    /// that pays 100 against 800 for a natural one. It also pairs the lone king of "Ks 9d 3c 5h Xx"
    /// for Kings or Better. Two pair and kings each pay 1, and a pair of queens pays 0.
    /// </summary>
    [Theory]
    [InlineData("Ah Kh Qh Jh Th", HandRanking.RoyalFlush, 800)]
    [InlineData("7s 7d 7c 7h Xx", HandRanking.FiveOfAKind, 250)]
    [InlineData("Kh Qh Jh Th Xx", HandRanking.WildRoyalFlush, 100)]
    [InlineData("9c 8c 7c 6c 5c", HandRanking.StraightFlush, 50)]
    [InlineData("Qs Qd Qc Xx 3s", HandRanking.FourOfAKind, 20)]
    [InlineData("Ks Kd 4c 4h Xx", HandRanking.FullHouse, 7)]
    [InlineData("Ad 9d 7d 4d Xx", HandRanking.Flush, 5)]
    [InlineData("9s 8d Xx 6c 5h", HandRanking.Straight, 3)]
    [InlineData("7s 7d Xx Kh 2s", HandRanking.ThreeOfAKind, 2)]
    [InlineData("8s 8d 3c 3h Ks", HandRanking.TwoPair, 1)]
    [InlineData("Ks Kd 3c 5h 9s", HandRanking.KingsOrBetter, 1)]
    [InlineData("Ks 9d 3c 5h Xx", HandRanking.KingsOrBetter, 1)]
    [InlineData("Qs Qd 3c 5h 9s", HandRanking.Nothing, 0)]
    public void JokerPokerPaysItsTable(string cards, HandRanking ranking, int multiplier) =>
        AssertPays(new JokerPokerEvaluator(), cards, ranking, multiplier);
}
