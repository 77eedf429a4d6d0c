/*
 * Checks what outlives a session through the preferences file: the quick save of a game in
 * progress, the best score and level records, and achievement progress. Tests that relaunch pass
 * the same prefs path to both launches so the second one reads what the first wrote. LoseGame ends
 * a game through an unaffordable draw so the results screen can be checked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
    static string Cards(string screen)
    {
        // Keeps only the screen lines that show cards, to compare hands across a restart.
        return string.Join("\n", screen.Split('\n').Where(x => x.StartsWith("card ")));
    }

    static string LoseGame()
    {
        // A one-card redraw the player cannot afford with a hand that scores nothing; cancelling
        // it ends the game and shows the results.
        Play.LastChance("3C");
        return Play.Run("cancel");
    }

    [Fact]
    public void LeftGameResumesAfterARestartUntilLost()
    {
        var prefs = Path.GetTempFileName();
        Play.Launch(prefs: prefs);
        Play.Run("play");
        // Five jokers make Five of a Kind, enough to pass level 1. The two stacked jokers then fix
        // which cards the redraw brings.
        Play.Deal("JK JK JK JK JK");
        Play.Run("play");
        Play.Run("tap 4");
        Play.Run("tap 5");
        Play.Stack("JK JK");
        var cards = Cards(Play.Run("draw"));
        var deck = Play.Hand.Deck.DebugCards();
        Play.Run("pause");
        Assert.Contains("buttons: play, rules, stats", Play.Run("leave"));

        Play.Launch(prefs: prefs);
        var screen = Play.Run("play");
        Assert.Contains("level banner: Level 2", screen);
        Assert.Equal(cards, Cards(screen));
        Assert.Equal(deck, Play.Hand.Deck.DebugCards());

        Assert.Contains("level reached: 2", LoseGame());
        // Losing the game clears the quick save.
        Assert.Null(QuickSave.Load(false));
    }

    [Fact]
    public void BackgroundAndQuitSaveForegroundAndRestartClear()
    {
        Play.Launch();
        Play.Run("play");
        Play.Run("background");
        // Going to the background and quitting each write a quick save; coming back to the
        // foreground and restarting from pause each clear it.
        Assert.NotNull(QuickSave.Load(false));
        Play.Run("foreground");
        Assert.Null(QuickSave.Load(false));
        Play.Run("quit");
        Assert.NotNull(QuickSave.Load(false));
        Play.Run("pause");
        Play.Run("restart");
        Assert.Null(QuickSave.Load(false));
    }

    [Fact]
    public void RecordsAreKeptAndANewBestGoesToTheLeaderboard()
    {
        var prefs = Path.GetTempFileName();
        Play.Launch(prefs: prefs);
        Play.Run("play");
        Play.Deal("2H 2D 5C 5S KH");
        Play.Run("play");
        // Two pair scores 3, beating the starting best of 0, so it is shown as a record and
        // reported to the leaderboard.
        Assert.Contains("new best score: NEW RECORD", LoseGame());
        Assert.Contains("Social: ReportScore poker_pop 3", Play.Log.ToString());
        Assert.Contains("best score: 3\nbest level: Level 1", Play.Run("home"));

        Play.Launch(prefs: prefs);
        Play.Run("play");
        Play.Deal("2H 2D 5C 9S KH");
        Play.Run("play");
        var results = LoseGame();
        Assert.Contains("score: 1\n", results);
        Assert.DoesNotContain("new best score", results);
        // Play.Launch gives each launch a new log, so this checks that the lower score of 1 was
        // not reported.
        Assert.DoesNotContain("ReportScore", Play.Log.ToString());
        Assert.Contains("best score: 3\n", Play.Run("home"));

        // Raising V_SCORES makes the stored records read as 0. It is set back in finally because
        // the field is static and shared by later tests.
        GlobalScores.V_SCORES = 2;
        try
        {
            Assert.Contains("best score: 0\n", Play.Launch(prefs: prefs));
        }
        finally
        {
            GlobalScores.V_SCORES = 1;
        }
    }

    [Fact]
    public void EachPlayedHandAddsTenPercentToItsAchievement()
    {
        var prefs = Path.GetTempFileName();
        Play.Launch(prefs: prefs);
        Assert.Contains("sign-in tried", Play.Log.ToString());
        Play.Run("play");
        Play.Deal("2H 2D 5C 5S KH");
        Play.Run("play");
        Assert.Contains("ReportProgress achievement_two_pair 10", Play.Log.ToString());

        Play.Launch(prefs: prefs);
        // A second launch on the same prefs file does not try to sign in again.
        Assert.DoesNotContain("sign-in tried", Play.Log.ToString());
        // With pair progress preset to 95, one more pair would reach 105 but is reported as 100.
        // Two pair goes from 10 to 20, because its progress was kept from the first launch.
        PlayerPrefs.SetInt("progress_achievement_pair", 95);
        Play.Run("play");
        Play.Deal("2H 2D 5C 5S KH");
        Play.Run("play");
        Play.Deal("2H 2D 5C 9S KH");
        Play.Run("play");
        Assert.Contains("ReportProgress achievement_two_pair 20", Play.Log.ToString());
        Assert.Contains("ReportProgress achievement_pair 100", Play.Log.ToString());
    }
}
