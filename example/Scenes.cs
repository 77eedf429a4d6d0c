// The scenes "MainMenu" and "Game", built in code as the Unity scenes would hold them: objects with
// the game's components, their public fields wired, the data a scene holds, placeholder clips, and
// inactive panels inactive. Buttons are named by the command that presses them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "MainMenu" and "Game" scenes in code when the scene loader runs them. Small helpers
/// make GameObjects, parent them under a component's transform, add components, and wire the game's
/// public fields and button delegates. Panels are made inactive, and their buttons are children.
/// Roots are kept in the order they are made, and Program.Buttons lets the last root that holds a
/// non-card button take the taps. So a panel has to be made after the buttons it covers. Anim gives
/// each animator clips whose events all fire when the clip reaches its end.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A null parent makes a root; any component of the parent will do, since only its transform is
    /// used.
    /// </summary>
    static GameObject Obj(string name, Component parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Puts the Text on the owner's own object rather than a child, so the component and its text
    /// share one object and one name.
    /// </summary>
    static Text Label(Component owner, string text = "")
    {
        var label = owner.gameObject.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Text Label(string name, Component parent = null, string text = "", bool active = true)
    {
        return Label(Obj(name, parent, active).transform, text);
    }

    static Button Button(string name, Component parent, Action onClick, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        button.onClick = onClick;
        return button;
    }

    /// <summary>An animator whose clips each end with the named events.</summary>
    static Animator Anim(Component owner, params (string name, float length, string[] events)[] clips)
    {
        var animator = owner.gameObject.AddComponent<Animator>();
        animator.clips.AddRange(clips.Select(c => new AnimationClip {
            name = c.name, length = c.length,
            events = c.events.Select(e => new AnimationEvent { time = c.length, functionName = e }).ToArray()
        }));
        return animator;
    }

    /// <summary>
    /// The animator has no clips, so any state played on it ends at once.
    /// </summary>
    static Text Animated(string name, Component parent = null)
    {
        var label = Label(name, parent);
        Anim(label);
        return label;
    }

    static WTEMenu Rules()
    {
        var pages = new[] {
            "Tap the cards you want to swap, then Draw. Each draw costs points, more each time.",
            "Play scores your best hand. Its multiplier carries to the next hand you play.",
            "Jokers are wild. Reach the target to clear the level; run out of points and it's over."
        };
        // It is made inactive, so its pictures, pages and buttons stay hidden until it is shown.
        var rules = Add<WTEMenu>("how to play", null, false);
        Anim(rules);
        // "Page 1" to "Page 3" have no clip on this animator, so each one finishes in the frame it
        // is played.
        rules.anims = pages.Select((_, i) => "Page " + (i + 1)).ToList();
        rules.images = pages.Select((_, i) => Obj("picture " + (i + 1), rules)).ToList();
        rules.texts = pages.Select((text, i) => Label("page " + (i + 1), rules, text).gameObject).ToList();
        rules.back = Button("back", rules, rules.Back);
        rules.next = Button("next", rules, rules.Next);
        return rules;
    }

    public static void MainMenu()
    {
        // play, rules and stats are roots that carry their own Button. Program.Buttons skips a
        // root's own object, so they never count as a panel.
        var menu = Add<MainMenu>("menu");
        Label(Add<HighScoreText>("best score"));
        var level = Add<LevelNum>("best level");
        level.Prefix = "Level";
        Label(level);
        Button("play", null, menu.StartGame);
        Button("rules", null, menu.Rules);
        Button("stats", null, menu.Stats);
        // It is made after the three buttons, so once active it is the top panel and only
        // "continue" can be pressed.
        menu.ComingSoon = Add<ComingSoon>("coming soon", null, false);
        Label(menu.ComingSoon, "Stats are coming soon");
        Button("continue", menu.ComingSoon, menu.ComingSoon.Continue);
        // It is made last, so it covers even the coming-soon panel.
        menu.HowToPlay = Rules();
    }

    static WTEWild Offer(string name, string text)
    {
        // The prompt sits on the offer's own object, and watch and cancel are its children.
        // onSuccess and onCancel are set by whoever shows it.
        var offer = Add<WTEWild>(name, null, false);
        Label(offer, text);
        Button("watch", offer, offer.Watch);
        Button("cancel", offer, offer.Cancel);
        return offer;
    }

    static GameObject Popup(string name)
    {
        // It is an inactive template: Words.Spawn activates each copy and plays "Words". One
        // second later, which is 20 frames, "CleanUp" reaches its Destructible.
        var popup = Obj(name, null, false);
        popup.AddComponent<Destructible>();
        Anim(Label(popup.transform), ("Words", 1f, new[] { "CleanUp" }));
        return popup;
    }

    public static void Game()
    {
        var god = Add<God>("god");
        god.LevelColors = new List<Color> {
            new Color(0.1f, 0.5f, 0.2f), new Color(0.1f, 0.3f, 0.6f), new Color(0.5f, 0.1f, 0.4f),
            new Color(0.6f, 0.3f, 0.1f), new Color(0.2f, 0.2f, 0.2f)
        };
        god.SimpleScores = new SimpleScores();

        var hand = Add<UIHand>("hand");
        // "Level Animation" runs 30 frames and then sends "Init" before "Finish".
        Anim(hand, ("Level Animation", 1.5f, new[] { "Init", "Finish" }),
            ("card_draw", 0.5f, new[] { "Enable", "DiscardAndDraw" }),
            ("Card Play", 0.5f, new[] { "OnPlayFinish" }), ("Card Play 0", 0.5f, new[] { "OnPlayFinish" }),
            ("Card Play Deluxe", 1f, new[] { "OnPlayFinish" }));
        hand.God = god;
        hand.LevelUp = hand.gameObject.AddComponent<LevelUp>();
        hand.LevelUp.Hand = hand;

        hand.LevelTints = new List<Image> { Add<Image>("table") };
        hand.ScoreText = Animated("points");
        hand.HighScoreText = Label("best");
        hand.LevelText = Label("level");
        hand.LevelUp.Text = Label("level banner");
        hand.Meter = Add<ScoreMeter>("meter");
        hand.Meter.Text = Label(hand.Meter);
        Anim(hand.Meter);
        hand.Mult = Add<ScoreMult>("multiplier");
        Anim(Label(hand.Mult));
        hand.BestMatch = Add<BestMatch>("best hand");
        Anim(Label(hand.BestMatch));

        // "card 1" to "card 5" are children of hand, with Image and Button on the card's own
        // object, so "tap 3" presses "card 3". Because they carry UICard, hand never counts as a
        // panel.
        hand.Cards = Enumerable.Range(1, 5).Select(i => {
            var card = Add<UICard>("card " + i, hand);
            card.gameObject.AddComponent<Image>();
            card.gameObject.AddComponent<Button>().onClick = card.OnClick;
            return card;
        }).ToList();

        hand.Cost = Add<PopText>("draw cost");
        Anim(Label(hand.Cost));
        hand.Benefit = Add<ScoreBenefit>("play value");
        Anim(Label(hand.Benefit), ("Play Value Slide", 0.25f, new[] { "UpdateAmount" }),
            ("Play Value Slide Out", 0.25f, new[] { "UpdateAmount" }));
        hand.DeckObject = Add<Image>("deck").gameObject;
        hand.DeckWildObject = Add<Image>("wild deck", null, false).gameObject;
        // The real draw and play buttons start inactive while their "(off)" twins are active. The
        // command "draw" matches "draw (off)" by its " (" prefix until the real button turns on.
        hand.FreeWild = Button("wild", null, hand.GetFreeWild, false).gameObject;
        hand.DrawButton = Button("draw", null, () => hand.Draw(true), false);
        hand.DrawButtonFake = Button("draw (off)", null, hand.DisabledDraw);
        hand.PlayButton = Button("play", null, hand.PlayHand, false);
        hand.PlayButtonFake = Button("play (off)", null, hand.DisabledPlay);
        hand.DrawBubble = Label("draw hint", null, "Tap the cards to swap first", false).gameObject;
        hand.PlayBubble = Label("play hint", null, "No hand to play yet", false).gameObject;
        Button("pause", null, () => hand.Pause());

        hand.BigHandWords = Add<BigHandWords>("big hand");
        hand.BigHandWords.Text = Label(hand.BigHandWords);
        Anim(hand.BigHandWords);
        hand.ScoreBigWords = Add<BigPlayWords>("big play");
        hand.ScoreBigWords.Mult = Label("big play top", hand.ScoreBigWords);
        hand.ScoreBigWords.Points = Label("big play bottom", hand.ScoreBigWords);
        hand.ScoreBigWords.TopWords = new List<string> { "Big", "Huge", "Monster", "Mega" };
        hand.ScoreBigWords.BottomWords = new List<string> { "Play", "Hand", "Score" };
        hand.BonusText = Animated("bonus");
        hand.LastChance = Add<LastChance>("last chance");
        hand.LastChance.Text = Label(hand.LastChance);
        Anim(hand.LastChance);
        hand.Words = Add<Words>("words");
        hand.Words.PointsPrefab = Popup("popup");
        hand.Words.LevelPointsPrefab = Popup("level reward");

        hand.WatchSomeAds = Offer("second chance", "Watch an ad for 10 points and play on?");
        hand.WatchAdForWild = Offer("free wild offer", "Watch an ad for a free wild?");

        // It is made after every table button, so when active it takes all taps.
        var menu = hand.Menu = Add<LevelMenu>("results", null, false);
        menu.Score = Label("score", menu);
        menu.ScoreNew = Label("new best score", menu, "NEW RECORD");
        menu.Level = Label("level reached", menu);
        menu.LevelNew = Label("new best level", menu, "NEW RECORD");
        menu.Confetti = Add<Image>("confetti", menu).gameObject;
        menu.TopStats = Enumerable.Range(1, 3).Select(i => {
            var stat = Add<TopStat>("top " + i, menu);
            stat.Name = Label("top " + i + " hand", stat);
            stat.Number = Label("top " + i + " points", stat);
            return stat;
        }).ToList();
        Button("replay", menu, menu.Replay);
        Button("home", menu, menu.Home);
        Button("share", menu, menu.Share);

        // It is made after the results menu, so it outranks it if both are on.
        var pause = hand.PauseMenu = Add<PauseMenu>("pause menu", null, false);
        Label(pause, "PAUSED");
        pause.animator = Anim(pause);
        Button("resume", pause, hand.Unpause);
        // The button named "sound off" turns sound off and then swaps itself for "sound on"; the
        // next handler does the reverse.
        pause.soundOn = Button("sound off", pause, () => {
            pause.DisableSound();
            pause.soundOn.gameObject.SetActive(false);
            pause.soundOff.gameObject.SetActive(true);
        });
        pause.soundOff = Button("sound on", pause, () => {
            pause.EnableSound();
            pause.soundOff.gameObject.SetActive(false);
            pause.soundOn.gameObject.SetActive(true);
        });
        Button("leave", pause, () => hand.Leave(true));
        Button("restart", pause, hand.Reset);

        hand.Audio = Add<Audio>("audio");
        hand.Audio.Source = hand.Audio.gameObject.AddComponent<AudioSource>();
        // Every public AudioClip field of Audio gets a clip named as the field, for example
        // "TapCardClip".
        foreach (var field in typeof(Audio).GetFields().Where(x => x.FieldType == typeof(AudioClip)))
            field.SetValue(hand.Audio, new AudioClip { name = field.Name });

        // It is made last, so while shown it is the top panel over the table and the menus.
        hand.HowToPlay = Rules();
    }
}
