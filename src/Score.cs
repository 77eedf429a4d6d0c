/*
 * Holds the state of a run. Current is the level's meter: draw costs lower it and played hands
 * raise it. GrandTotal only ever accumulates. Init sets up the goal for Level, and NextSession
 * moves to later levels. Every change goes through Update, which posts totals to the high-score
 * store and GlobalScores, then raises lose, win or update callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

[Serializable]
public class Score
{
    /// <summary>
    /// Starts each level at Goal.Start. At 0 or less the level is lost, and at Target or more it is
    /// won.
    /// </summary>
    public int Current;
	
    public int Level = 1;

    /// <summary>
    /// Multiplier for the next played hand, taken from the previous hand's ScoreMultiplier.
    /// </summary>
    public int Mult = 1;

    /// <summary>
    /// Reset when a hand is played or a level starts, and it makes each further draw cost more.
    /// </summary>
    public int DrawsThisHand;

    public int PlaysThisLevel;

    public int GrandTotal;

    public bool HasUsedAd;

    public bool HasFreeWild;

    public bool UsingFreeWild;
    
    public List<ScoreObject> Scores = new List<ScoreObject>();

    [NonSerialized]
	public God God;

	public ScoreCurve.Goal Goal;

	[NonSerialized]
	public OnUpdate OnDidUpdate;

	[NonSerialized]
	public OnLose OnDidLose;

	[NonSerialized]
	public OnWin OnDidWin;

	public int Start
	{
		get
		{
			return Goal.Start;
		}
	}

	public int Target
	{
		get
		{
			return Goal.Target;
		}
	}

    public void Init(God god)
    {
        this.God = god;
        GlobalScores.LatestScores = null;
        GlobalScores.LastLevel = Level;
        DrawsThisHand = 0;
        Goal = ScoreCurve.Current(new ScoreCurve.State(Level));
        Current = Goal.Start;
        Update();
    }

    public void NextSession()
    {
        // Advances at least one level, and continues while the new goal's start already exceeds
        // its target.
        do
        {
            int bonus = 0;
            Level++;
            GlobalScores.LastLevel++;
            Goal = ScoreCurve.Current(new ScoreCurve.State(Level));
            Current = Goal.Start + bonus;
        }
        while (Current > Target);

        DrawsThisHand = 0;
        PlaysThisLevel = 0;
        // No Update call here, so no win, lose or update callback fires for the new level.
        PostScores();
    }

    private void Lose()
    {
        Debug.Log("YOU LOSE");

        if (OnDidLose != null)
            OnDidLose();
    }

    private void Win()
    {
        Debug.Log("YOU WIN");

        if (OnDidWin != null)
            OnDidWin();
    }

    private void PostScores()
    {
        God.SimpleScores.RegisterLevel(Level);
        God.SimpleScores.RegisterScore(GrandTotal);
        GlobalScores.LastScore = GrandTotal;
        GlobalScores.LatestScores = Scores;
    }

    public void Update()
    {
        PostScores();

        if (Current <= 0)
        {
            Lose();
            // Returning here means a loss does not also raise OnDidUpdate, whereas a win does.
            return;
        }
        else if (Current >= Goal.Target)
        {
            Win();
        }

        if (OnDidUpdate != null)
            OnDidUpdate();
    }

    public int GetAllPoints()
    {
        return GrandTotal;
    }

    public void AddBonus(int amount)
    {
        // Counts toward the total only, without moving the meter or checking win or lose.
        GrandTotal += amount;
        PostScores();
    }

    public void ForceAdd(int amount)
    {
        GrandTotal += amount;
        Current += amount;
        Update();
    }
    
    public void Play(ScoreObject score)
    {
        if (score != null)
        {
            DrawsThisHand = 0;
            PlaysThisLevel++;
            // For example, with Mult 2 from the last hand and a base Score of 50, 100 is added to
            // both totals, and then Mult becomes this hand's own multiplier.
            score.AttachMultiplier(Mult);
            GrandTotal += score.FinalScore;
            Current += score.FinalScore;
            Mult = score.ScoreMultiplier;
            Scores.Add(score);

            Update();
            Achievements.Complete(score.HandValue.Label);
        }
    }

    public bool IsWin(ScoreObject score)
    {
        return WinAmount(score) >= 0;
    }

    public int WinAmount(ScoreObject score)
    {
        // Matches what Play would add. For example, Score 30, Mult 2, Current 40 and Target 100
        // give 0, which counts as a win.
        return score.Score * Mult + Current - Target;
    }

    public void Draw(int amount)
    {
        // Negative costs count as 0, but the draw is still counted.
        amount = Math.Max(0, amount);
        DrawsThisHand++;
        Current -= amount;
        Update();
    }

    public int GetCost(int count)
    {
        return God.DrawPenalty.GetCost(God, count, DrawsThisHand, Level);
    }

    public ScoreObject GetScore(HandValues values, List<Card> cards)
    {
        return ScoreStrategies.GetScore(values, cards);
    }

    private string scoreString()
	{
		return string.Empty + Current + "/" + Goal.Target;
	}
	
	public delegate void OnUpdate();

	public delegate void OnLose();

	public delegate void OnWin();

}
