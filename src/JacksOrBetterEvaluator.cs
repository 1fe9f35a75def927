/*
 * Ranks a five-card hand with no wild cards and maps the ranking to a multiplier, from 1 for a
 * Jack-or-better pair up to 1000 for a royal flush.
 */
using System.Collections.Generic;
using UnityEngine;

public class JacksOrBetterEvaluator : BaseEvaluator
{
    
    public override int GetRankMultiplier(HandRanking ranking)
    {
        switch (ranking)
        {
            case HandRanking.JacksOrBetter:
                return 1;
            case HandRanking.TwoPair:
                return 2;
            case HandRanking.ThreeOfAKind:
                return 3;
            case HandRanking.Straight:
                return 4;
            case HandRanking.Flush:
                return 6;
            case HandRanking.FullHouse:
                return 9;
            case HandRanking.FourOfAKind:
                return 25;
            case HandRanking.StraightFlush:
                return 50;
            case HandRanking.RoyalFlush:
                return 1000;
            default:
                return 0;
        }
    }
    public override HandRanking Rank (List<CardParameters> hand)
    {
        // Sorts the caller's list in place, high to low, since every check reads neighbours.
        hand.Sort();

        HandRanking rank;

        // Order matters: full house comes before three of a kind, and three of a kind before two
        // pairs, because each later check also matches the earlier hand.
        if (CheckIfFourOfAKind(hand)) { rank = HandRanking.FourOfAKind; }

        else if (CheckForFullHouse(hand)) { return HandRanking.FullHouse; }

        else if (CheckForThreeOfAKind(hand))
        {
            return CheckForFlush(hand) ? HandRanking.Flush : HandRanking.ThreeOfAKind;
        }
        else if (CheckForTwoPairs(hand))
        {
            return CheckForFlush(hand) ? HandRanking.Flush : HandRanking.TwoPair;
        }
        else if (CheckForPair(hand) != 0)
        {
            // CheckForPair is non-zero only for a Jack-or-higher pair. A lower pair falls through,
            // its duplicate breaks any straight, and it ends as Nothing or Flush.
            return CheckForFlush(hand) ? HandRanking.Flush : HandRanking.JacksOrBetter;
        }
        else if (CheckForStraight(hand))
        {
            return CheckForFlush(hand) ? (hand[0].ValueInt() + hand[1].ValueInt()) == 25 ? HandRanking.RoyalFlush : HandRanking.StraightFlush : HandRanking.Straight;
        }
        else
        {
            rank = HandRanking.Nothing;
            if (CheckForFlush(hand)) return HandRanking.Flush;
        }
        
        return rank;
    }
}
