/*
 * Plays the game scene through Program.Command and checks the printed screen and GameManager. The
 * tests cover bets, chips, the bet slider, dealing and holding, payouts, the earn video and the
 * saved balance. Every test starts with NewGame, which resets Engine, both singletons and, unless
 * told otherwise, PlayerPrefs before Program.Start, so nothing carries over between tests. Line
 * picks one row of the screen by its label, and WinAHand plants a known hand so a payout is
 * certain. GambleTests relies on both helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene as the start builds it, played through typed commands.</summary>
public class GameTests
{
    /// <summary>
    /// The two Instance fields are static and would otherwise outlive Engine.Reset into the next
    /// test. With keepSaved, PlayerPrefs is left as it is, so the new start reads back what the
    /// last game saved.
    /// </summary>
    public static string NewGame(GameMode mode = GameMode.JacksOrBetter, bool keepSaved = false)
    {
        Engine.Reset();
        GameManager.Instance = null;
        MenuSingleton.Instance = null;
        if (!keepSaved) PlayerPrefs.DeleteAll();
        Program.Start(mode);
        return Program.Screen();
    }

    /// <summary>
    /// Gives the first line that starts with the label, or null when none does. The slider test
    /// uses the null to see that the bet dialog is shut.
    /// </summary>
    public static string Line(string screen, string label) =>
        screen.Split(Environment.NewLine).FirstOrDefault(l => l.StartsWith(label));

    /// <summary>
    /// Looked up on each use, because every NewGame builds a new scene.
    /// </summary>
    static HandManagerScript Hand => UnityEngine.Object.FindObjectOfType<HandManagerScript>();

    /// <summary>Deals, puts a known winning hand in place, holds all of it and draws.</summary>
    public static string WinAHand(string cards = "7s 7d 7c Kh 2s")
    {
        Program.Command("deal");
        var hand = EvaluatorTests.Hand(cards);
        // The first deal needs a bet already placed. The planted cards are then held one by one,
        // so the second deal replaces none of them and pays the planted hand.
        for (int i = 0; i < 5; i++)
        {
            Hand.cards[i].Parameters = hand[i];
            Program.Command("hold " + (i + 1));
        }
        return Program.Command("deal");
    }

    [Fact]
    public void ChipsRaiseTheBetOnlyWhenAffordableAndBetweenHands()
    {
        NewGame();
        var screen = Program.Command("chip 25");
        Assert.Contains("bet $ 25", screen);
        Assert.Equal("chips: 25", Line(screen, "chips:"));

        // Starting cash is 100, so a 100 chip on top of the 25 bet cannot be afforded, and the bet
        // stays at 25.
        screen = Program.Command("chip 100");
        Assert.Contains("bet $ 25", screen);

        Program.Command("deal");
        // Once a hand is dealt, chips are refused and the hand info line flashes instead.
        screen = Program.Command("chip 5");
        Assert.Contains("bet $ 25", screen);
        Assert.EndsWith("(flashes)", Line(screen, "hand info:"));
    }

    [Fact]
    public void ClearTakesTheBetAndItsChipsAway()
    {
        NewGame();
        Program.Command("chip 10");
        var screen = Program.Command("clear");
        Assert.Contains("bet $ 0", screen);
        Assert.Equal("chips: ", Line(screen, "chips:"));
    }

    [Fact]
    public void SliderSetsTheBetInStepsOfFiveAndItsDialogStaysShutDuringAHand()
    {
        NewGame();
        Program.Command("adjust");
        // Each slider step is worth $5: step 3 gives $15, and the range 0..20 reaches $100.
        var screen = Program.Command("slide 3");
        Assert.Contains("bet $ 15", screen);
        Assert.Equal("adjust bet: slider 3 of 0..20, $ 15", Line(screen, "adjust bet:"));

        Program.Command("close");
        Program.Command("deal");
        screen = Program.Command("adjust");
        Assert.Null(Line(screen, "adjust bet:"));
        Assert.EndsWith("(flashes)", Line(screen, "hand info:"));
    }

    [Theory]
    [InlineData(GameMode.JacksOrBetter)]
    [InlineData(GameMode.DeucesWild)]
    [InlineData(GameMode.Joker)]
    public void AHandPaysTheBetTimesThePayTableForTheCardsShown(GameMode mode)
    {
        IEvaluator evaluator = mode switch
        {
            GameMode.JacksOrBetter => new JacksOrBetterEvaluator(),
            GameMode.DeucesWild => new DeucesWildEvaluator(),
            _ => new JokerPokerEvaluator(),
        };
        // Pays gives the payout at this test's bet of 10, which is the bet times the evaluator's
        // multiplier.
        int Pays(IEnumerable<CardParameters> cards) => 10 * evaluator.EvaluateCards(cards.ToList()).Score;

        NewGame(mode);
        Program.Command("chip 10");
        Program.Command("deal");
        // The bet leaves cash at the deal: 100 - 10 = 90.
        Assert.Equal(90, GameManager.Instance.CurrentCashAmount);
        Program.Command("hold 1");
        Program.Command("hold 3");
        var dealt = Hand.cards.Select(c => c.Parameters).ToList();
        var screen = Program.Command("deal");
        var drawn = Hand.cards.Select(c => c.Parameters).ToList();

        // Held cards 1 and 3 keep their parameters, and the three other cards come back different.
        Assert.Equal(new[] { true, false, true, false, false }, dealt.Zip(drawn, (a, b) => a == b));
        Assert.Equal("cards: " + string.Join(" ", Hand.cards.Select((c, i) => c.GetSpriteTextureName() + (i == 0 || i == 2 ? "[held]" : ""))),
            Line(screen, "cards:"));
        Assert.Equal(90 + Pays(drawn), GameManager.Instance.CurrentCashAmount);

        // A known winning hand, so that the payout and the banner always show.
        var cash = GameManager.Instance.CurrentCashAmount - 10;
        screen = WinAHand();
        // WinAHand takes another bet of 10, which is why cash was lowered by 10 above. The hand
        // "7s 7d 7c Kh 2s" then pays 30 in Jacks or Better, as three of a kind at 3. In Deuces
        // Wild the 2s makes four sevens at 4, so it pays 40. In Joker Poker it is three of a kind
        // at 2, so it pays 20.
        var won = Pays(EvaluatorTests.Hand("7s 7d 7c Kh 2s"));
        Assert.True(won > 0);
        Assert.Equal(cash + won, GameManager.Instance.CurrentCashAmount);
        Assert.Equal("banner: YOU WON $ " + won, Line(screen, "banner:"));
        Assert.Contains("gamble", Line(screen, "buttons:"));

        var toolbox = Hand.GetComponent<CardToolbox>();
        toolbox.ResetDeck();
        // 53 cards are drawn after ResetDeck, and the count of jokers among them is what tells
        // Joker mode's deck from the others.
        var deck = Enumerable.Range(0, 53).Select(_ => toolbox.GetNextCardValues()).ToList();
        Assert.Equal(mode == GameMode.Joker ? 1 : 0, deck.Count(c => c.IsJoker()));

        var card = Hand.cards[0];
        card.Parameters = new CardParameters { value = Value.Two, suit = Suit.Hearts };
        // The card is given a deuce's parameters before its back is shown. The expected back then
        // depends on the mode alone.
        card.ShowBackSprite();
        Assert.Equal(mode == GameMode.DeucesWild ? "AVP_CB_deuces" : "card_back", card.renderer.sprite.name);
    }

    [Fact]
    public void ADealWithoutABetIsRefused()
    {
        NewGame();
        var screen = Program.Command("deal");
        Assert.Equal(HandManagerScript.States.Discard, Hand.state);
        Assert.Contains("cash $ 100", screen);
        Assert.EndsWith("(flashes)", Line(screen, "hand info:"));
    }

    [Fact]
    public void TheEarnButtonAppearsAfterHandsAndItsVideoPays500()
    {
        NewGame();
        // Four hands at a bet of 5 bring up the earn button. One earn pays 500 and takes the
        // button away.
        Program.Command("chip 5");
        Program.Command("deal");
        Program.Command("deal");
        Program.Command("deal");
        var screen = Program.Command("deal");
        Assert.Contains("earn", Line(screen, "buttons:"));

        var cash = GameManager.Instance.CurrentCashAmount;
        screen = Program.Command("earn");
        Assert.Equal(cash + 500, GameManager.Instance.CurrentCashAmount);
        Assert.Equal("hand info: YOU EARNED $ 500", Line(screen, "hand info:"));
        Assert.DoesNotContain("earn", Line(screen, "buttons:"));
    }

    [Fact]
    public void AnEmptyBalanceStartsWith100AndSavedCoinsAndXPAreReadBack()
    {
        Assert.Contains("cash $ 100", NewGame());

        // Setting these values must also save them, since the rebuilt game below reads 340 and 60
        // back with PlayerPrefs kept.
        GameManager.Instance.CurrentCashAmount = 340;
        GameManager.Instance.TotalXP = 60;
        var screen = NewGame(keepSaved: true);
        Assert.Contains("cash $ 340", screen);
        Assert.Contains("LEVEL 2 (10 / 100 XP)", screen);
    }
}
