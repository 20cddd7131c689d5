/*
 * Builds a game host whose preferences file is a fresh temporary file seeded with the given lines,
 * and sends everything printed to the console into a buffer. Run feeds commands to the host one by
 * one and returns the buffered text before clearing it. Tiles parses the output of "look" into
 * Tile records, and Clear repeatedly pairs the first remaining tile with a complementary one and
 * taps both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// The start program's scene with a progress file of its own; Run types commands and returns what
// was printed since the last Run.
public class Play
{
    public Host host;
    StringWriter output = new StringWriter();

    public Play(params string[] prefs)
    {
        // Each instance gets its own temporary file, so saved progress from one test cannot reach
        // another.
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllLines(PlayerPrefs.path, prefs);
        // Console output is redirected process-wide, so the most recently constructed Play
        // receives all printed text.
        Console.SetOut(output);
        host = new Host();
    }

    public LoadLevel game { get { return host.game; } }

    public ColorSkin skin { get { return GameObject.Find("ColorSchemes").GetComponent<ColorSchemes>().currentSkin; } }

    public string Run(params string[] commands)
    {
        foreach (string command in commands) host.Command(command);
        string text = output.ToString();
        // Clearing the builder makes the next Run return only text printed after this call.
        output.GetStringBuilder().Clear();
        return text;
    }

    public string[] Lines(params string[] commands)
    {
        return Run(commands).Split('\n');
    }

    public List<Tile> Tiles()
    {
        List<Tile> tiles = new List<Tile>();
        foreach (string line in Lines("look"))
        {
            string[] w = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Words 2 and 3 form the tap command, words 4 to 6 are joined into the form string,
            // and the colour is the rest of the line from "RGBA" on.
            if (w.Length > 0 && w[0] == "Tile") tiles.Add(new Tile { tap = "tap " + w[2] + " " + w[3], form = w[4] + w[5] + w[6], color = line.Substring(line.IndexOf("RGBA")) });
        }
        return tiles;
    }

    public Tile Find(Tile tile)
    {
        return Tiles().FirstOrDefault(t => t.tap == tile.tap);
    }

    public string Clear()
    {
        List<Tile> tiles = Tiles();
        string text = "";
        while (tiles.Count > 0)
        {
            Tile a = tiles[0];
            // First throws if no remaining tile complements a, which would end Clear with an
            // exception.
            Tile b = tiles.First(t => Tile.Complement(a, t));
            tiles.Remove(a);
            tiles.Remove(b);
            text += Run(a.tap, b.tap);
        }
        return text;
    }
}

public class Tile
{
    public string tap;
    public string form;
    public string color;

    public static bool Complement(Tile a, Tile b)
    {
        // Zip stops at the shorter string, so for example "100" and "011" complement, while "100"
        // and "010" do not.
        return a.form.Zip(b.form, (x, y) => x != y).All(differ => differ);
    }
}
