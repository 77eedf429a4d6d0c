using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Drives the example's scenes as a player would, each test with a PlayerPrefs file of its own.</summary>
public static class Play
{
    public static StringWriter Log;

    public static string Launch(bool seenRules = true, string prefs = null)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs ?? Path.GetTempFileName());
        if (seenRules)
            PlayerPrefs.SetInt("seen_HTP", 1);
        Log = new StringWriter();
        Console.SetError(Log);
        return Program.Launch();
    }

    public static string Run(string command)
    {
        return Program.Run(command);
    }

    public static UIHand Hand => Engine.Roots.First(x => x.name == "hand").GetComponent<UIHand>();

    /// <summary>Puts known cards in the hand, as if they had been dealt.</summary>
    public static void Deal(string cards)
    {
        var dealt = RulesTests.Hand(cards);
        for (int i = 0; i < 5; i++)
            Hand.Cards[i].SetCard(dealt[i]);
        // Tapping a card on and off again shows what the hand now holds.
        Run("tap 1");
        Run("tap 1");
    }
}
