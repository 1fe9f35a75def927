/*
 * Applies bets, wins, free and ad coin rewards and XP gains to the shared GameManager state, then
 * pushes the new figures to the LabelEditor on the same object. Start finds the hand manager,
 * shows the level display and refills an empty balance. The stake for a hand is taken in
 * PublishBet, and the payout is added separately in EvaluateResult.
 */
using System;
using ChartboostSDK;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameScript : MonoBehaviour {
    public HandManagerScript handManager;
    public LabelEditor labelEditor;


    void Start()
    {
        handManager = FindObjectOfType(typeof(HandManagerScript)) as HandManagerScript;
        labelEditor = GetComponent<LabelEditor>();
        UpdateXP();
        RewardFreeCoins();
    }

    public bool CanSetBets()
    {
        // Bets can change only while the hand manager is in its Discard state.
        if (handManager.state != HandManagerScript.States.Discard)
        {
            return false;
        }
        return true;
    }

    public void PublishBet()
    {
        GameManager.Instance.CurrentCashAmount -= GameManager.Instance.CurrentBet;
        labelEditor.ChangeCashAmount(GameManager.Instance.CurrentCashAmount);
    }

    public void EvaluateResult(int multiplier)
    {
        // The stake was already deducted in PublishBet, so a bet of 5 with multiplier 2 credits
        // 10, a net gain of 5; a multiplier of 0 credits nothing.
        int winnings = multiplier * GameManager.Instance.CurrentBet;
        GameManager.Instance.LastWinAmount = winnings;
        GameManager.Instance.CurrentCashAmount += winnings;
        labelEditor.ChangeCashAmount(GameManager.Instance.CurrentCashAmount);
    }

    public void RewardFreeCoins()
    {
        // Only a balance of exactly zero is refilled to 100.
        if (GameManager.Instance.CurrentCashAmount == 0)
        {
            GameManager.Instance.CurrentCashAmount = 100;
            labelEditor.ChangeCashAmount(GameManager.Instance.CurrentCashAmount);
        }
    }

    public void RewardAdCoins()
    {
        GameManager.Instance.CurrentCashAmount += 500;
        labelEditor.ChangeCashAmount(GameManager.Instance.CurrentCashAmount);
        labelEditor.ChangeHandInfoRewardAd(500);
    }

    public void UpdateXP()
    {
        int currentLevel = GameManager.Instance.GetCurrentLevelFromTotalXP();
        labelEditor.ChangeLevel(currentLevel);
        GameManager.Instance.CurrentLevel=currentLevel;

        int begginingLevelXP = GameManager.Instance.GetLevelMax(currentLevel);
        GameManager.Instance.BegginingLevelXP = begginingLevelXP;

        int currentLevelTotal = GameManager.Instance.GetLevelMax(currentLevel + 1);
        GameManager.Instance.CurrentLevelTotal = currentLevelTotal;

        int currentLevelXP = GameManager.Instance.TotalXP - begginingLevelXP;
        GameManager.Instance.CurrentLevelXP = currentLevelXP;

        labelEditor.ChangeLevel(currentLevel);

        // Shows progress within the level: at 80 total XP this is 30 of 100 (150 − 50).
        labelEditor.ChangeLevelCounter(currentLevelXP,currentLevelTotal - begginingLevelXP);
    }

    public void AddToTotalXP(int amount)
    {
        GameManager.Instance.TotalXP += amount;
        // Level and counter are recomputed after each XP change, so the labels follow level-ups.
        UpdateXP();
    }
}
