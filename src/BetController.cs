/*
 * Controls every change to the current bet. Each change must pass the game-step check and the
 * affordability check before it is stored in GameManager. After that, the bet label and the chip
 * stack images are refreshed from the same amount. The nested ChipCalculator turns an amount into
 * a chip count per denomination, which BetImagesManager then draws. The IncreaseBetBy methods are
 * parameterless forms of IncreaseBet with fixed amounts.
 */
using System.Collections;
using UnityEngine;

public class BetController : MonoBehaviour {

    public BetImagesManager betImageManager;
    public LabelEditor labelEditor;
    public GameScript gameScript;
    ChipCalculator chipCalculator = new ChipCalculator();

	// Use this for initialization
	void Start () 
    {
        // Both references are overwritten with components from this GameObject, replacing any
        // inspector values, so LabelEditor and GameScript must sit on the same object.
        labelEditor = GetComponent<LabelEditor>();
        gameScript = GetComponent<GameScript>();
        var bet = GameManager.Instance.CurrentBet;
        var chips = chipCalculator.Calculate(bet);
	    labelEditor.ChangeBetLabel(bet);
        betImageManager.UpdateBetImages(chips);

	}

    public void ClearBet ()
    {
        if (!gameScript.CanSetBets())
        {
            labelEditor.AnimateHandInfo();
            return;
        }
        // Clearing skips the affordability check; after the chip images are hidden, the tracker
        // returns to its start position.
        UpdateCurrentBetInManager(0);
        betImageManager.ResetTracker();
    }

    void UpdateCurrentBetInManager (int bet)
    {
        GameManager.Instance.CurrentBet = bet;
        var chips = chipCalculator.Calculate(bet);
        labelEditor.ChangeBetLabel(bet);
        betImageManager.UpdateBetImages(chips);
    }

    public void SetBet (int amount)
    {
        if (!gameScript.CanSetBets())
        {
            Debug.Log ("You cannot set bets in this step");
            labelEditor.AnimateHandInfo();
            return;
        }
        if (!GameManager.Instance.CanAffordBet(amount))
        {
            Debug.Log("You cannot afford the bet");
            return;
        }
        UpdateCurrentBetInManager(amount);
    }

    public void IncreaseBet (int amount)
    {
        Debug.Log("Increase bet by " + amount);
        // The step is added to the stored bet and passed through SetBet, so a step that cannot be
        // afforded leaves the bet unchanged rather than capping it.
        int newBet = GameManager.Instance.CurrentBet + amount;
        SetBet(newBet);
    }

    public void IncreaseBetByFive()
    {
        IncreaseBet(5);
    }
    public void IncreaseBetByTen()
    {
        IncreaseBet(10);
    }
    public void IncreaseBetByTwentyFive()
    {
        IncreaseBet(25);
    }
    public void IncreaseBetByFifty()
    {
        IncreaseBet(50);
    }
    public void IncreaseBetByHundred()
    {
        IncreaseBet(100);
    }

    public class ChipCalculator
    {
        /// <summary>
        /// Ordered largest first; Calculate relies on index 0 being the 100 chip.
        /// </summary>
        static int[] DENOMINATIONS = {100, 50, 25, 10, 5};
        /// <summary>
        /// Greedy split into chips, worked for 185: 185 / 100 gives one 100 chip and leaves 85.
        /// Then one 50 leaves 35, one 25 leaves 10, one 10 leaves 0, and the 5 count stays zero.
        /// Every denomination key is always present, with a zero count where unused.
        /// </summary>
        public Hashtable Calculate (int amount)
        {
            var counterForChip = new Hashtable();

            foreach (var denomination in DENOMINATIONS)
            {
                counterForChip.Add(denomination, new Counter());  
            }

            while (amount > 0)
            {
                var chip = DENOMINATIONS[0];
                var chipsCount = amount / chip;
                amount %= chip;

                ((Counter)counterForChip[chip]).Count = chipsCount;

                var i = 1;
                while (i < DENOMINATIONS.Length)
                {
                    if (amount >= DENOMINATIONS[i])
                    {
                        amount = amount - DENOMINATIONS[i];
                        ((Counter)counterForChip[DENOMINATIONS[i]]).Increment();
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            return counterForChip;
        }
    }
}
