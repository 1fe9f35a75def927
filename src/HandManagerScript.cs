/*
 * Plays video poker hands, with Deal acting as a two-step toggle on state. In Discard it needs a
 * set, publishable bet, then publishes it, resets the CardToolbox deck, deals five new cards and
 * moves to Draw. In Draw it replaces the cards that are not held, scores the hand with the
 * evaluator Start picked from the game mode, pays and shows the result, and returns to Discard.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a hand: the deal button's handler. Discard is the betting step between hands; Draw is
/// while a dealt hand waits for the draw.
/// </summary>
public class HandManagerScript : MonoBehaviour 
{
    public enum States
    {
        Discard,
        Draw,
    }

    public States state = States.Discard;

    public CardScript[] cards;
    public Banner banner;
    public GambleButtonScript gambleButton;
    public EarnButton earnButton;

    private GameScript gameScript;
    private CardToolbox cardToolbox;
    private IEvaluator evaluator;

	// Use this for initialization
	void Start () 
    {
        gameScript = FindObjectOfType(typeof(GameScript)) as GameScript;
        cardToolbox = GetComponent<CardToolbox>();

        switch (GameManager.Instance.GameMode)
        {
            case GameMode.JacksOrBetter:
                evaluator = new JacksOrBetterEvaluator();
                break;
            case GameMode.DeucesWild:
                evaluator = new DeucesWildEvaluator();
                break;
            case GameMode.Joker:
                evaluator = new JokerPokerEvaluator();
                break;
        }
	}

    public void Deal ()
    {
        if (state == States.Discard)
        {
            DealHand();
        }
        else
        {
            DrawCards();
        }
    }

    void DealHand ()
    {
        var gameManager = GameManager.Instance;
        // Without a usable bet, the hand-info label flashes and the state stays Discard, so the
        // next Deal tries to deal again.
        if (!gameManager.HasSetBet() || !gameManager.CanPublishBet())
        {
            gameScript.labelEditor.AnimateHandInfo();
            return;
        }

        gameScript.PublishBet();
        cardToolbox.ResetDeck();
        foreach (var card in cards)
        {
            // Holds from the last hand are cleared before its cards leave.
            card.ShouldHold = false;
            card.Exit();
            card.Parameters = cardToolbox.GetNextCardValues();
            card.Show();
            // Cards can be held only between the deal and the draw; DrawCards turns this off
            // again.
            card.canHoldCard = true;
        }
        gambleButton.Hide();
        state = States.Draw;
    }

    void DrawCards ()
    {
        var hand = new List<CardParameters>();
        foreach (var card in cards)
        {
            if (!card.ShouldHold)
            {
                card.Exit();
                card.Parameters = cardToolbox.GetNextCardValues();
                card.Show();
            }
            card.canHoldCard = false;
            // Held and new cards alike go into the hand, in seat order.
            hand.Add(card.Parameters);
        }

        // Banner reads LastWinAmount, so the result is paid before it shows.
        var result = evaluator.EvaluateCards(hand);
        // The payout goes in before the banner, which reads LastWinAmount.
        gameScript.EvaluateResult(result.Score);
        banner.ShowWinning(result.HandRanking);
        if (result.HasWon())
        {
            gambleButton.Show();
        }

        // Every completed hand earns 1 XP, won or lost.
        gameScript.AddToTotalXP(1);
        earnButton.Show();
        state = States.Discard;
    }
}
