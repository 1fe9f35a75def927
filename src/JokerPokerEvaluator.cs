/*
 * Ranks Joker Poker hands, treating a Joker as wild, and maps rankings to multipliers from 1 for
 * Kings or better or two pair up to 800 for a natural royal flush. Rank sorts the hand and tests
 * from the best hand down. Most tests split on IsJokerPresent: without a Joker they defer to the
 * base checks, and with one they ask the other cards for one card fewer, so a pair plus the Joker
 * counts as three of a kind.
 */
using System.Collections.Generic;
using UnityEngine;

public class JokerPokerEvaluator : BaseEvaluator
{
    public override int GetRankMultiplier(HandRanking ranking)
    {
        switch (ranking)
        {
            case HandRanking.KingsOrBetter:
                return 1;
            case HandRanking.TwoPair:
                return 1;
            case HandRanking.ThreeOfAKind:
                return 2;
            case HandRanking.Straight:
                return 3;
            case HandRanking.Flush:
                return 5;
            case HandRanking.FullHouse:
                return 7;
            case HandRanking.FourOfAKind:
                return 20;
            case HandRanking.StraightFlush:
                return 50;
            case HandRanking.WildRoyalFlush:
                return 100;
            case HandRanking.FiveOfAKind:
                return 250;
            case HandRanking.RoyalFlush:
                return 800;
            default:
                return 0;
        }
    }
    public override HandRanking Rank(List<CardParameters> arrayList)
    {
        // Sorting in place changes the caller's list; the logging below reads indices 0 to 4 and
        // so needs at least five cards.
        arrayList.Sort();
        
        for (int i = 0; i < 5; i++)
        {
            Debug.Log(arrayList[i].ToString());
        }

        
        // CheckForStraight and CheckForFlush are the base checks, which give the Joker no wild
        // role.
        if (CheckForStraight(arrayList) && CheckForFlush(arrayList) && arrayList[0].ValueInt() + arrayList[1].ValueInt() == 25)
        {
            return HandRanking.RoyalFlush;
        }

        // Tested before the wild royal and the straight flush, since it pays more than either.
        if (CheckForFiveOfKind(arrayList))
        {
            return HandRanking.FiveOfAKind;
        }
        
        if (IsStraight(arrayList) && arrayList[3].ValueInt() + arrayList[2].ValueInt() >= 19 && IsFlush(arrayList) && IsJokerPresent(arrayList))
        {
            return HandRanking.WildRoyalFlush;
        }

        if (IsStraight(arrayList) && IsFlush(arrayList))
        {
            return HandRanking.StraightFlush;
        }

        if (CheckForFourOfKind(arrayList))
        {
            return HandRanking.FourOfAKind;
        }

        if (CheckForFullHouse(arrayList))
        {
            return HandRanking.FullHouse;
        }

        if (IsFlush(arrayList))
        {
            return HandRanking.Flush;
        }

        if (IsStraight(arrayList))
        {
            return HandRanking.Straight;
        }
        
        if (CheckForThreeOfKind(arrayList))
        {
            return HandRanking.ThreeOfAKind;
        }

        if (CheckForTwoPair(arrayList))
        {
            return HandRanking.TwoPair;
        }

        if (CheckForKingsOrBetter(arrayList))
        {
           return HandRanking.KingsOrBetter;
        }
        
        return HandRanking.Nothing;
    }

    public bool CheckForFiveOfKind(List<CardParameters> arrayList)
    {
        if (IsJokerPresent(arrayList))
        {
            // With a Joker, the first four sorted cards must share one value.
            for (int i = 1; i < 4; i++)
            {
                if (arrayList[i].ValueInt() != arrayList[i - 1].ValueInt()) return false;
            }

            return true;
        }

        return false;
    }

    public bool CheckForFourOfKind(List<CardParameters> arrayList)
    {
        // Three equal values plus the Joker make four.
        if (IsJokerPresent(arrayList)) return CheckForThreeOfAKind(arrayList);
        return CheckIfFourOfAKind(arrayList);
    }
    
