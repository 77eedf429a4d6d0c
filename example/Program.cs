// The start: does Unity's part for the game's scripts and no more. It registers the scenes, loads
// "MainMenu", then reads one command a line, does what the tap, button or key would do, steps the
// player loop until nothing is pending and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static bool Quit;

    public static void Main()
    {
        Console.WriteLine(Launch());
        string line;
        while (!Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
        }
        if (Quit)
            Console.WriteLine("(the game quit)");
    }

    /// <summary>Registers the scenes and shows the main menu, as the phone starts the game.</summary>
    public static string Launch()
    {
        Quit = false;
        Application.quitting -= OnQuit;
        Application.quitting += OnQuit;
        SceneManager.Register("MainMenu", Scenes.MainMenu);
        SceneManager.Register("Game", Scenes.Game);
        SceneManager.LoadScene("MainMenu");
        return Settle(new List<string>());
    }

    static void OnQuit()
    {
        Engine.Broadcast("OnApplicationQuit");
        Quit = true;
    }

    /// <summary>Does what the command's tap, button or key does; returns the screen after it.</summary>
    public static string Run(string command)
    {
        var before = Lines();
        var words = command.Trim().Split(' ', 2);
        switch (words[0])
        {
            case "esc":
                Input.SetKey(KeyCode.Escape, true);
                Engine.Step();
                Input.SetKey(KeyCode.Escape, false);
                break;
            case "background":
            case "foreground":
                Engine.Broadcast("OnApplicationPause", words[0] == "background");
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                var name = words[0] == "tap" ? "card " + words.ElementAtOrDefault(1) : command.Trim();
                var button = Buttons().FirstOrDefault(x => x.gameObject.name == name || x.gameObject.name.StartsWith(name + " ("));
                if (button == null)
                    return "(nothing to press for \"" + command + "\")";
                button.onClick();
                break;
        }
        return Settle(before);
    }

    /// <summary>
    /// Steps the loop a frame, then until nothing is pending. A text shown on the way whose object is gone, or
    /// shows nothing, by then is listed too (floating points, big words).
    /// </summary>
    static string Settle(List<string> before)
    {
        var seen = new List<(GameObject go, string line)>();
        for (int frame = 0; frame == 0 || (frame < 100000 && Engine.Pending); frame++)
        {
            Engine.Step();
            seen.AddRange(Shown(false).SelectMany(x => Lines(x).Select(line => (x, line))));
        }
        var all = Shown(true).ToList();
        var lines = Lines();
        var passed = seen.Where(x => !before.Contains(x.line) && !lines.Contains(x.line) &&
            (!all.Contains(x.go) || (x.go.activeInHierarchy && Lines(x.go).Count == 0))).Select(x => x.line).Distinct().ToList();
        if (passed.Count > 0)
            lines.Add("(shown on the way) " + string.Join(" | ", passed));
        lines.Add("buttons: " + string.Join(", ", Buttons().Where(x => x.GetComponent<UICard>() == null).Select(x => x.gameObject.name)));
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>The scene's objects, depth first: the active ones, or with all, every one.</summary>
    static IEnumerable<GameObject> Shown(bool all)
    {
        return Engine.Roots.SelectMany(x => Tree(x, all)).ToList();
    }

    static IEnumerable<GameObject> Tree(GameObject go, bool all)
    {
        if (!all && !go.activeInHierarchy)
            return new GameObject[0];
        return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(x => Tree(x.gameObject, all)));
    }

    /// <summary>The buttons on; a panel (buttons other than cards) on top takes the taps from what lies under it.</summary>
    static IEnumerable<Button> Buttons()
    {
        var top = Engine.Roots.LastOrDefault(root => Tree(root, false).Skip(1)
            .Any(x => x.GetComponent<Button>() != null && x.GetComponent<UICard>() == null));
        return (top == null ? Shown(false) : Tree(top, false)).Select(x => x.GetComponent<Button>()).Where(x => x != null);
    }

    static List<string> Lines()
    {
        return Shown(false).SelectMany(Lines).ToList();
    }

    /// <summary>What an object shows: its text, a card's face, an image and its tint.</summary>
    static List<string> Lines(GameObject go)
    {
        var card = go.GetComponent<UICard>();
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        if (card != null)
            return image.sprite == null ? new List<string>() : new List<string> {
                go.name + ": " + image.sprite.name + (card.Tapped ? ", tapped" : "") + (card.Green ? ", green" : "") };
        if (text != null)
            return text.text.Length == 0 ? new List<string>() : new List<string> { go.name + ": " + text.text };
        if (image != null)
            return new List<string> { go.name + (image.color.ToString() == "#FFFFFF" ? "" : " " + image.color) };
        return new List<string>();
    }
}
