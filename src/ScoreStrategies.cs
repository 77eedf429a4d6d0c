/*
 * Scores a five-card hand by trying each strategy from strongest to weakest and returning the
 * first result that is not null. Returns null when none match, for example a hand with no ace and
 * no combination.
 */
using System;
using System.Collections.Generic;

public class ScoreStrategies
{
    public ScoreStrategies()
    {
    }

    /// <summary>
    /// Order matters because several checks use an exact count or only part of the hand. For
    /// example, a full house is caught by BoatStrategy before TripStrategy, and five jokers are
    /// caught by FiveStrategy before strategies that read ValueMap.First().
    /// </summary>
    public static ScoreStrategy[] STRATEGIES = new ScoreStrategy[] {
        new FiveStrategy(),
        new StraightFlushStrategy(),
        new FourStrategy(),
        new BoatStrategy(),
        new FlushStrategy(),
        new StraightStrategy(),
        new TripStrategy(),
        new TwoPairStrategy(),
        new PairStrategy(),
        new AceStrategy()
    };

    public static ScoreObject GetScore(HandValues values, List<Card> cards)
    {
        if (cards.Count != 5)
        {
            throw new Exception("A hand must consist of 5 cards.");
        }

        var groups = new CardGrouping(cards);

        foreach (var scoreStrategy in STRATEGIES)
        {
            var score = scoreStrategy.Generate(values, groups);

            if (score != null)
            {
                return score;
            }
        }

        return null;
    }
}
