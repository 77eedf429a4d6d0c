/*
 * Prepares the title screen: records it for quick-save, loads card sprites, sets the score
 * version, starts achievements and requests leaderboard scores. Buttons open the game, the
 * coming-soon panel or the rules; Escape closes the rules, or quits if they are closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour {
	public ComingSoon ComingSoon;
	public WTEMenu HowToPlay;

	private bool escDisabled = false;

	void Start() {
		QuickSave.SetScreen("MainMenu");
		UICard.InitSprites();
		SimpleScores.scoreVersion = GlobalScores.V_SCORES;
		Achievements.Init();

		Social.LoadScores("poker_pop", scores => {
		});
	}

	void Update() {
		if (this.escDisabled) {
			return;
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (this.HowToPlay.gameObject.activeInHierarchy) {
				this.HowToPlay.gameObject.SetActive(false);
			}
			else {
				Application.Quit();
			}
			// A quarter-second lockout keeps a quick second press from quitting right after the
			// rules close.
			this.escDisabled = true;
			this.Invoke("EnableEscape", 0.25f);
		}
	}

	void EnableEscape() {
		this.escDisabled = false;
	}

	public void StartGame() {
		SceneManager.LoadScene("Game");
	}

	public void Stats() {
		ComingSoon.gameObject.SetActive(true);
	}

	public void Rules() {
		HowToPlay.gameObject.SetActive(true);
	}
}
