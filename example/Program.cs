/*
 * Drives the game from the console. Setup must run first: it refills MadLevel's level list and
 * maps each scene name to its builder. Load then loads a level by name and closes and steps one
 * frame. Main keeps reading lines until end of input or quit, and Run splits each line with Split,
 * looks paths up through Find and hands the action to Engine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// The console host: gives Mad Level Manager the level list, registers a builder per scene, loads
/// "Main" (or the level named as the argument) and then runs the commands read from standard input:
/// click PATH, drag PATH TARGETPATH, wait SECONDS, show [PATH], quit.
/// </summary>
public static class Host
{
    public static void Setup()
    {
        // Clearing first means calling Setup again does not duplicate entries.
        MadLevel.levels.Clear();
        Level("Main", "Main", "", "", MadLevel.Type.Other);
        Level("0", "0", "2", "", MadLevel.Type.Level);
        Level("LevelSelect", "LevelSelect", "", "", MadLevel.Type.Other);
        // Forty entries "Level 1".."Level 40" share scene "Level" and group "1", each with its
        // number as arguments.
        for (int i = 1; i <= 40; i++) Level("Level " + i, "Level", "1", "" + i, MadLevel.Type.Level);
        // Builders are keyed by scene name, so all forty classic levels use ClassicScene.Build.
        Engine.RegisterScene("Main", MainScene.Build);
        Engine.RegisterScene("LevelSelect", LevelSelectScene.Build);
        Engine.RegisterScene("0", HotpotScene.Build);
        Engine.RegisterScene("Level", ClassicScene.Build);
    }

    static void Level(string name, string scene, string group, string arguments, MadLevel.Type type)
    {
        MadLevel.levels.Add(new MadLevel.Entry { name = name, scene = scene, group = group, arguments = arguments, type = type });
    }

    /// <summary>Loads a level and runs its first frame.</summary>
    public static void Load(string level)
    {
        MadLevel.LoadLevelByName(level);
        Engine.EndFrame();
        Engine.Step();
    }

    public static int Main(string[] args)
    {
        Setup();
        Load(args.Length > 0 ? args[0] : "Main");
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Run(line)) break;
        return 0;
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Run(string line)
    {
        var words = Split(line);
        if (words.Count == 0) return true;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                // Seconds parse with the invariant culture, so "0.5" means half a second whatever
                // the locale.
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "show":
                // A path that is not found prints "no object" and shows nothing; a bare "show"
                // prints everything.
                if (words.Count > 1 && Find(words[1]) is GameObject shown) Console.Write(Engine.Show(shown));
                else if (words.Count == 1) Console.Write(Engine.Show());
                break;
            case "click":
                if (Find(words[1]) is GameObject clicked)
                {
                    if (!Engine.Click(clicked)) Console.WriteLine("nothing to click on " + words[1]);
                    // A step follows every found click, even when nothing took it.
                    Engine.Step();
                }
                break;
            case "drag":
                if (Find(words[1]) is GameObject dragged && Find(words[2]) is GameObject target)
                    Engine.Drag(dragged, target.transform.position);
                break;
            default:
                Console.WriteLine("commands: click PATH, drag PATH TARGETPATH, wait SECONDS, show [PATH], quit");
                break;
        }
        return true;
    }

    static GameObject Find(string path)
    {
        var g = Engine.Find(path);
        if (g == null) Console.WriteLine("no object " + path);
        return g;
    }

    static List<string> Split(string line)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line)
        {
            // Quotes toggle quoting and are dropped; inside them spaces stay in the word, and any
            // marks even an empty pair "" as a word. Example: click "A B" gives the words click
            // and A B.
            if (c == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(c); any = true; }
        }
        // Flushes a word that ran to the end of the line.
        if (any) words.Add(word.ToString());
        return words;
    }
}
