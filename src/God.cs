/*
 * Holds tunable game settings read by other components: level colors, wild chances, draw penalty
 * and hand values. On Awake it subscribes to SimpleScores and sends the high score to the platform
 * leaderboard whenever the high_score key updates, so SimpleScores must be assigned before Awake.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;
using Fabric.Crashlytics;

public class God : MonoBehaviour {
	public List<Color> LevelColors;
	
	public float InitialWildChance = 0.04f;
	public float OtherWildChance = 0.08f;
	public int MaxWildsPerRound = 4;

	public DrawPenalty DrawPenalty = new DrawPenalty(DrawPenalty.DrawPenaltyType.Additive, 1f);
	
	public HandValues HandValues = new HandValues();

	public SimpleScores SimpleScores;
	
	public void DebugScoreCurve() {
		for (var i = 0; i < 100; i++) {
			var state = new ScoreCurve.State(i);
			var goal = ScoreCurve.Current(state);
			Debug.LogFormat("Level {0}: {1}/{2}", i, goal.Start, goal.Target);
		}
	}

	void Awake() {
		this.SimpleScores.OnScoreUpdate += delegate(SimpleScores scores, string key) {
			if (key == "high_score") {
				ReportScore(scores.HighScore);
			}
		};
	}

	void Start () {
	}

	static void ReportScore(int score) {
		try {
			var id = "poker_pop";

			Social.ReportScore(score, id, result => {
			});
		}
		catch (Exception) {
			Crashlytics.Log("Failed to post leaderboard");
		}
	}
}
