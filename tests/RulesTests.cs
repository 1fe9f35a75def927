/*
 * Checks game rules against fixed expected values: chip splitting, XP levels, gamble outcomes,
 * camera visibility and scripted movement. The constructor resets the engine, the GameManager
 * singleton and PlayerPrefs, and parallel test runs are turned off, so each test starts from the
 * same shared state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    public RulesTests()
    {
        Engine.Reset();
        GameManager.Instance = null;
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ChipCalculatorSplitsLargestFirstAndKeepsEveryDenomination()
    {
        var calculator = new BetController.ChipCalculator();
        int[] Counts(int amount) =>
            new[] { 100, 50, 25, 10, 5 }.Select(d => ((Counter)calculator.Calculate(amount)[d]).Count).ToArray();

        // 385 takes three 100s, then one each of 50, 25 and 10, which leaves nothing for the 5
        // chip.
        Assert.Equal(new[] { 3, 1, 1, 1, 0 }, Counts(385));
        // Every denomination still has an entry when the amount is zero, each with a count of
        // zero.
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Counts(0));
    }

    [Fact]
    public void LevelsFollowTotalXP()
    {
        var manager = new GameObject().AddComponent<GameManager>();
        // Levels 1, 2 and 3 begin at 0, 50 and 150 XP.
        Assert.Equal(new[] { 0, 50, 150 }, new[] { 1, 2, 3 }.Select(manager.GetLevelMax));

        int LevelAt(int xp)
        {
            manager.TotalXP = xp;
            return manager.GetCurrentLevelFromTotalXP();
        }
        // An XP total exactly on a threshold already counts as the next level, while 60 stays at
        // level 2.
        Assert.Equal(new[] { 1, 2, 2, 3 }, new[] { 0, 50, 60, 150 }.Select(LevelAt));
    }

    [Fact]
    public void GambleScoresEachOptionAndTheJokerAlwaysWins()
    {
        var gamble = new GameObject().AddComponent<GambleManager>();
        bool Wins(string card, GambleManager.GameOption option) => gamble.Score(EvaluatorTests.Hand(card)[0], option);

        // A 7 wins both Low and High, an 8 loses Low and a 6 loses High.
        Assert.True(Wins("7s", GambleManager.GameOption.Low));
        Assert.False(Wins("8s", GambleManager.GameOption.Low));
        Assert.True(Wins("7s", GambleManager.GameOption.High));
        Assert.False(Wins("6s", GambleManager.GameOption.High));
        Assert.True(Wins("Ac", GambleManager.GameOption.Black));
        Assert.False(Wins("Ad", GambleManager.GameOption.Black));
        Assert.True(Wins("Ah", GambleManager.GameOption.Red));
        Assert.False(Wins("As", GambleManager.GameOption.Red));
        // The None option never wins.
        Assert.False(Wins("7s", GambleManager.GameOption.None));
        // The joker card, written Xx, wins every real option.
        Assert.All(new[] { GambleManager.GameOption.Low, GambleManager.GameOption.High, GambleManager.GameOption.Black, GambleManager.GameOption.Red },
            option => Assert.True(Wins("Xx", option)));
    }

    [Fact]
    public void RendererIsVisibleOnlyInsideTheOrthographicView()
    {
        var camera = new GameObject().AddComponent<Camera>();
        camera.orthographic = true;
        camera.transform.position = new Vector3(0, 0, -10);
        var inside = new GameObject().AddComponent<SpriteRenderer>();
        var outside = new GameObject().AddComponent<SpriteRenderer>();
        outside.transform.position = new Vector3(20, 0, 0);

        Assert.True(inside.IsVisibleFrom(camera));
        Assert.False(outside.IsVisibleFrom(camera));
    }

    [Fact]
    public void MoveScriptDrivesItsBodyBySpeedTimesDirection()
    {
        var mover = new GameObject();
        var body = mover.AddComponent<Rigidbody2D>();
        mover.AddComponent<MoveScript>();

        // Advances the engine by a single 0.1 second frame.
        Engine.RunFrames(0.1f);

        // The default speed and direction give a velocity of -10 on x, and the body moves left
        // during the frame.
        Assert.Equal((-10f, 0f), (body.velocity.x, body.velocity.y));
        Assert.True(mover.transform.position.x < 0);
    }
}