    private bool InternalCheckForFourToStraight(List<CardParameters> arrayList)
    {
        var jumps = 0;
        for (int i = 1; i < 4; i++)
        {
            // Differences are taken between descending neighbours among the first four cards. A
            // gap of two is one missing rank the Joker can fill, a repeat or a larger gap fails,
            // and more than one gap fails; 9 8 6 5 has one gap.
            var difference = -(arrayList[i].ValueInt() - arrayList[i - 1].ValueInt());
            if (difference == 2)
                jumps++;
            else if (difference > 2 || difference == 0)
                return false;
        }

        return !(jumps > 1);
    }
    
    public bool CheckForFourToStraight(List<CardParameters> arraylist)
    {
        if (InternalCheckForFourToStraight(arraylist)) return true;
        var checkForAceFirst = CheckForAceFirst(arraylist);
        return checkForAceFirst != null && InternalCheckForFourToStraight(checkForAceFirst);
    }
    
    public override bool CheckForFullHouse(List<CardParameters> arrayList)
    {
        if (!IsJokerPresent(arrayList)) return base.CheckForFullHouse(arrayList);
        
        // With a Joker, two pairs in the first four places make a full house, with the Joker
        // joining one pair.
        if (arrayList[0].ValueInt() != arrayList[1].ValueInt()) return false;
        if (arrayList[2].ValueInt() != arrayList[3].ValueInt()) return false;
        return true;
    }

    public bool CheckForKingsOrBetter(List<CardParameters> arrayList)
    {

        var highestPair = 0;
        if (!IsJokerPresent(arrayList))
        {
            // CheckForPair returns a Jack-or-higher pair value or 0; above a Queen leaves King and
            // Ace.
            highestPair = CheckForPair(arrayList);
            if (highestPair <= (int)Value.Queen) return false;
            return true;
        }

        for (int i = 0; i < 4; i++)
        {
            if (arrayList[0].value > Value.Queen) return true;
        }

        return false;
    }

    public bool CheckForThreeOfKind(List<CardParameters> arrayList)
    {
        if (!IsJokerPresent(arrayList)) return base.CheckForThreeOfAKind(arrayList);
        return IsPair(arrayList);
    }

    public bool CheckForTwoPair(List<CardParameters> arrayList)
    {
        if (!IsJokerPresent(arrayList)) return base.CheckForTwoPairs(arrayList);
        // With a Joker this is the same one-pair test as three of a kind, which Rank checks first.
        return IsPair(arrayList);
    }

    public bool IsFlush(List<CardParameters> arrayList)
    {
        var suite = arrayList[0].SuiteInt();
        foreach (var card in arrayList)
        {
            // The Joker's own suit is ignored; every other card must match the first card's suit.
            if (card.SuiteInt() != suite && !card.IsJoker())
                return false;
        }

        return true;
    }

    public bool IsJokerPresent(List<CardParameters> arrayList)
    {
        for (int i = 0; i < arrayList.Count; i++)
        {
            if (arrayList[i].IsJoker())
            {
                return true;
            }
        }

        return false;
    }
    
    public bool IsPair(List<CardParameters> arrayList)
    {
        // Counts adjacent equal neighbours in the sorted hand and is true only for exactly one, so
        // two pairs or three of a kind give false.
        var pairs = 0;
        var lastInt = -1;
        foreach (var card in arrayList)
        {
            if (card.ValueInt() == lastInt) pairs++;
            lastInt = card.ValueInt();
        }
        return pairs == 1;
    }

    public bool IsStraight(List<CardParameters> arrayList)
    {
        // With a Joker, four cards one gap short of a run are enough; without one, the base test
        // also accepts Ace-low through CheckForAceFirst.
        if (IsJokerPresent(arrayList)) return CheckForFourToStraight(arrayList);
        return base.CheckForStraight(arrayList);
    }
}
