/*
 * Writes the game's Text labels: cash and bet with a "$ " prefix, the level, XP progress and the
 * reward message. It also flashes the hand-info label through its Animation. Start fills the cash
 * label from GameManager's current amount, and the other labels keep their text until a setter is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelEditor : MonoBehaviour 
{
    public Text cashLabel;
    public Text betLabel;
    public Text levelLabel;
    public Text levelCounterLabel;
    public Text handInfoLabel;

	// Use this for initialization
	void Start () 
    {
        ChangeCashAmount(GameManager.Instance.CurrentCashAmount);
	}

    public void ChangeCashAmount (long amount)
    {
        cashLabel.text = "$ " + amount;
    }

    public void ChangeBetLabel (int bet)
    {
        betLabel.text = "$ " + bet;
    }

    public void ChangeLevel (int level)
    {
        levelLabel.text = "LEVEL " + level;
    }

    /// <summary>
    /// XP earned inside the current level against the XP that level spans.
    /// </summary>
    public void ChangeLevelCounter (int levelXP, int levelSpan)
    {
        levelCounterLabel.text = levelXP + " / " + levelSpan;
    }

    public void ChangeHandInfoRewardAd (int coins)
    {
        handInfoLabel.text = "YOU EARNED $ " + coins;
    }

    public void AnimateHandInfo ()
    {
        // Needs an Animation on the hand-info label's object; BuildGame adds one.
        handInfoLabel.GetComponent<Animation>().Play();
    }
}
