/*
 * Carries one evaluation's ranking, message and Score, which holds the payout multiplier; HasWon
 * is true for any positive Score.
 */
using UnityEngine;

public class EvalResult
{
    public string Message;
    public HandRanking HandRanking;
    public int Score { get; set; }

    public bool HasWon()
    {
        return Score > 0;
    }

    public void UpdateMultiplier(int newScore)
    {
        Score = newScore;
    }

    public void UpdateMessage(string message)
    {
        this.Message = message;
    }
}
