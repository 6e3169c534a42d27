using System;
using UnityEngine;

/// <summary>
/// The game's start: does the engine's part on the stand-in. Takes the PlayerPrefs file as its one
/// argument and reads commands from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Commands.Boot(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                Commands.Run(line);
            }
        }
        // The engine writes the prefs to disk when the application ends.
        PlayerPrefs.Save();
        if (Application.QuitRequested)
        {
            EngineHost.Print("quit");
        }
    }
}
