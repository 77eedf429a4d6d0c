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

    /// <summary>Puts known cards on top of the deck, the first drawn first.</summary>
    public static void Stack(string cards)
    {
        foreach (var card in RulesTests.Hand(cards).AsEnumerable().Reverse())
            Hand.Deck.cards.Push(card);
    }

    /// <summary>A draw the player can't afford with a hand that scores nothing: a last chance.</summary>
    public static string LastChance(string redrawn)
    {
        Hand.God.DrawPenalty.BaseCost[0] = 99;
        Deal("2H 5D 7C 9S JH");
        Run("tap 1");
        Stack(redrawn);
        return Run("draw");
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
