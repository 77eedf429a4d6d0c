/*
 * Plays the game end to end through the Play helper: each test launches with a fresh preferences
 * file, sends player commands and checks the rendered screen text and the captured log. Tests
 * cover the launch screen, a new game, paying to redraw tapped cards, scoring a played hand with
 * its multiplier, and passing level 1's target. The expected meter and points values build on each
 * other: level 1 starts at 30 of 35, a pair adds 1 and two pair adds 3.
 */
using System.Linq;
using Xunit;

public class GameTests
{
    [Fact]
    public void LaunchShowsRecordsSignsInAndLoadsTheLeaderboard()
    {
        var screen = Play.Launch();

        Assert.Contains("best score: 0\nbest level: Level 1\nbuttons: play, rules, stats", screen);
        Assert.Contains("Social: sign-in tried", Play.Log.ToString());
        Assert.Contains("Social: LoadScores poker_pop", Play.Log.ToString());
    }

    [Fact]
    public void NewGameShowsTheLevelAndDealsAHandThatScores()
    {
        Play.Launch(seenRules: false);
        var screen = Play.Run("play");

        Assert.Contains("level banner: Level 1", screen);
        Assert.Contains("meter: 30/35", screen);
        // Counts the screen lines that show a dealt card, named either as "value of suit" or as a
        // Joker, and expects exactly five.
        Assert.Equal(5, screen.Split('\n').Count(x => x.StartsWith("card ") && (x.Contains(" of ") || x.Contains(": Joker"))));
        Assert.Contains(", green", screen);
        Assert.Matches("best hand: [A-Z]", screen);
        Assert.Contains("page 1: Tap the cards", screen);
    }

    [Fact]
    public void TappedCardsAreDrawnAgainForTheirCost()
    {
        Play.Launch();
        Play.Run("play");
        var screen = Play.Run("draw");
        Assert.Contains("buttons: draw (off)", screen);
        Assert.Contains("draw hint: Tap the cards", screen);
        var kept = Play.Hand.Cards.Skip(2).Select(x => x.GetCard()).ToList();
        var drawn = Play.Hand.Cards.Take(2).Select(x => x.GetCard()).ToList();

        // Tapping cards 1 and 2 marks them for redraw and prices the draw at 2 points; the later
        // asserts check that cards 3 to 5 stay and that neither tapped card comes back.
        Play.Run("tap 1");
        screen = Play.Run("tap 2");
        Assert.Contains(", tapped", screen.Split('\n')[1]);
        Assert.Contains("draw cost: -2", screen);
        Assert.Contains("buttons: draw, ", screen);

        screen = Play.Run("draw");
        Assert.Contains("meter: 28/35", screen);
        Assert.Contains("popup: -2", screen);
        Assert.Equal(kept, Play.Hand.Cards.Skip(2).Select(x => x.GetCard()));
        Assert.DoesNotContain(Play.Hand.Cards, x => drawn.Any(card => ReferenceEquals(card, x.GetCard())));
        Assert.DoesNotContain("tapped", screen);

        // A single tapped card still costs 2 (28 to 26), so the price is not simply one point per
        // card.
        Play.Run("tap 1");
        Assert.Contains("meter: 26/35", Play.Run("draw"));
    }

    [Fact]
    public void PlayedHandScoresAndCarriesItsMultiplier()
    {
        Play.Launch();
        Play.Run("play");
        Play.Deal("2H 2D 5C 9S KH");
        var screen = Play.Run("play");
        // A pair of twos scores 1: meter 30 + 1 = 31. No multiplier is shown yet.
        Assert.Contains("points: 1\n", screen);
        Assert.Contains("meter: 31/35", screen);
        Assert.DoesNotContain("multiplier", screen);

        Play.Deal("2H 2D 5C 5S KH");
        screen = Play.Run("play");
        // Two pair adds 3, giving 4 points and meter 34, and leaves an x2 multiplier for the next
        // hand. The hand is redealt after play, so it no longer matches the dealt cards.
        Assert.Contains("points: 4\n", screen);
        Assert.Contains("meter: 34/35", screen);
        Assert.Contains("multiplier: x2", screen);
        Assert.NotEqual(RulesTests.Hand("2H 2D 5C 5S KH"), Play.Hand.Cards.Select(x => x.GetCard()));
    }

    [Fact]
    public void ReachingTheTargetPaysTheRewardAndStartsTheNextLevel()
    {
        Play.Launch();
        Play.Run("play");
        Play.Deal("2H 2D 5C 5S KH");
        Play.Run("play");
        Play.Deal("2H 3D 4C 5S 6H");
        var screen = Play.Run("play");

        // Straight: 10 x2, the high-value bonus of 10 x level, then the level's reward of 100.
        Assert.Contains("popup: +20", screen);
        Assert.Contains("bonus: +10", screen);
        Assert.Contains("big play top: ", screen);
        Assert.Contains("level reward: +100", screen);
        // Points: two pair 3, straight 20, bonus 10, reward 100, so 3 + 20 + 10 + 100 = 133.
        Assert.Contains("points: 133\n", screen);
        var goal = ScoreCurve.Current(new ScoreCurve.State(2));
        Assert.Contains("level banner: Level 2", screen);
        Assert.Contains(string.Format("meter: {0}/{1}", goal.Start, goal.Target), screen);
        // Level 2 changes the table colour; the hex form comes from the stub's Color.ToString.
        Assert.Contains("table #194C99", screen);
    }
}
