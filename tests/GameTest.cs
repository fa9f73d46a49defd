// Test helpers: each test gets the game server stand-in on a free port, a fresh copy of Assets, its own
// PlayerPrefs file, and the start's Host, which builds the scenes as the game does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly GameServer server;
    protected readonly string assets;
    protected readonly Host host;
    readonly HttpListener failing = new HttpListener();
    readonly TextWriter console = Console.Out;

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    protected GameTest(int drawSeconds = 300)
    {
        int port = FreePort();
        server = new GameServer(Path.Combine(AppContext.BaseDirectory, "users.csv"), drawSeconds);
        server.Start(port);
        UnityWebRequest.server = "http://localhost:" + port;

        var root = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "Assets", "Sprites"))) root = root.Parent;
        assets = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"), "Assets");
        var original = Path.Combine(root.FullName, "Assets");
        foreach (var folder in Directory.GetDirectories(original, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(Path.Combine(assets, Path.GetRelativePath(original, folder)));
        foreach (var file in Directory.GetFiles(original, "*.png", SearchOption.AllDirectories))
            File.Copy(file, Path.Combine(assets, Path.GetRelativePath(original, file)));
        Application.dataPath = assets;
        Application.targetFrameRate = -1;
        PlayerPrefs.path = Path.Combine(assets, "..", "playerprefs.json");
        host = new Host();
    }

    public void Dispose()
    {
        server.Stop();
        if (failing.IsListening) failing.Close();
        Console.SetOut(console);
    }

    /// <summary>
    /// From now on the game's requests go to a server that answers each one with an HTTP 500 error page; the list
    /// keeps what each request sent: its path and query, and its form body.
    /// </summary>
    protected List<(string address, string body)> FailingServer()
    {
        var sent = new List<(string address, string body)>();
        int port = FreePort();
        failing.Prefixes.Add($"http://*:{port}/");
        failing.Start();
        System.Threading.Tasks.Task.Run(async () =>
        {
            while (failing.IsListening)
            {
                HttpListenerContext context;
                try { context = await failing.GetContextAsync(); }
                catch (Exception) { return; }
                using (var reader = new StreamReader(context.Request.InputStream))
                    lock (sent) sent.Add((context.Request.Url.PathAndQuery, reader.ReadToEnd()));
                var page = Encoding.UTF8.GetBytes("<html><body>Internal Server Error</body></html>");
                context.Response.StatusCode = 500;
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(page);
                context.Response.Close();
            }
        });
        UnityWebRequest.server = "http://localhost:" + port;
        return sent;
    }

    /// <summary>From now on what the game writes to the console goes here instead.</summary>
    protected StringWriter ConsoleOutput()
    {
        var output = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(output));
        return output;
    }

    /// <summary>What a logged-in player has when a screen starts: the id and the balance.</summary>
    protected void LoggedIn(string id = "1001", float balance = 10000)
    {
        loginID.logedId = id;
        buttonLogic.mainMoney = balance;
    }

    protected void Load(int scene)
    {
        host.Execute("load " + scene);
        host.Step();
        Assert.Equal(scene, host.scene);
    }

    /// <summary>Waits, if need be, for a draw that has at least the seconds left.</summary>
    protected void WaitForDrawWithSecondsLeft(int seconds)
    {
        long left = server.drawSeconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds() % server.drawSeconds;
        if (left < seconds) System.Threading.Thread.Sleep((int)(left * 1000) + 200);
    }

    /// <summary>The text that a PDF's first page draws, as its content stream holds it.</summary>
    protected static string PdfText(string path) => System.Text.Encoding.Latin1.GetString(new iTextSharp.text.pdf.PdfReader(path).GetPageContent(1));

    protected static void CallPrivate(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

    protected string[] Pdfs(string game) => Directory.GetFiles(Path.Combine(assets, "printHistory", game), "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray();
}
