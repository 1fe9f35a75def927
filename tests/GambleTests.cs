/*
 * Checks the gamble round that a won hand leads to, using GameTests' static helpers through using
 * static. StartGambling wins the known hand at a bet of 10 and moves its 30 into the stake. A pick
 * then either doubles the stake, which collect adds to cash, or loses it, and either way play
 * returns to the game screen. Doubling by video works once per gamble.
 */
using UnityEngine;
using Xunit;
using static GameTests;

/// <summary>The gamble scene, reached from a won hand, played through typed commands.</summary>
public class GambleTests
{
    const int Won = 30; // the known winning hand pays three times the bet of 10

    /// <summary>
    /// Returns the cash left once the 30 has moved to the stake, which is also what a lost pick
    /// leaves. A bet of 10 must be placed first, as each caller does with chip 10.
    /// </summary>
    static long StartGambling()
    {
        WinAHand();
        var cash = GameManager.Instance.CurrentCashAmount;
        var screen = Program.Command("gamble");
        Assert.Equal("stake $ " + Won, Line(screen, "stake"));
        Assert.Equal(cash - Won, GameManager.Instance.CurrentCashAmount);
        return cash - Won;
    }

    [Fact]
    public void APickDoublesTheStakeToCollectOrLosesItAndTheGameComesBack()
    {
        NewGame();
        Program.Command("chip 10");
        bool sawWin = false, sawLoss = false;
        // The card is random, so rounds repeat until both outcomes have been seen, up to 30
        // rounds. The last assert fails if both were never seen.
        for (int round = 0; round < 30 && !(sawWin && sawLoss); round++)
        {
            var cash = StartGambling();
            var xp = GameManager.Instance.TotalXP;
            var gamble = Object.FindObjectOfType<GambleManager>();
            var card = gamble.currentCard;
            var screen = Program.Command("pick high");

            Assert.Equal(xp + 1, GameManager.Instance.TotalXP);
            Assert.NotEqual("card_back", card.GetComponent<SpriteRenderer>().sprite.name);
            // The expected branch comes from the game's own Score on the card just turned over, so
            // the test follows whatever card was drawn.
            if (gamble.Score(card.Parameters, GambleManager.GameOption.High))
            {
                sawWin = true;
                Assert.Equal("stake $ " + 2 * Won, Line(screen, "stake"));
                Assert.Equal("banner: win", Line(screen, "banner"));
                screen = Program.Command("collect");
                Assert.Equal(cash + 2 * Won, GameManager.Instance.CurrentCashAmount);
            }
            else
            {
                sawLoss = true;
                // A loss leaves cash where StartGambling put it, since the stake was already taken
                // out of it.
                Assert.Equal("$ 0", gamble.cashLabel.text);
                Assert.Equal(cash, GameManager.Instance.CurrentCashAmount);
            }
            Assert.Contains("cash $ " + GameManager.Instance.CurrentCashAmount, screen);
            Assert.Equal("buttons: ", Line(screen, "buttons:"));
        }
        Assert.True(sawWin && sawLoss);
    }

    [Fact]
    public void TheDoubleWinningsVideoDoublesTheStakeOnce()
    {
        NewGame();
        Program.Command("chip 10");
        StartGambling();
        Assert.Equal("buttons: double", Line(Program.Screen(), "buttons:"));

        var screen = Program.Command("double");
        Assert.Equal("stake $ " + 2 * Won, Line(screen, "stake"));
        Assert.Equal("buttons: ", Line(screen, "buttons:"));
        // A second double changes nothing: the stake stays at 60, twice the 30.
        screen = Program.Command("double");
        Assert.Equal("stake $ " + 2 * Won, Line(screen, "stake"));
    }
}
