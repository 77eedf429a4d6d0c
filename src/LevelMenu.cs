/*
 * Fills the end-of-game panel from GlobalScores: last score and level, record badges, confetti
 * when either is a record, and the best hands in the TopStats rows. Replay hides the panel and
 * calls OnDidClose; Home or Escape loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Collections.Generic;

public class LevelMenu : MonoBehaviour {
	public delegate void OnClose();
	public OnClose OnDidClose;
	
	public Text Level, LevelNew, Score, ScoreNew;
	public List<TopStat> TopStats;
	public GameObject Confetti;

	void Start () {
		this.Score.text = GlobalScores.LastScore.ToString("n0");
		this.ScoreNew.gameObject.SetActive(GlobalScores.IsNewHighScore);
		this.Level.text = GlobalScores.LastLevel.ToString("n0");
		this.LevelNew.gameObject.SetActive(GlobalScores.IsNewHighLevel);

		this.Confetti.SetActive(GlobalScores.IsNewHighScore || GlobalScores.IsNewHighLevel);

		var scores = GlobalScores.LatestScores;
		// Highest FinalScore first, so TopStats[0] shows the best hand.
		var sorted = scores.OrderByDescending(x => x.FinalScore).ToList();

		for (int i = 0; i < TopStats.Count; i++) {
			if (i < sorted.Count) {
				var obj = sorted[i];
				var stat = TopStats[i];
				// Each row reads as the upper-cased hand name and its multiplier, for example PAIR
				// x2.
				stat.Name.text = string.Format("{0} x{1}", obj.Name.ToUpper(), obj.AttachedMultiplier);
				stat.Number.text = string.Empty + obj.FinalScore;
				TopStats[i].gameObject.SetActive(true);
			}
			else {
				// Rows without a hand are hidden: with 3 hands and 5 rows, rows 3 and 4 are turned
				// off.
				TopStats[i].gameObject.SetActive(false);
			}
		}
	}

	void Update() {
		if (Input.GetKey(KeyCode.Escape)) {
			SceneManager.LoadScene("MainMenu");
		}
	}
	
	public void Replay() {
		this.gameObject.SetActive(false);
		if (this.OnDidClose != null) {
			this.OnDidClose();
		}
	}

	/// <summary>
	/// Hands the last score and level to the platform's sharing, here a mail.
	/// </summary>
	public void Share() {
		var line = string.Format("I scored {0} points and reached level {1}!",
			GlobalScores.LastScore.ToString("n0"), GlobalScores.LastLevel);
		// The line is escaped so it forms a valid mailto body.
		Application.OpenURL("mailto:?subject=My%20score&body=" + System.Uri.EscapeDataString(line));
	}

	public void Home() {
		SceneManager.LoadScene("MainMenu");
	}
}
