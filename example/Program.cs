// The start: plays the Unity player's part for the game's scripts (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The text each TextMesh showed at the last Changes call. A mesh whose text now differs, or a
    /// new one compared with "", gets a report line.
    /// </summary>
    static Dictionary<TextMesh, string> texts = new Dictionary<TextMesh, string>();
    /// <summary>
    /// The open windows from the last Changes call, keyed by object and holding their paths. They
    /// are diffed against the current set to print the close and open lines.
    /// </summary>
    static Dictionary<GameObject, string> panels = new Dictionary<GameObject, string>();
    /// <summary>
    /// Name of the scene last reported. It starts empty, so the first scene loaded differs from it
    /// and is reported.
    /// </summary>
    static string scene = "";

    public static void Main(string[] args)
    {
        // Player logs go to standard error, so standard output carries only the Changes reports.
        Player.Log = Console.Error;
        // Scenes must be registered before LoadScene can name one.
        RegisterScenes();
        Player.LoadScene("SplashScene");
        Player.Run(3);
        Console.Write(Changes());
        string line;
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped here, because Command reads w[0] and needs at least one
            // word.
            if (line.Trim().Length == 0) continue;
            if (!Command(line)) break;
            Console.Write(Changes());
        }
    }

    // Every public static method of Scenes builds the scene of its name.
    public static void RegisterScenes()
    {
        // DeclaredOnly leaves out the public statics inherited from object. Each parameterless
        // void method becomes an Action keyed by its name, e.g. "MenuScene".
        foreach (var m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            if (m.GetParameters().Length == 0 && m.ReturnType == typeof(void))
                Player.RegisterScene(m.Name, (Action)Delegate.CreateDelegate(typeof(Action), m));
    }

    // Runs one command line and then the game for a moment; false for quit. Names with spaces may be quoted.
    public static bool Command(string line)
    {
        var w = Words(line);
        // rest joins the remaining words with single spaces. A quoted name keeps its inner spaces,
        // but runs of spaces between unquoted words collapse to one.
        string cmd = w[0].ToLowerInvariant(), rest = string.Join(" ", w.Skip(1));
        // Default run time after a command; a valid wait overwrites it through out.
        float seconds = 0.5f;
        switch (cmd)
        {
            case "quit":
                return false;
            case "tap" when w.Count > 1:
                var hit = Player.Lookup(rest);
                int? parameter = null;
                // When the whole rest names nothing and its last word is an integer, that word
                // becomes the button's Parameter. For example, "tap Next 4" with no object "Next
                // 4" taps "Next" with Parameter 4.
                if (hit == null && w.Count > 2 && int.TryParse(w[^1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int p))
                {
                    parameter = p;
                    rest = string.Join(" ", w.Skip(1).SkipLast(1));
                    hit = Player.Lookup(rest);
                }
                if (hit == null)
                {
                    // Where the scene would hold a button of that tag: a placeholder button.
                    Console.Error.WriteLine("no active object " + rest + ": a placeholder button tagged " + rest);
                    // The placeholder goes under a shared "Buttons" object, which is placed the
                    // first time one is needed.
                    hit = Player.Place(rest, Application.loadedLevelName == "GameScene" ? typeof(InGameButton) : typeof(Button));
                    hit.tag = rest;
                    hit.transform.parent = (Player.Lookup("Buttons") ?? Player.Place("Buttons")).transform;
                }
                // (GetComponent on a placeholder would add an InGameButton to a menu button: look for one it has.)
                if (parameter is int n && Array.Find(hit.GetComponentsInChildren<InGameButton>(), b => b.gameObject == hit) is InGameButton inGame) inGame.Parameter = n;
                else if (parameter is int m) hit.GetComponent<Button>().Parameter = m;
                Player.Tap(hit);
                break;
            case "press" or "release" when w.Count > 1:
                var g = Player.Lookup(rest);
                if (g == null) Console.Error.WriteLine("no active object " + rest);
                else if (cmd == "press") Player.Press(g);
                else Player.Release(g);
                break;
            // Needs a name plus dx and dy: the last two words are the offset and the words between
            // form the name.
            case "drag" when w.Count > 3 && float.TryParse(w[^2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
                                && float.TryParse(w[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy):
                string swipedName = string.Join(" ", w.Skip(1).SkipLast(2));
                var swiped = Player.Lookup(swipedName);
                if (swiped == null) Console.Error.WriteLine("no active object " + swipedName);
                else Player.Drag(swiped, new Vector2(dx, dy));
                break;
            // Parsing ignores case, so "key escape" gives KeyCode.Escape.
            case "key" when w.Count > 1 && Enum.TryParse(rest, true, out KeyCode key):
                Player.Key(key);
                break;
            // If rest fails to parse, no case matches and the line falls to default as unknown.
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                break;
            // The two names are single words, so names with spaces must be quoted.
            case "trigger" or "collide" when w.Count == 3 || (w.Count == 4 && w[3].ToLowerInvariant() is "stay" or "exit"):
                // An optional last word gives the phase: the contact goes on (stay) or ends (exit).
                string phase = w.Count == 3 ? "Enter" : w[3].ToLowerInvariant() == "stay" ? "Stay" : "Exit";
                GameObject one = Player.Lookup(w[1]), other = Player.Lookup(w[2]);
                if (one == null || other == null) Console.Error.WriteLine("no active objects " + w[1] + ", " + w[2]);
                else if (cmd == "trigger") Player.Trigger(one, other, phase);
                else Player.Collide(one, other, phase);
                break;
            // Unknown lines keep the loop going but do not advance the game.
            default:
                Console.Error.WriteLine("unknown command: " + line);
                return true;
        }
        // Every recognised command runs the game afterwards, even when its lookup failed.
        Player.Run(seconds);
        return true;
    }

    static List<string> Words(string line)
    {
        // Splitting on quotes puts the quoted text at the odd indexes, kept whole; even pieces
        // split on spaces. For example, tap "Play Button" 2 gives tap, Play Button, 2. After an
        // unmatched quote, the rest of the line is one word.
        var parts = line.Trim().Split('"');
        var w = new List<string>();
        for (int i = 0; i < parts.Length; i++)
            if (i % 2 == 1) w.Add(parts[i]);
            else w.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        return w;
    }

    // What changed on screen since the last call: the scene, windows and panels closed and opened, texts.
    public static string Changes()
    {
        var o = new StringWriter();
        bool switched = Application.loadedLevelName != scene;
        if (switched) o.WriteLine("scene: " + (scene = Application.loadedLevelName));
        var all = Player.Objects();
        // The windows, the tutorials and their steps, and the character the main menu shows.
        var open = all.Where(g => g.activeInHierarchy && (new[] { "Panel", "Dialog", "Window", "Menu", "Popup", "Tutorial", "Step" }.Any((g.name ?? "").Contains)
                || g.transform.parent?.name == "Character Holder"))
            .ToDictionary(g => g, Player.PathOf);
        // Closes are skipped after a scene switch, since the old scene's windows left with it.
        if (!switched) Outermost(panels.Where(p => !open.ContainsKey(p.Key)).Select(p => p.Value), "close ", o);
        Outermost(open.Where(p => !panels.ContainsKey(p.Key)).Select(p => p.Value), "open ", o);
        panels = open;
        var now = new Dictionary<TextMesh, string>();
        foreach (var root in all.Where(g => g.transform.parent == null))
            foreach (var t in root.GetComponentsInChildren<TextMesh>())
            {
                now[t] = t.text ?? "";
                // A new mesh is compared with "", so one with empty text prints nothing.
                if ((texts.TryGetValue(t, out var old) ? old : "") != now[t]) o.WriteLine(Player.PathOf(t.gameObject) + ": " + now[t]);
            }
        // Replacing the map drops meshes that no longer exist.
        texts = now;
        return o.ToString();
    }

    static void Outermost(IEnumerable<string> paths, string verb, TextWriter o)
    {
        var list = paths.ToList();
        // A path prints only if no other listed path is its ancestor, so opening a window does not
        // also list its inner panels. Character Holder entries and tutorial steps print even under
        // a listed parent. Output is sorted.
        foreach (var p in list.Where(p => p.Contains("Character Holder/") || p.Contains("/Step ") || !list.Any(q => p.StartsWith(q + "/"))).OrderBy(p => p))
            o.WriteLine(verb + p);
    }
}
