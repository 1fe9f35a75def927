/*
 * Base of the hand evaluators. EvaluateCards ranks a hand with the overridable Rank, turns the
 * ranking into a payout multiplier with GetRankMultiplier, and packs both with the ranking's name
 * into an EvalResult. Here Rank returns HighCard and the multiplier is 0; subclasses replace both
 * and combine the helper checks below. The checks expect five cards already sorted high to low,
 * and they compare neighbours or fixed positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseEvaluator : IEvaluator
{
    EvalResult IEvaluator.EvaluateCards (List<CardParameters> parameters)
    {
        var ranking = Rank(parameters);

        var result = new EvalResult();
        result.UpdateMultiplier(GetRankMultiplier(ranking));
        result.UpdateMessage(ranking.ToString());
        result.HandRanking = ranking;

        Debug.Log(ranking.ToString());
        Debug.Log("Multiply " + result.Score);

        return result;
    }

    public virtual int GetRankMultiplier(HandRanking ranking)
    {
        return 0;
    }
    
    public virtual HandRanking Rank(List<CardParameters> hand)
    {
        return HandRanking.HighCard;
    }

    public virtual bool CheckForFlush(List<CardParameters> arraylist)
    {
        // Throws on an empty list; only suits are compared.
        var suit = arraylist[0].suit;
        foreach (var card in arraylist)
        {
            if (card.suit != suit) return false;
        }
        return true;
    }

    public virtual bool CheckForFullHouse(List<CardParameters> arraylist)
    {
        // Once sorted, a full house is either three high then a pair (X X X Y Y) or a pair then
        // three low (X X Y Y Y).
        if (arraylist[0].value == arraylist[1].value && arraylist[1].value == arraylist[2].value && arraylist[3].value == arraylist[4].value) return true;
        return arraylist[0].value == arraylist[1].value && arraylist[2].value == arraylist[3].value && arraylist[3].value == arraylist[4].value;
    }

    public virtual int CheckForPair(List<CardParameters> arraylist)
    {
        // Only adjacent equal values count, so the hand must be sorted, and the result is 0 when
        // nothing qualifies. Pairs below a Jack are skipped, and each qualifying pair overwrites
        // the last one. In high-to-low order the lowest Jack-or-better pair wins, so K K J J 4
        // returns the Jack value.
        int pair = 0, prevInt = -1;
        foreach (var card in arraylist)
        {
            if (card.ValueInt() == prevInt)
            {
                if (card.value < Value.Jack) continue;
                pair = card.ValueInt();
            }
            prevInt = card.ValueInt();
        }

        return pair;
    }

    /// <summary>
    /// A sorted hand leads with an Ace. It is swapped for a LowAce copy and re-sorted, so
    /// Ace-low straights can be tested. The caller's list is not changed.
    /// </summary>
    public virtual List<CardParameters> CheckForAceFirst(List<CardParameters> arraylist)
    {
        if (arraylist[0].value != Value.Ace) return null;
        List<CardParameters> withLowAce = new(arraylist) { [0] = new() { value = Value.LowAce, suit = arraylist[0].suit } };
        
        withLowAce.Sort();
        return withLowAce;
    }
    
    private bool InternalCheckForStraight(List<CardParameters> arraylist)
    {
        // counter starts at -1, and the first card always raises it to 0. Every later card that is
        // not exactly one below its predecessor adds one, so 0 means an unbroken run such as 6 5 4
        // 3 2.
        int prev = -1, counter = -1;
        foreach (var card in arraylist)
        {
            if(1 + card.ValueInt() != prev) counter++;
            prev = card.ValueInt();
        }
        return counter == 0;
    }
    
    public virtual bool CheckForStraight(List<CardParameters> arraylist)
    {
        if (InternalCheckForStraight(arraylist)) return true;
        var checkForAceFirst = CheckForAceFirst(arraylist);
        // A 5 4 3 2 fails the first pass, but the Ace-low copy 5 4 3 2 LowAce passes.
        return checkForAceFirst != null && InternalCheckForStraight(checkForAceFirst);
    }

    public virtual int CheckForTensOrBetter(List<CardParameters> arraylist)
    {
        var pair = 0;
        var prevInt = -1;
        foreach (var card in arraylist)
        {
            if (card.ValueInt() == prevInt)
            {
                if (card.value < Value.Ten) continue;
                pair = card.ValueInt();
            }
            prevInt = card.ValueInt();
        }

        return pair;
    }

    public virtual bool CheckForThreeOfAKind(List<CardParameters> arraylist)
    {
        if (arraylist[0].value == arraylist[1].value && arraylist[1].value == arraylist[2].value) return true;
        if (arraylist[1].value == arraylist[2].value && arraylist[2].value == arraylist[3].value) return true;
        return arraylist[2].value == arraylist[3].value && arraylist[3].value == arraylist[4].value;
    }

    public virtual bool CheckForTwoPairs(List<CardParameters> arraylist)
    {
        var numberOfPairs = 0;
        // Counts adjacent equal neighbours, so three of a kind also gives 2 and a full house gives
        // 3; this is why Rank tests three of a kind first.
        for (var i = 1; i < arraylist.Count; i++)
        {
            if (arraylist[i].value == arraylist[i - 1].value) numberOfPairs += 1;
        }
        return numberOfPairs == 2;
    }

    public virtual bool CheckIfFourOfAKind(List<CardParameters> arraylist)
    {
        // Once sorted, four equal values fill either the first four or the last four places.
        if (arraylist[0].value == arraylist[1].value &&
            arraylist[1].value == arraylist[2].value &&
            arraylist[2].value == arraylist[3].value) return true;

        return arraylist[1].value == arraylist[2].value &&
               arraylist[2].value == arraylist[3].value &&
               arraylist[3].value == arraylist[4].value;
    }
}
