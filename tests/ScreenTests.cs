/*
 * Drives the game through the Play helper: each test starts with Play.Launch, sends commands with
 * Play.Run and checks the screen text it returns. Play.Deal fixes the next hand, and
 * Play.LastChance plays a last chance round with the given card. Play.Log collects side effects
 * such as share links and sound calls. Only the last test shares state between launches, through
 * the prefs file it passes to both.
 */
using System.Linq;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void MenuScreensOpenAndClose()
    {
        Play.Launch();
        Assert.Contains("page 1: ", Play.Run("rules"));
        Assert.Contains("page 2: ", Play.Run("next"));
        Assert.Contains("page 1: ", Play.Run("back"));
        // Back from page 1 closes the rules screen, so no page text remains.
        Assert.DoesNotContain("page", Play.Run("back"));
        Play.Run("rules");
        Play.Run("next");
        Play.Run("next");
        // Two nexts reach page 3, and one more closes the rules screen, so the rules here have
        // three pages.
        Assert.DoesNotContain("page", Play.Run("next"));
        Play.Run("rules");
        // Esc closes the rules without quitting; Quit only turns true when esc is given on the
        // main menu below.
        Assert.DoesNotContain("page", Play.Run("esc"));
        Assert.False(Program.Quit);
        Assert.Contains("coming soon: ", Play.Run("stats"));
        Assert.DoesNotContain("coming soon", Play.Run("continue"));

        Play.Run("esc");
        Assert.True(Program.Quit);
    }

    [Fact]
    public void FreeWildOnLevelFiveMakesTheNextDrawnCardAJoker()
    {
        Play.Launch();
        Play.Run("play");
        string screen = null;
        // Four all-Joker hands, each dealt before its play, raise the level from 1 to 5, and the
        // wild button must stay hidden through level 4.
        for (int level = 1; level < 5; level++)
        {
            Assert.DoesNotContain("buttons: wild", screen ?? "");
            Play.Deal("JK JK JK JK JK");
            screen = Play.Run("play");
        }
        Assert.Contains("level banner: Level 5", screen);
        Assert.Contains("buttons: wild", screen);

        Assert.Contains("free wild offer: ", Play.Run("wild"));
        // Cancel closes the offer but keeps the button, so the wild is still unspent.
        screen = Play.Run("cancel");
        Assert.DoesNotContain("free wild offer", screen);
        Assert.Contains("buttons: wild", screen);

        Play.Run("wild");
        // Watching accepts the offer: the wild deck shows and the button goes away.
        screen = Play.Run("watch");
        Assert.Contains("wild deck", screen);
        Assert.DoesNotContain("buttons: wild", screen);
        Play.Run("tap 1");
        // After card 1 is tapped, the next draw puts a Joker in that slot.
        Assert.Contains("card 1: Joker", Play.Run("draw"));
    }

    [Fact]
    public void LastChanceRedrawsForFreeAndASavedHandPlaysItself()
    {
        Play.Launch();
        Play.Run("play");
        // A 5C saves the hand, which scores +1 and moves the meter to 1 of 35.
        var screen = Play.LastChance("5C");

        Assert.Contains("last chance: LAST CHANCE", screen);
        Assert.Contains("big hand: PLAY ON", screen);
        Assert.Contains("popup: +1", screen);
        Assert.Contains("meter: 1/35", screen);
        Assert.DoesNotContain("second chance", screen);
    }

    [Fact]
    public void DeadLastChanceOffersOneAdThenEndsTheGame()
    {
        Play.Launch();
        Play.Run("play");
        // A 3C misses and brings up one second chance offer.
        var screen = Play.LastChance("3C");
        Assert.Contains("big hand: MISSED IT", screen);
        Assert.Contains("second chance: ", screen);
        Assert.Contains("buttons: watch, cancel", screen);

        screen = Play.Run("watch");
        Assert.Contains("meter: 10/35", screen);
        Assert.DoesNotContain("second chance", screen);

        // A second miss brings no new offer and goes straight to the results.
        screen = Play.LastChance("3C");
        Assert.DoesNotContain("second chance", screen);
        Assert.Contains("score: ", screen);
    }

    [Fact]
    public void GameOverShowsResultsAndLeadsOn()
    {
        Play.Launch();
        Play.Run("play");
        Play.Deal("2H 2D 5C 9S KH");
        Play.Run("play");
        Play.Deal("2H 2D 5C 5S KH");
        Play.Run("play");
        Play.LastChance("3C");
        var screen = Play.Run("cancel");

        // Score 4 is TWO PAIR worth 3 plus PAIR worth 1 from the two dealt hands, listed with the
        // higher points first.
        Assert.Contains("score: 4\nnew best score: NEW RECORD\nlevel reached: 1\nnew best level: NEW RECORD\nconfetti\n" +
            "top 1 hand: TWO PAIR x1\ntop 1 points: 3\ntop 2 hand: PAIR x1\ntop 2 points: 1\nbuttons: replay, home, share", screen);
        Play.Run("share");
        // The mailto link puts the score and level in the body, with spaces encoded as %20.
        Assert.Contains("mailto:?subject=My%20score&body=I%20scored%204%20points%20and%20reached%20level%201", Play.Log.ToString());
        Assert.Contains("level banner: Level 1", Play.Run("replay"));

        Play.LastChance("3C");
        Play.Run("cancel");
        Assert.Contains("buttons: play, rules, stats", Play.Run("home"));
        Play.Run("play");
        Play.LastChance("3C");
        Play.Run("cancel");
        Assert.Contains("buttons: play, rules, stats", Play.Run("esc"));
    }

    [Fact]
    public void PauseMenuAndSoundKeptAcrossLaunches()
    {
        // The temp file keeps the sound setting across the second launch.
        var prefs = System.IO.Path.GetTempFileName();
        Play.Launch(prefs: prefs);
        Play.Run("play");
        Assert.Contains("pause menu: PAUSED", Play.Run("pause"));
        Assert.Contains("resume, sound on, leave", Play.Run("sound off"));
        Assert.DoesNotContain("PAUSED", Play.Run("resume"));
        Assert.Contains("PAUSED", Play.Run("esc"));
        Assert.DoesNotContain("PAUSED", Play.Run("esc"));

        Play.Launch(prefs: prefs);
        Play.Run("play");
        Assert.Contains("resume, sound on, leave", Play.Run("pause"));
        Play.Run("resume");
        Play.Run("tap 1");
        // Sound was turned off in the first launch, so a tap makes no audio call.
        Assert.DoesNotContain("AudioSource.Play", Play.Log.ToString());
        Play.Run("pause");
        Play.Run("sound on");
        Play.Run("resume");
        Play.Run("tap 2");
        Assert.Contains("AudioSource.Play: TapCardClip", Play.Log.ToString());
    }
}
