// The host's part (Unity's player): points the game's addresses at GAME_SERVER, loads scene "home",
// then runs typed commands: tap <path>, drag <path> <dx> <dy>, wait <seconds>, show, quit.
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
                case "drag":
                    string[] d = arg.Split(' ');
                    if (d.Length < 3) goto default;
                    if (!Host.Drag(string.Join(" ", d, 0, d.Length - 2), Number(d[d.Length - 2]), Number(d[d.Length - 1]))) Console.WriteLine("drag: nothing scrolls at " + arg);
                    Host.Frame();
                    break;
                case "wait": Wait(Number(arg)); break;
                case "show": Console.Write(Host.Dump()); break;
                case "quit": return;
                case "": break;
                default: Console.WriteLine("commands: tap <path>, drag <path> <dx> <dy>, wait <seconds>, show, quit"); break;
            }
        }
    }

    static float Number(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>Runs frames at the game's 30 a second in real time, so that web answers arrive as in the engine.</summary>
    static void Wait(float seconds)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int frame = 1; frame <= Math.Round(seconds * 30); frame++)
        {
            Host.Frame();
            long ahead = frame * 1000 / 30 - clock.ElapsedMilliseconds;
            if (ahead > 0) System.Threading.Thread.Sleep((int)ahead);
        }
    }
}
