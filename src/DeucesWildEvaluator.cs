/*
 * Ranks Deuces Wild hands, where each Two is wild, and maps rankings to multipliers from 1 for
 * three of a kind up to 400 for four deuces and 1000 for a natural royal flush. Rank sorts the
 * hand high to low, which leaves the deuces at the end, counts them with CountForWildCard, and
 * tests from the best hand down. Most tests branch on that count and ask the natural cards for
 * that many fewer cards, so two deuces turn any single natural into three of a kind.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeucesWildEvaluator : BaseEvaluator
{
    public override int GetRankMultiplier(HandRanking ranking)
    {
        switch (ranking)
        {
            case HandRanking.ThreeOfAKind:
                return 1;
            case HandRanking.Straight:
                return 2;
            case HandRanking.Flush:
                return 2;
            case HandRanking.FullHouse:
                return 3;
            case HandRanking.FourOfAKind:
                return 4;
            case HandRanking.StraightFlush:
                return 15;
            case HandRanking.FiveOfAKind:
                return 20;
            case HandRanking.WildRoyalFlush:
                return 25;
            case HandRanking.FourDeuces:
                return 400;
            case HandRanking.RoyalFlush:
                return 1000;
            default:
                return 0;
        }
    }
    public override HandRanking Rank(List<CardParameters> arrayList)
    {
        // Sorted in place, so the caller's list is reordered too.
        arrayList.Sort();
        var count = CountForWildCard(arrayList);

        // Uses the base straight and flush checks, where a deuce is just a Two, so only a natural
        // royal passes.
        if (CheckForStraight(arrayList) && CheckForFlush(arrayList) && arrayList[0].ValueInt() + arrayList[1].ValueInt() == 25)
        {
            return HandRanking.RoyalFlush;
        }

        // In a sorted hand, index 2 lies inside any four of a kind, so a deuce there means four
        // deuces.
        if (CheckIfFourOfAKind(arrayList) && arrayList[2].IsDeuce())
        {
            return HandRanking.FourDeuces;
        }
        
        // Index 4 - count is the lowest natural, and it must be a Ten or higher: King Queen Nine
        // with two deuces can only make a King-high straight flush.
        if (IsStraight(arrayList) && arrayList[4 - count].value >= Value.Ten && IsFlush(arrayList))
        {
            return HandRanking.WildRoyalFlush;
        }

        if (CheckForFiveOfKind(arrayList))
        {
            return HandRanking.FiveOfAKind;
        }

        if (IsStraight(arrayList) && IsFlush(arrayList))
        {
            return HandRanking.StraightFlush;
        }

        // This comes after the straight flush because three deuces always pass here; 9 and 8 of
        // hearts with three deuces would otherwise read as four of a kind.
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
        
        return HandRanking.Nothing;
    }

    public bool CheckForFiveOfKind(List<CardParameters> arrayList)
    {
        var count = CountForWildCard(arrayList);
        // Only indices 0 to 4 minus count hold naturals, and they must all match; for 7 7 7 2 2
        // the three Sevens are compared.
        for (int i = 1; i < 5 - count; i++)
        {
            if (arrayList[i].value != arrayList[i - 1].value) return false;
        }

        return true;
    }

    public bool CheckForFourOfKind(List<CardParameters> arrayList)
    {
        var count = CountForWildCard(arrayList);
        // One deuce needs three equal naturals, two deuces need a pair among the three naturals,
        // and three deuces always make four with either natural.
        if (count == 0) return CheckIfFourOfAKind(arrayList);

        if (count == 1 && CheckForThreeOfAKind(arrayList)) return true;

        if (count == 2)
        {
            if (arrayList[0].value == arrayList[1].value) return true;
            if (arrayList[1].value == arrayList[2].value) return true;
            var first = arrayList[0].ValueInt();
            var last = arrayList[2].ValueInt();
            if (first != last) return false;
            return true;
        }

        if (count == 3)
        {
            return true;
        }
        
        return false;
    }

    private bool InternalCheckForFourToStraight(List<CardParameters> arrayList)
    {
        var jumps = 0;
        // Reads the first four sorted cards, which are the naturals when one deuce sits last. A
        // difference of two is one missing rank the deuce fills, while a repeat or a wider gap
        // fails, and only one gap is allowed; 9 8 6 5 with a deuce makes 9 down to 5.
        for (int i = 1; i < 4; i++)
        {
            var difference = -(arrayList[i].ValueInt() - arrayList[i - 1].ValueInt());
            if (difference == 2)
                jumps++;
            else if (difference > 2 || difference == 0)
                return false;
        }

        return !(jumps > 1);
    }
    
    /// <summary>
    /// The Low Ace (0) would sort after the deuces (1); it goes before them, as the straight checks
    /// read the naturals first.
    /// </summary>
    public override List<CardParameters> CheckForAceFirst(List<CardParameters> arraylist)
    {
        // For example, A 5 4 3 plus a deuce becomes 5 4 3 LowAce followed by the deuce, and the
        // four-card test sees one gap, which the deuce fills as the Two.
        var aceFirst = base.CheckForAceFirst(arraylist);
        aceFirst?.Sort((a, b) => (b.IsDeuce() ? -1 : b.ValueInt()).CompareTo(a.IsDeuce() ? -1 : a.ValueInt()));
        return aceFirst;
    }

    public bool CheckForFourToStraight(List<CardParameters> arraylist)
    {
        if (InternalCheckForFourToStraight(arraylist)) return true;
        var checkForAceFirst = CheckForAceFirst(arraylist);
        return checkForAceFirst != null && InternalCheckForFourToStraight(checkForAceFirst);
    }
    public override bool CheckForFullHouse(List<CardParameters> arrayList)
    {
        var count = CountForWildCard(arrayList);
        if (count == 0) return base.CheckForFullHouse(arrayList);
        
        // With one deuce the four naturals must be two pairs; with two deuces, three equal
        // naturals; with three deuces, the two naturals must be a pair.
        if (count == 1) return arrayList[0].ValueInt() == arrayList[1].ValueInt() && arrayList[2].ValueInt() == arrayList[3].ValueInt();
        if (count == 2) return arrayList[0].ValueInt() == arrayList[1].ValueInt() && arrayList[0].ValueInt() == arrayList[2].ValueInt();
        return count == 3 && arrayList[0].ValueInt() == arrayList[1].ValueInt();
    }

    public bool CheckForThreeOfKind(List<CardParameters> arrayList)
    {
        var count = CountForWildCard(arrayList);
        if (count == 0) return base.CheckForThreeOfAKind(arrayList);
        // One deuce lifts exactly one natural pair to three; two deuces lift any card.
        if (count == 1) return IsPair(arrayList);
        if (count == 2) return true;
        return false;
    }
    
    private bool InternalCheckForThreeToStraight(List<CardParameters> arrayList)
    {
        var jumps = 0;
        // The first three cards are the naturals when two deuces sit last. A difference of two
        // costs one deuce, a difference of three costs two, and at most two may be spent; K 10 9
        // spends both on the Queen and the Jack.
        for (int i = 1; i < 3; i++)
        {
            var difference = -(arrayList[i].ValueInt() - arrayList[i - 1].ValueInt());
            if (difference == 2)
                jumps++;
            else if (difference == 3)
                jumps = jumps + 2;
            else if (difference > 3 || difference == 0)
                return false;
        }

        return jumps <= 2;
    }

    public bool CheckForThreeToStraight(List<CardParameters> arrayList)
    {
        if (InternalCheckForThreeToStraight(arrayList)) return true;
        var checkForAceFirst = CheckForAceFirst(arrayList);
        return checkForAceFirst != null && InternalCheckForThreeToStraight(checkForAceFirst);
    }
    
    public bool CheckForTwoToStraight(List<CardParameters> arrayList)
    {
        if (InternalCheckForTwoToStraight(arrayList)) return true;
        var checkForAceFirst = CheckForAceFirst(arrayList);
        return checkForAceFirst != null && InternalCheckForTwoToStraight(checkForAceFirst);
    }
    
    private bool InternalCheckForTwoToStraight(List<CardParameters> arrayList)
    {
        var jumps = 0;
        // Compares only the top two naturals, the ones left beside three deuces. They must differ
        // by one to four ranks; J 7 leaves 10, 9 and 8 for the deuces.
        for (int i = 1; i < 2; i++)
        {
            var difference = -(arrayList[i].ValueInt() - arrayList[i - 1].ValueInt());
            if (difference == 2)
                jumps++;
            else if (difference == 3)
                jumps = jumps + 2;
            else if (difference == 4)
                jumps = jumps + 3;
            else if (difference > 3 || difference == 0)
                return false;
        }

        return jumps <= 3;
    }
    
    public int CountForWildCard(List<CardParameters> arrayList)
    {
        var count = 0;
        for (int i = 0; i < arrayList.Count; i++)
        {
            if (arrayList[i].IsDeuce())
            {
                count++;
            }
        }

        return count;
    }

    public bool IsFlush(List<CardParameters> arrayList)
    {
        // Deuces may carry any suit; every other card must match the suit of the first, the
        // highest natural.
        var suite = arrayList[0].SuiteInt();
        foreach (var card in arrayList)
        {
            if (card.SuiteInt() != suite && !card.IsDeuce())
                return false;
        }

        return true;
    }

    public bool IsPair(List<CardParameters> arrayList)
    {
        // True only for exactly one adjacent equal neighbour, so two pairs give false.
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
        // Dispatches on the deuce count to the test for the naturals left. Four deuces give false,
        // since Rank has already returned FourDeuces.
        var count = CountForWildCard(arrayList);
        if (count == 0) return CheckForStraight(arrayList);
        if (count == 1) return CheckForFourToStraight(arrayList);
        if (count == 2) return CheckForThreeToStraight(arrayList);
        if (count == 3) return CheckForTwoToStraight(arrayList);
        return false;
    }
}
