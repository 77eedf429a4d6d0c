/*
 * Tests the rules directly, without the screens: hand ranking by ScoreStrategies, the ScoreCurve
 * per level, the three DrawPenalty kinds and the Deck's draw, discard and reset. Parallel test
 * runs are turned off for the assembly because tests share static state, such as Console.Error,
 * the PLAYERPREFS_FILE variable and the engine's object list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    /// <summary>"AS TH 2C JK": value then suit letter; JK is a joker.</summary>
    public static List<Card> Hand(string cards)
    {
        // Each card is two characters. The value's position in this string and the suit's position
        // in "HDCS" are cast to the enums, so "TH" becomes value index 8, suit index 0. A
        // character not found gives index -1.
        const string values = "23456789TJQKA";
        return cards.Split(' ').Select(x => x == "JK" ? Card.NewJoker() : new Card(
            (CardSuit)"HDCS".IndexOf(x[1]), (CardValue)values.IndexOf(x[0]))).ToList();
    }

    /// <summary>
    /// Jokers fill in for any card. An ace may start a straight (A-2-3-4-5), but a run does not
    /// wrap past it (Q-K-A-2-3 is only Ace High). A hand with nothing, not even an ace, gives null.
    /// </summary>
    [Theory]
    [InlineData("2H 7D 5C 9S KH", null)]
    [InlineData("AH 7D 5C 9S KH", "Ace High")]
    [InlineData("2H 2D 5C 9S KH", "Pair")]
    [InlineData("QH KD JK 3S 4H", "Pair")]
    [InlineData("2H 2D 5C 5S KH", "Two Pair")]
    [InlineData("2H 2D 2C 9S KH", "Three of a Kind")]
    [InlineData("2H 2D JK 9S KH", "Three of a Kind")]
    [InlineData("2H 3D 4C 5S 6H", "Straight")]
    [InlineData("TH JD QC KS AH", "Straight")]
    [InlineData("AH 2D 3C 4S 5H", "Straight")]
    [InlineData("2H 3D JK 5S 6H", "Straight")]
    [InlineData("QH KD AC 2S 3H", "Ace High")]
    [InlineData("2H 7H 9H JH KH", "Flush")]
    [InlineData("2H 2D 2C KS KH", "Full House")]
    [InlineData("2H 2D 5C 5S JK", "Full House")]
    [InlineData("2H 2D 2C 2S KH", "Four of a Kind")]
    [InlineData("2H 3H 4H 5H 6H", "Straight Flush")]
    [InlineData("2H 3H JK 5H JK", "Straight Flush")]
    [InlineData("2H 2D 2C JK JK", "Five of a Kind")]
    [InlineData("JK JK JK JK JK", "Five of a Kind")]
    public void HandsScoreAsTheirBestKind(string cards, string label)
    {
        var score = ScoreStrategies.GetScore(new HandValues(), Hand(cards));

        Assert.Equal(label, score?.Name);
    }

    [Fact]
    public void HandOfFourCardsIsRefused()
    {
        // Assert.Throws requires exactly System.Exception, not a subtype, for a hand of four
        // cards.
        Assert.Throws<Exception>(() => ScoreStrategies.GetScore(new HandValues(), Hand("2H 2D 5C 9S")));
    }

    [Fact]
    public void HandKeepsOnlyItsScoringCards()
    {
        var pair = ScoreStrategies.GetScore(new HandValues(), Hand("2H 2D 5C 9S KH"));

        // Only the two twos make up the pair; the other three cards are dropped from the score's
        // Cards, and a pair is worth 1.
        Assert.Equal(Hand("2H 2D"), pair.Cards);
        Assert.Equal(1, pair.Score);
    }

    [Theory]
    [InlineData(1, 30, 35)]
    [InlineData(30, 3, 102)]
    [InlineData(31, 4, 104)]
    [InlineData(32, 5, 109)]
    [InlineData(34, 3, 119)]
    [InlineData(61, 3, 254)]
    [InlineData(81, 1, 354)]
    public void LevelCurveGivesStartTargetAndReward(int level, int start, int target)
    {
        var goal = ScoreCurve.Current(new ScoreCurve.State(level));

        // The reward is always 100 per level. Start and target come from the curve, e.g. level 30
        // starts at 3 with a target of 102.
        Assert.Equal(new[] { start, target, level * 100 }, new[] { goal.Start, goal.Target, goal.Reward });
    }

    [Fact]
    public void DebugScoreCurveListsEachLevel()
    {
        var log = new StringWriter();
        var error = Console.Error;
        // Debug.Log writes to standard error, so the test captures it there and puts the old
        // writer back before asserting.
        Console.SetError(log);
        var god = new GameObject("God").AddComponent<God>();
        god.DebugScoreCurve();
        Console.SetError(error);
        // Destroying the helper object marks it inactive so it does not linger as a live God in
        // the shared engine state.
        UnityEngine.Object.Destroy(god.gameObject);

        Assert.Contains("Level 1: 30/35", log.ToString());
        Assert.Contains("Level 99: 1/444", log.ToString());
    }

    [Fact]
    public void DrawPenaltyKinds()
    {
        var god = new GameObject("God").AddComponent<God>();
        var additive = new DrawPenalty(DrawPenalty.DrawPenaltyType.Additive, 1.5f);
        var cumulative = new DrawPenalty(DrawPenalty.DrawPenaltyType.Cumulative, 2f);
        var multiply = new DrawPenalty(DrawPenalty.DrawPenaltyType.Multiply, 1f);

        // Zero cards cost nothing whatever the earlier draws. The Multiply kind charges nothing
        // for two cards with no earlier draws, but 6 with three.
        Assert.Equal(6, additive.GetCost(god, 3, 2, 10));
        // The earlier draws count no further than the session.
        Assert.Equal(4, additive.GetCost(god, 3, 5, 1));
        Assert.Equal(0, additive.GetCost(god, 0, 2, 10));
        Assert.Equal(9, cumulative.GetCost(god, 3, 2, 10));
        Assert.Equal(0, multiply.GetCost(god, 2, 0, 10));
        Assert.Equal(6, multiply.GetCost(god, 2, 3, 10));
        UnityEngine.Object.Destroy(god.gameObject);
    }

    [Fact]
    public void DeckDrawsDiscardsAndResets()
    {
        var deck = new Deck();
        var draw = new Draw();

        // A new deck holds 55 cards and its first draw is a joker.
        Assert.Equal(55, deck.DebugCards().Count);
        Assert.True(deck.Draw(draw).IsJoker());
        var card = deck.Draw(draw);
        deck.Draw(draw);
        deck.Discard(card);
        // Three cards were drawn and one was discarded, so the discard pile holds just that card
        // and the hand keeps the other two.
        Assert.Equal(new[] { card }, deck.DebugDiscards());
        Assert.Equal(2, deck.GetHand().Count);

        deck.Reset();
        Assert.Empty(deck.GetHand());
        Assert.Empty(deck.DebugDiscards());
        Assert.Equal(55, deck.DebugCards().Count);
        // Reset may change the order, so the cards are compared sorted by their text to check that
        // the same 55 came back.
        Assert.Equal(new Deck().DebugCards().OrderBy(x => x.ToString()), deck.DebugCards().OrderBy(x => x.ToString()));

        // A wild joker ahead of a deck joker in the hand: the deck joker comes back once.
        deck = new Deck();
        // A WildChance of 1 makes the first draw a wild joker, which does not come from the deck.
        // The reset must still restore 55 cards, with the deck's own joker counted once.
        deck.Draw(new Draw { WildChance = 1f });
        deck.Draw(draw);
        deck.Reset();
        Assert.Equal(55, deck.DebugCards().Count);
    }

    [Fact]
    public void DeckWildsAndAutoReset()
    {
        var deck = new Deck(true);
        var wild = new Draw { WildChance = 1f };

        var joker = deck.Draw(wild);
        Assert.True(joker.IsJoker());
        // A wild joker belongs to no deck: drawing it leaves all 55 cards, and discarding it adds
        // nothing to the discard pile.
        Assert.False(joker.HasDeck);
        Assert.Equal(55, deck.DebugCards().Count);
        deck.Discard(joker);
        Assert.Empty(deck.DebugDiscards());

        var draw = new Draw();
        while (deck.HasCards())
            deck.Draw(draw);
        // Once the deck is empty, a draw without AutoReset gives null.
        Assert.Null(deck.Draw(draw));

        draw.AutoReset = true;
        Assert.NotNull(deck.Draw(draw));
        // With AutoReset, the deck refills before drawing: 54 are left and the hand holds only the
        // new card.
        Assert.Equal(new[] { 54, 1 }, new[] { deck.DebugCards().Count, deck.GetHand().Count });
    }
}
