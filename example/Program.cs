// The host: the part the Unity player plays in the real game, and nothing more. It names the
// game's scenes, loads the start, runs the frame loop, and reads typed lines from standard input:
//   <GameObject name> <method> [argument]   a click, delivered by SendMessage, then one frame
//   wait <seconds>                          lets that much game time run
//   quit
// After each line it prints what is on screen (the text of every active label and sprite).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Player.RegisterScene("game", () => new GameObject("InitPanel").AddComponent<InitPanelLogic>());
        Player.RegisterScene("menu", () => new GameObject("MainMenu").AddComponent<UI_MainMenu>());
        // The main menu loads the game scene in its first frame; the next frame starts the game.
        Application.LoadLevel("menu");
        Player.Frame();
        Player.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts[0] == "quit") break;
            // An object name may hold one space ("UI Root"): then its first two words name it.
            if (parts.Length == 3 && GameObject.Find(parts[0]) == null && GameObject.Find(parts[0] + " " + parts[1]) != null)
                parts = new[] { parts[0] + " " + parts[1] }.Concat(parts[2].Split(new[] { ' ' }, 2)).ToArray();
            if (parts[0] == "wait" && parts.Length > 1)
            {
                if (float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Player.Run(seconds);
                else Console.WriteLine("The argument " + parts[1] + " doesn't fit wait");
            }
            else if (parts.Length < 2)
                Console.WriteLine("Type: <object> <method> [argument], wait <seconds> or quit");
            else
            {
                GameObject target = GameObject.Find(parts[0]);
                if (target == null) Console.WriteLine("No active object named " + parts[0]);
                else
                {
                    // A mistyped argument (no such enum name, not a number) is told, and the next line read.
                    try { target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null); }
                    catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("The argument " + parts[2] + " doesn't fit " + parts[1]); }
                    Player.Frame();
                }
            }
            Show();
        }
    }

    static void Show()
    {
        Console.WriteLine("--- screen ---");
        foreach (string shown in Player.Render()) Console.WriteLine(shown);
    }
}
