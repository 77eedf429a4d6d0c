/*
 * Runs one game on the hand screen: it resumes a quick save or starts a fresh score and deck,
 * deals cards, lets the player tap cards to redraw them for a cost or play the best hand, and
 * drives the meter, level-ups, bonuses, last chance, ad offers and loss. Draw, play, loss checks
 * and the button refresh go through IsEnabled, which needs the card_draw animation finished and
 * disableCount at zero. Score and meter callbacks plus Invoke calls by method name carry control
 * between steps, so those method names must match their strings.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Fabric.Crashlytics;

public class UIHand : MonoBehaviour {
	public List<UICard> Cards;
	public God God;
	public Words Words;
	public ScoreMeter Meter;
	public BigPlayWords ScoreBigWords;
	public BigHandWords BigHandWords;
	public LevelUp LevelUp;
	public LevelMenu Menu;
	public WTEMenu HowToPlay;
	public WTEWild WatchSomeAds;
	public WTEWild WatchAdForWild;
	public PauseMenu PauseMenu;
	public GameObject FreeWild;
	public Audio Audio;
	public GameObject DeckObject, DeckWildObject;
	public BestMatch BestMatch;
	public PopText Cost;
	public ScoreBenefit Benefit;
	public ScoreMult Mult;
	public Text BonusText, ScoreText, HighScoreText, LevelText;
	public LastChance LastChance;

	public List<Image> LevelTints;

	public Button DrawButton, DrawButtonFake, PlayButton, PlayButtonFake;
	public GameObject DrawBubble, PlayBubble;

	public Deck Deck;

	/// <summary>
	/// Holds level, current points, goal and multiplier; it comes from a quick save or is new, and
	/// is saved by Leave, OnApplicationPause and OnApplicationQuit.
	/// </summary>
	private Score score;
	/// <summary>
	/// Count of pending Disable calls; IsEnabled is false while it is above zero.
	/// </summary>
	private int disableCount = 0;
	/// <summary>
	/// Jokers drawn since the last fresh deal; it is only logged.
	/// </summary>
	private int wildCount = 0;
	
	/// <summary>
	/// True from EnterLastChance until LastChance2 ends, so CheckLoss and CheckBigHand in that
	/// window apply the last-chance rules.
	/// </summary>
	private bool isLastChance = false;
	
	private bool hasWin = false;
	private bool hasQuit = false;
	private bool gameOver = false;
	private bool isFromQuickSave = false;

	private bool needsInit = true;

	/// <summary>
	/// Settings for ordinary draws; forceWildDraw is used for one card after a free wild is
	/// claimed.
	/// </summary>
	private Draw regDraw;
	private Draw forceWildDraw;
	/// <summary>
	/// Only the first fresh deal is forced to hold a scoring hand; DiscardAndDraw clears this
	/// afterwards.
	/// </summary>
	private bool forceGoodHand = true;
	/// <summary>
	/// Non-joker cards handed out since the last deck reset, checked for repeats in draw().
	/// </summary>
	private HashSet<Card> seen = new HashSet<Card>();

	/// <summary>
	/// Hash of the card_draw state, compared in IsEnabled to tell when the deal animation has
	/// finished.
	/// </summary>
	private int cardDrawAnimHash;

	void Start() {
		QuickSave.SetScreen("Game");
		SimpleScores.scoreVersion = GlobalScores.V_SCORES;
		this.cardDrawAnimHash = Animator.StringToHash("card_draw");

		this.BestMatch.gameObject.SetActive(false);
		this.Cost.gameObject.SetActive(false);
		this.Benefit.gameObject.SetActive(false);
		this.ScoreText.text = string.Empty;

		this.HighScoreText.text = SimpleScores.GetHighScore().ToString("n0");

		// With a save, its score and deck are resumed and DiscardAndDraw restores the saved hand
		// in place of dealing.
		var quick = QuickSave.Load(true);
		if (quick != null) {
			try {
				this.isFromQuickSave = true;
				
				this.score = quick.Score;
				this.Deck = quick.Deck;
			}
			catch (System.Exception) {
				this.Leave();
			}
		}
		else {
			this.score = new Score();
			this.Deck = new Deck(true);
		}

		this.Deck.OnDeckDraw = this.OnDeckDraw;

		// Ordinary draws use a wild chance of 0; the forced draw uses 1.
		this.regDraw.AutoReset = true;
		this.regDraw.WildChance = 0f;

		this.forceWildDraw.AutoReset = true;
		this.forceWildDraw.WildChance = 1f;

		this.LevelUp.Show(score.Level);
		this.Audio.LevelIntro();

		UpdateTint();

        // Declining the ad offer ends the game at once, skipping the one-second delay; watching it
        // continues play.
        this.WatchSomeAds.onCancel += () => Lose(false);
		this.WatchSomeAds.onSuccess += this.OnWatchedAd;
		this.WatchAdForWild.onSuccess += this.ActuallyGetFreeWild;

		// Starts disabled so no draw or play is accepted during setup; a matching Enable must
		// follow.
		Disable();
    }

	/// <summary>
	/// Used so backgrounding the app doesn't open the pause menu over an ad prompt.
	/// </summary>
	bool IsWatchingAd() {
		return WatchSomeAds.gameObject.activeInHierarchy || WatchAdForWild.gameObject.activeInHierarchy;
	}

	public void Leave() {
		this.Leave(false);
	}

	/**
	 * Return to Main Menu
	 */
	public void Leave(bool andSave) {
		// Without andSave nothing is written; hasQuit stops OnApplicationQuit from saving during
		// the scene change.
		if (andSave) {
			QuickSave.Save(this.score, this.Deck);
		}

		this.hasQuit = true;
		SceneManager.LoadScene("MainMenu");
	}

	/**
	 * Reset Game
	 */
	public void Reset() {
		QuickSave.Clear();
		SceneManager.LoadScene("Game");
	}

	void OnApplicationPause(bool paused) {
		// Backgrounding mid-game saves the run and opens the pause menu without animation, unless
		// an ad prompt is showing.
		if (paused && !this.gameOver) {
			QuickSave.Save(this.score, this.Deck);
			if (!this.IsWatchingAd()) {
				this.Pause(false);
			}
		}
		else {
			// Resuming, or any pause after game over, clears the quick save, so the save taken on
			// backgrounding is dropped once play resumes.
			QuickSave.Clear();
		}
	}

	void OnApplicationQuit() {
		// Skips saving after Leave or a loss, so a finished or abandoned run isn't resumed on the
		// next launch.
		if (!this.hasQuit && !this.gameOver) {
			Debug.Log("Application killed. Quicksaving.");
			QuickSave.Save(this.score, this.Deck);
		}
	}

	private bool escDisabled = false;
	void Update() {
		if (escDisabled) {
			return;
		}

		// Only a new press toggles pause, so a held key doesn't toggle it on and off.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (this.PauseMenu.IsPaused()) {
				this.Unpause();
			}
			else {
				this.Pause();
			}
			// Escape is ignored for a quarter second after each press, until EnableEscape runs.
			this.escDisabled = true;
			this.Invoke("EnableEscape", 0.25f);
		}
	}

	void EnableEscape() {
		this.escDisabled = false;
	}

	/**
	 * Track wilds
	 */
	void OnDeckDraw(Card card) {
		Debug.LogFormat("Draw: {0}", card);
		// Jokers are the wild cards counted here.
		if (card.IsJoker()) {
			wildCount++;
		}
	}
	
	void DebugStartup() {
	}

	/**
	 * Start the cards flying in animation
	 */
	void Deal() {
		this.GetComponent<Animator>().Play("card_draw");
	}

	/**
	 * Called after the cards are finished animating to suspend the disable
	 * count of buttons.
	 */
	public void Init() {
		// Callbacks are wired on the first call only; every call refreshes the meter and queues
		// the deal.
		if (this.needsInit) {
			this.needsInit = false;

			//Initialize the cards
			foreach (var card in this.Cards) {
				card.OnTapped = this.OnCardTapped;
				card.OnCanTap = this.CanCardTap;
			}

			//Initialize the meter
			this.Meter.OnSettle = this.OnMeterSettle;
			this.Meter.OnRun = this.OnMeterRun;

			//Initialize the score
			this.score.OnDidUpdate = this.SetScoreText;
			this.score.OnDidWin = this.OnScoreWin;
			this.score.OnDidLose = this.OnScoreLose;
			// Score callbacks are set before Init so they are in place when it runs.
			this.score.Init(this.God);

			this.ChangeMult();

			this.DebugStartup();
		}

		this.OnScoreChange();
		// The deal starts 0.3 s later via Invoke by name.
		this.Invoke("Deal", 0.3f);
	}

	public bool IsDeath(ScoreObject bestMatch) {
		// Death means no scoring hand and too few points to redraw even one card: with GetCost(1)
		// at 5, Current 5 is dead and Current 6 is not.
		return (bestMatch == null || bestMatch.FinalScore == 0) &&
			(this.getCost(1) >= this.score.Current);
	}

	/**
	 * Whether or not the given card can be tapped
	 */
	bool CanCardTap() {
		return true;
	}

	/**
	 * Called when a card is tapped
	 */
	void OnCardTapped() {
		this.Audio.TapCard();
		this.OnScoreUpdate();
	}

	string BestMatchString(ScoreObject bestMatch) {
		if (bestMatch == null) {
			return null;
		}
		else {
			return bestMatch.Name.ToUpper();
		}
	}
	
	void OnMeterSettle() {
	}
	
	void OnMeterRun(ScoreMeter.MeterScore latest) {
		// The pulse gets a warning flag while points are under 10.
		this.Meter.Pulse(this.score.Current < 10);
		// Reaching the target schedules the goal sound, the reward at half a rotation and the next
		// level at 0.8 of it, so the reward lands before the level changes.
		if (latest.Current >= latest.Target) {
			this.Audio.Invoke("Goal", 0.25f);
			this.Invoke("levelWords", this.Meter.RotateTime * 0.5f);
			this.Invoke("nextSession", this.Meter.RotateTime * 0.8f);
		}
	}
	
	void levelWords() {
		this.Words.ShowLevelPoints(this.score.Goal.Reward);
		// The level's reward is added as bonus points before nextSession moves to the next goal.
		this.score.AddBonus(this.score.Goal.Reward);
		this.Meter.ShowParticles();
		this.SetScoreText();
	}
	
	void nextSession() {
		this.score.NextSession();
		this.Meter.Hide();
		this.LevelUp.Show(this.score.Level);
		this.Audio.LevelIntro();
		this.BigHandWords.Reset();

		// Every fifth level grants a free wild, e.g. levels 5, 10 and 15; OnScoreChange then shows
		// its button after 1.25 s.
		if (this.score.Level % 5 == 0) {
			this.score.HasFreeWild = true;
		}

		this.OnScoreChange();
	}

	public void GetFreeWild() {
		WatchAdForWild.gameObject.SetActive(true);
	}

	public void ActuallyGetFreeWild() {
		this.WatchAdForWild.gameObject.SetActive(false);
		// Runs when the wild ad succeeds; UsingFreeWild makes the next draw() use the forced-wild
		// settings and switches the deck art to the wild deck.
		this.score.HasFreeWild = false;
		this.score.UsingFreeWild = true;
		this.FreeWild.SetActive(false);
		this.DeckWildObject.SetActive(true);
		this.DeckObject.SetActive(false);
	}

	void OnScoreWin() {
		this.hasWin = true;
	}

	void OnScoreLose() {
		// Replay in the menu hides it and calls OnReplay, which reloads the Game scene.
		this.Menu.OnDidClose += this.OnReplay;
		this.Menu.gameObject.SetActive(true);
	}
	
	void OnReplay() {
		SceneManager.LoadScene("Game");
	}

	public void OnScoreChange() {
		var match = getMatch();
		this.Meter.QueueScore(this.score, match == null ? null : match.HandValue, true);

		this.LevelText.text = this.score.Level.ToString("n0");
		this.Invoke("UpdateTint", 0.1f);

		if (this.score.HasFreeWild) {
			this.Invoke("AddWild", 1.25f);
		}

		// One of the two deck objects is shown, matching whether a free wild is pending.
		this.DeckObject.SetActive(!this.score.UsingFreeWild);
		this.DeckWildObject.SetActive(this.score.UsingFreeWild);
	}

	void AddWild() {
		FreeWild.SetActive(true);
	}
	
	void UpdateTint() {
		// Colors cycle by level: with 5 colors, level 1 uses index 0, level 5 index 4 and level 6
		// index 0 again; LevelColors must not be empty.
		var tint = this.God.LevelColors[(this.score.Level - 1) % this.God.LevelColors.Count];

		foreach (var image in this.LevelTints) {
			image.color = tint;
		}
	}

	/**
	 * Get the best match, or null if there are no matches. Can also return
	 * a match that scores nothing.
	 */
	ScoreObject getMatch() {
		return this.score.GetScore(this.God.HandValues, this.GetCards());
	}

	void SetButtonActive(Button button, bool active) {
		// No-op when already in the requested state, so repeated refreshes don't toggle the fake
		// twin.
		if (button.gameObject.activeInHierarchy == active) {
			return;
		}

		// Each real button has a fake twin shown while the real one is hidden; any button other
		// than PlayButton pairs with DrawButtonFake.
		var fake = button == PlayButton ? PlayButtonFake : DrawButtonFake;
		fake.gameObject.SetActive(!active);

		button.gameObject.SetActive(active);
	}

	void ChangeMult() {
		this.Mult.score = this.score;
		var mult = this.score.Mult;

		var text = this.Mult.GetComponent<Text>().text;
		// Pop plays when the multiplier label is still empty and Pulse when it already shows text;
		// at multiplier 1 with empty text nothing animates.
		if (mult > 1) {
			if (text.Count() > 0) {
				this.Mult.GetComponent<Animator>().Play("Multiply Pulse");
			}
			else {
				this.Mult.GetComponent<Animator>().Play("Multiply Pop");
			}
		}
		else if (text.Count() > 0) {
			this.Mult.GetComponent<Animator>().Play("Multiply Pulse");
		}
	}

	void EnterLastChance() {
		Debug.LogWarning("Last Chance 1");

		this.Disable();
		// Set before the last-chance redraw so the next CheckLoss applies the last-chance rules.
		this.isLastChance = true;
		this.LastChance.Play(this.getMatch());
		this.Audio.LastChance();

		// Current drops to 0 since the draw couldn't be afforded; LastChance2 still replaces the
		// tapped cards for free.
		this.score.Current = 0;
		this.OnScoreChange();

		this.Invoke("LastChance2", 1f);
	}

	void LastChance2() {
		Debug.LogWarning("Last Chance 2");

		this.Enable();
		// Tapped cards are replaced without calling score.Draw, so nothing is charged.
		var taps = this.Cards.Where(x => x.Tapped);
		foreach (var card in taps) {
			this.Deck.Discard(card.GetCard());
			card.Tap();
			card.SetCard(this.draw());
		}

		this.BestMatch.AnimateOut();
		Invoke("UpdateBestMatch", 0.25f);
		this.OnScoreChange();
		this.OnScoreUpdate();

		// If the new hand survives, play is held for a second and PlayOn then plays it
		// automatically; otherwise CheckLoss has already handled the loss or ad offer.
		if (!this.CheckLoss()) {
			this.Disable();
			this.Invoke("PlayOn", 1f);
		}

		// Cleared last so CheckLoss and CheckBigHand above still see the last-chance state.
		this.isLastChance = false;
	}

	void PlayOn() {
		this.Enable();
		this.PlayHand();
	}

	void InitiateLoss() {
		this.GetComponent<Animator>().Play("Undraw");
		this.Invoke("OnScoreLose", 0.5f);
	}

	public bool CheckLoss() {
		if (!this.IsEnabled()) {
			return false;
		}

		var match = this.getMatch();
		var dead = IsDeath(match);
		Debug.LogFormat("CheckLoss: {0}", match);

		if (dead) {
			// During last chance the first death offers an ad instead of losing; HasUsedAd limits
			// that to once per score.
			if (this.isLastChance) {
				this.BigHandWords.MissedIt();
				this.Audio.MissedIt();

				if (!this.score.HasUsedAd) {
					this.Disable();
					this.score.HasUsedAd = true;
					// This Disable is matched by the Enable in ShowAds one second later.
					this.Invoke("ShowAds", 1f);
					return true;
				}
			}

			this.Lose();
			return true;

		}
		else {
			this.CheckBigHand();
			return false;
		}
	}

	void OnWatchedAd() {
		this.Enable();
		// Watching the ad adds 10 points and the hand is played at once; the extra Enable calls
		// are absorbed by the floor at zero.
		this.score.ForceAdd(10);
		this.WatchSomeAds.gameObject.SetActive(false);
		this.PlayOn();
	}

	void Lose() {
		this.Lose(true);
	}
	
	void Lose(bool withDelay) {
		Debug.LogWarning("Lose");
		this.Disable();
		this.WatchSomeAds.gameObject.SetActive(false);
		// gameOver stops the pause and quit handlers from saving a lost run, and the save is
		// cleared here.
		this.gameOver = true;
		QuickSave.Clear();

		// Undraw and the menu follow after 1 s, or at once when the ad offer was declined.
		if (withDelay) {
			this.Invoke("InitiateLoss", 1f);
		}
		else {
			this.InitiateLoss();
		}
	}

	void ShowAds() {
		this.Enable();
		this.WatchSomeAds.gameObject.SetActive(true);
	}

	void CheckBigHand() {
		if (this.BigHandWords.NotifyMatch(this.getMatch())) {
			this.Audio.BigHand();
		}
		else if (this.isLastChance) {
			this.BigHandWords.PlayOn();
			this.Audio.PlayOn();
		}
	}

	void SetScoreText() {
		var text = score.GetAllPoints().ToString("n0");
		// The pulse plays only when the formatted total changes, e.g. 1,200 to 1,250, not on
		// repeated refreshes.
		if (!text.Equals(this.ScoreText.text)) {
			this.ScoreText.text = text;
			this.ScoreText.GetComponent<Animator>().Play("Pulse");
		}
	}

	void OnScoreUpdate() {
		this.SetScoreText();

		var match = this.getMatch();
		
		//Paint cards green if they're in the match (unless the match has no value)
		foreach (var card in this.Cards) {
			// A card is green when it is among the best match's cards.
			card.Green = match != null && match.Cards.Contains(card.GetCard());
		}
		
		if (this.IsEnabled()) {
			this.BestMatch.gameObject.SetActive(true);
			this.Cost.gameObject.SetActive(true);
			this.Benefit.gameObject.SetActive(true);
			
			this.HideBubbles();
			
			// Play is offered whenever a match exists, even one worth nothing.
			if (match != null) {
				this.Benefit.SetAmount(match.Score);
				this.SetButtonActive(this.PlayButton, true);
			}
			else {
				this.Benefit.SetAmount(null);
				this.SetButtonActive(this.PlayButton, false);
			}
			
			var cost = this.getCost(this.tapCount());
			// A zero cost hides the draw button and the cost text; otherwise the cost shows as a
			// negative, e.g. -3.
			if (cost == 0) {
				this.Cost.SetText(string.Empty);
				this.SetButtonActive(this.DrawButton, false);
			} else {
				this.Cost.SetText("-" + cost);
				this.SetButtonActive(this.DrawButton, true);
			}

			// Scheduled on each enabled refresh, but howToPlay opens the rules only once, tracked
			// in PlayerPrefs.
			this.Invoke("howToPlay", 0.5f);
		}
	}

	void howToPlay() {
		if (PlayerPrefs.GetInt("seen_HTP") != 1) {
			PlayerPrefs.SetInt("seen_HTP", 1);
			this.HowToPlay.gameObject.SetActive(true);
		}
	}

	/**
	 * Tap count for all selected cards
	 */
	int tapCount() {
		return this.Cards.Where(x => x.Tapped).Count();
	}

	/**
	 * Discount cost based on taps
	 */
	int getCost(int tapCount) {
		return this.score.GetCost(tapCount);
	}

	/**
	 * convenience method
	 */
	public void Draw() {
		this.Draw(false);
	}

	public void Draw(bool fromUser) {
		var taps = this.Cards.Where(x => x.Tapped);
		// Nothing happens without tapped cards or while another action is running.
		if (taps.Count() == 0) {
			return;
		}

		if (!this.IsEnabled()) {
			return;
		}

		var cost = this.getCost(this.tapCount());

		// A user draw that would use up all remaining points, e.g. cost 4 with 4 points, enters
		// last chance instead of charging; Draw() without arguments never does.
		if (fromUser && cost >= this.score.Current) {
			this.EnterLastChance();
			return;
		}
		// Disabled while cards are swapped and re-enabled before the refresh, so OnScoreUpdate
		// sees an enabled hand.
		this.Disable();

		this.score.Draw(cost);
		foreach (var card in taps) {
			this.Deck.Discard(card.GetCard());
			card.Tap();
			card.SetCard(this.draw());
		}

		this.Enable();

		this.BestMatch.AnimateOut();
		// The old best-match label animates out and the new one comes in 0.25 s later.
		Invoke("UpdateBestMatch", 0.25f);		

		this.OnScoreChange();
		this.OnScoreUpdate();

		this.Words.ShowPoints(-cost);
		this.CheckBigHand();
	}

	void UpdateBestMatch() {
		var bestMatch = this.getMatch();
		this.BestMatch.AnimateIn(this.BestMatchString(bestMatch));
	}

	public void HideBubbles() {
		this.PlayBubble.SetActive(false);
		this.DrawBubble.SetActive(false);
	}

	public void DisabledPlay() {
		this.PlayBubble.SetActive(!this.PlayBubble.activeInHierarchy);
	}

	public void DisabledDraw() {
		this.DrawBubble.SetActive(!this.DrawBubble.activeInHierarchy);
	}

	public void PlayHand() {
		this.PlayHand(null);
	}

	void PlayHand(ScoreObject match) {
		if (!IsEnabled()) {
			return;
		}

		if (match == null) {
			match = this.score.GetScore(this.God.HandValues, this.GetCards());
		}

		// ProcessMatch returns true when a bonus was paid, which picks the big play sound.
		if (this.ProcessMatch(match)) {
			this.Audio.BigPlay();
		}
		else {
			this.Audio.Play();
		}
		this.score.Play(match);

		this.Benefit.SetAmount(null);

		foreach (var card in this.Cards) {
			card.Reset();
		}

		// The animation follows the hand: none or worthless, high value, or ordinary.
		if (match == null || match.Score == 0) {
			this.GetComponent<Animator>().Play("Card Play 0");
		}
		else if (match.HandValue.HighValue) {
			this.GetComponent<Animator>().Play("Card Play Deluxe");
		}
		else {
			this.GetComponent<Animator>().Play("Card Play");
		}
		this.BestMatch.AnimateOut();
		this.SetScoreText();
	}

	bool ProcessMatch(ScoreObject match) {
		if (match == null) return false;

		// The multiplier is attached before FinalScore is read for the points display.
		match.AttachMultiplier(this.score.Mult);

		this.Words.ShowPoints(match.FinalScore);

		var level = this.score.Level;

		// Only the first bonus that applies is paid, scaled by level; at level 3 it is 300 for a
		// winning first play with no draws, 150 for a win amount of 100 or more, or 30 for a
		// high-value hand.
		if (this.score.IsWin(match) && this.score.DrawsThisHand == 0 &&
				this.score.PlaysThisLevel == 0) {
			this.ScoreBigWords.ShowTheseFuckingWords("One Hit", "Wonder");
			this.ShowBonus(100 * level);
			return true;
		}
		else if (this.score.WinAmount(match) >= 100) {
			this.ScoreBigWords.ShowTheseFuckingWords("Overkill", "Bonus");
			this.ShowBonus(50 * level);
			return true;
		}
		else if (match.HandValue.HighValue) {
			this.ScoreBigWords.ShowSomeFuckingWords();
			this.ShowBonus(10 * level);
			return true;
		}

		return false;
	}

	void ShowBonus(int bonus) {
		this.score.AddBonus(bonus);
		this.BonusText.text = "+" + bonus.ToString("n0");
		// The bonus is added at once; its label animates one second later.
		this.Invoke("PlayBonus", 1);
	}

	void PlayBonus() {
		this.BonusText.GetComponent<Animator>().Play("BonusWords");
	}

	/**
	 * Convenience method for draw
	 */
	Card draw() {
		Debug.LogFormat("Wild Count: {0}", wildCount);

		var draw = this.regDraw;

		// The free wild covers a single card, since the flag is cleared on first use.
		if (this.score.UsingFreeWild) {
			this.score.UsingFreeWild = false;
			draw = this.forceWildDraw;
		}

		var card = this.Deck.Draw(draw);

		//Checking for duplicate draws because bugs
		if (!card.IsJoker()) {
			if (this.seen.Contains(card)) {
				Debug.LogError(string.Format("Duplicate: {0}", card));
				Crashlytics.RecordCustomException("DuplicateCardException",
					string.Format("Duplicate: {0}", card),
					new System.Diagnostics.StackTrace());
			}
			this.seen.Add(card);
		}

		return card;
	}

	/// <summary>
	/// Returns false if the saved hand holds a duplicate card other than a joker, so the caller can
	/// drop the save.
	/// </summary>
	bool RestoreHand() {
		// Cleared first so later deals draw fresh cards.
		this.isFromQuickSave = false;

		var hand = this.Deck.hand;
		var seen = new HashSet<Card>();
		// Cards needs a slot for each saved card; slot i gets hand[i].
		for (int i = 0; i < hand.Count; i++) {
			if (!hand[i].IsJoker() && seen.Contains(hand[i])) {
				return false;
			}
			seen.Add(hand[i]);
			this.Cards[i].SetCard(hand[i]);
		}

		return true;
	}

	public void DiscardAndDraw() {
		// A resumed save restores its hand once; a save with a repeated card is cleared and the
		// player sent to the menu.
		if (this.isFromQuickSave) {
			if (!this.RestoreHand()) {
				QuickSave.Clear();
				this.Leave();
			}
		}
		else {
			this.wildCount = 0;

			this.Disable();
			foreach (var card in this.Cards) {
				this.Deck.Discard(card.GetCard());
			}

			//Force a hand that has a value
			ScoreObject hand;
			// Redeals from a reset deck until the hand scores at least 1; with forceGoodHand false
			// the loop runs once.
			do {
				this.Deck.Reset();
				this.seen.Clear();
				foreach (var card in this.Cards) {
					card.SetCard(this.draw());
				}

				hand = this.getMatch();
			}
			while (this.forceGoodHand && (hand == null || hand.Score < 1));
			this.Enable();
		}

		// After the first deal, later deals may start without a scoring hand.
		this.forceGoodHand = false;

		//Show in the best match panel
		this.UpdateBestMatch();

		this.OnScoreUpdate();
		this.CheckBigHand();
	}

	public void Pause(bool animated = true) {
		this.PauseMenu.Pause(animated);
	}

	public void Unpause() {
		this.PauseMenu.Continue();
	}

	/**
	 * Returns true if the animator is at rest, or if no tasks
	 * are trying to stop the buttons.
	 */
	public bool IsEnabled() {
		var animator = this.GetComponent<Animator>();
		var state = animator.GetCurrentAnimatorStateInfo(0);
		// At rest means layer 0 is in card_draw and at least 99% through it; a normalizedTime of
		// 0.5 still counts as dealing.
		var isAtRest = state.shortNameHash == this.cardDrawAnimHash
						&& state.normalizedTime >= 0.99f;
		Debug.Log("isAtRest: " + isAtRest);
		return isAtRest && this.disableCount == 0;
	}

	public void OnPlayFinish() {
		this.OnScoreChange();
		// After a winning play the deal is skipped and hasWin cleared; otherwise new cards are
		// dealt.
		if (!hasWin) {
			this.Deal();
		}
		else {
			hasWin = false;
		}
		this.Meter.Hit();
		this.ChangeMult();
	}

	public void Disable() {
		this.disableCount++;
	}

	public void Enable() {
		this.disableCount--;
		// Floored at zero, so extra Enable calls can't build up credit that would cancel a later
		// Disable.
		if (this.disableCount <= 0) {
			this.disableCount = 0;
		}
	}
	
	List<Card> GetCards() {
		return this.Cards.Select(x => x.GetCard()).ToList();
	}
}
