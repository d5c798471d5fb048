// The host's part (Unity's player): points the game's addresses at GAME_SERVER, loads scene "home",
// then runs typed commands: tap <path>, wait <seconds>, show, quit.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        string server = Environment.GetEnvironmentVariable("GAME_SERVER");
        if (string.IsNullOrEmpty(server)) server = "http://127.0.0.1:8000/";
        GameManager.adShowLevelURL = server;
        GameManager.updataURL = server;
        GameManager.MoreGameURL = server;
        Host.LoadScene("home");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "tap": if (!Host.Tap(arg)) Console.WriteLine("tap: nothing answers at " + arg); Host.Frame(); break;
                case "wait": Host.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Console.Write(Host.Dump()); break;
                case "quit": return;
                case "": break;
                default: Console.WriteLine("commands: tap <path>, wait <seconds>, show, quit"); break;
            }
        }
    }
}
