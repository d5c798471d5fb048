/*
 * Test base for every game test: a LocalServer answering HTTP on a free loopback port from an
 * in-memory table of paths, and GameTest, whose constructor gives each test a new GAME_DATA
 * folder, clears the language and platform settings, resets Host, empties the server and points
 * the game's three URLs at it. Tests run one at a time (the assembly attribute) because they share
 * the static Host state, the one Server and GameManager's static fields. The protected helpers are
 * thin wrappers over Host: Tap also asserts that something answered and runs a frame.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Serves the game's remote files on 127.0.0.1; what a test does not serve answers 404.</summary>
public class LocalServer
{
    readonly HttpListener listener = new HttpListener();
    readonly ConcurrentDictionary<string, string> files = new ConcurrentDictionary<string, string>();
    public readonly string Url;

    public LocalServer()
    {
        // Binding to port 0 lets the system pick a free port; the probe is stopped so HttpListener
        // can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        listener.BeginGetContext(Answer, null);
    }

    void Answer(IAsyncResult ar)
    {
        var ctx = listener.EndGetContext(ar);
        // The next accept is armed before this request is answered, so requests keep being served
        // one after another.
        listener.BeginGetContext(Answer, null);
        string body;
        // The key is the URL path without its leading slash: a request for "/config.txt" looks up
        // "config.txt".
        if (files.TryGetValue(ctx.Request.Url.AbsolutePath.TrimStart('/'), out body))
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
        else ctx.Response.StatusCode = 404;
        ctx.Response.Close();
    }

    public void Serve(string path, string body) { files[path] = body; }
    public void Clear() { files.Clear(); }
}

/// <summary>Each test is a fresh start of the player: empty saves, a reset engine, the game's addresses on a local server.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// One server for all tests; the constructor's Clear drops whatever an earlier test served.
    /// </summary>
    protected static readonly LocalServer Server = new LocalServer();

    protected GameTest()
    {
        // A new GUID-named folder each test, so no save of another test is read.
        Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
        Environment.SetEnvironmentVariable("GAME_PLATFORM", null);
        Host.Reset();
        Server.Clear();
        GameManager.adShowLevelURL = GameManager.updataURL = GameManager.MoreGameURL = Server.Url;
        GameManager.cur_level = 1;
    }

    public void Dispose() { Host.Reset(); }

    /// <summary>Loads a scene as the player does and runs its first frame.</summary>
    protected static void Open(string scene) { Host.LoadScene(scene); Host.Frame(); }

    protected static void Tap(string path) { Assert.True(Host.Tap(path), "nothing answers at " + path); Host.Frame(); }

    protected static void Wait(float seconds) { Host.Run(seconds); }

    protected static GameObject Find(string path) { return Host.FindPath(path); }

    /// <summary>
    /// Null-safe: a missing object counts as not shown.
    /// </summary>
    protected static bool Shown(string path) { var go = Host.FindPath(path); return go != null && go.activeInHierarchy; }

    protected static string TextOf(string path) { return Host.FindPath(path).GetComponent<UnityEngine.UI.Text>().text; }
}
