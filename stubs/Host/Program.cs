// Stands in for the Unity player: runs the game's scene (SceneBuilder) and reads pad buttons from
// standard input. Usage: Host [data folder]  (or the environment variable GAME_DATA; else the
// engine stand-in's default folder). Each line: a button (UP, DOWN, LEFT, RIGHT, A, BACK, START,
// SELECT), HOLD and a button (kept down until the next line, as a finger resting on it) or WAIT
// seconds; after each line the text drawn on screen is printed, top to bottom,
// then a line "---- " with the game's state (on a map: the map and the player's cell). The game's log (Debug.Log, print, errors) goes to
// Player.log in the data folder, as a Unity player's does. The game's Application.Quit ends the
// program.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? Application.persistentDataPath;
        Directory.CreateDirectory(folder);
        Console.SetError(new StreamWriter(Path.Combine(folder, "Player.log")) { AutoFlush = true });
        Game.Start(folder);
        EngineLoop.Run(6f);
        Show();
        string line;
        Action release = null; // the lift of a held button
        while ((line = Console.ReadLine()) != null) {
            var word = line.Trim().ToUpperInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            if (release != null) {
                release();
                release = null;
            }
            if (word[0] == "WAIT" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                EngineLoop.Run(seconds);
            else if (Array.IndexOf(Pad.Buttons, word[0]) >= 0 && word.Length == 1)
                Pad.Press(word[0]);
            else if (word[0] == "HOLD" && word.Length == 2 && Array.IndexOf(Pad.Buttons, word[1]) >= 0 && Pad.Of(word[1]) is (Action down, Action up) && up != null) {
                down();
                release = up;
                EngineLoop.Run(0.3f);
            }
            else {
                Console.WriteLine("? " + line.Trim() + "  (buttons: " + string.Join(" ", Pad.Buttons) + "; HOLD button; WAIT seconds)");
                continue;
            }
            Show();
            if (EngineLoop.QuitRequested) break;
        }
    }

    static void Show()
    {
        Console.WriteLine(EngineLoop.ScreenText());
        GameManager gm = GameManager.Instance;
        Console.WriteLine("---- " + gm.gameState + (gm.gameState == GAMESTATE.MAP ? " map " + mapEngine.Instance.CURRENTMAP + " row " + -gm.player.ppy + " col " + gm.player.ppx : ""));
    }
}
