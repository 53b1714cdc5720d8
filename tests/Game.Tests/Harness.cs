// Test harness: the game-server stand-in per test class (ServerFixture) and a fresh engine world per test (Harness).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using StandIn;
using UnityEngine;

// `node stubs/server/server.js` on a free port, with its own copy of users.json; TEST_TIME_SCALE (default 10) speeds up
// the server and the engine alike.
public sealed class ServerFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly int Port;
    public readonly double TimeScale;
    public readonly string UsersFile = Path.Combine(Path.GetTempPath(), $"users-{Guid.NewGuid():N}.json");
    public string Url => "http://127.0.0.1:" + Port;
    // A user's balance as the server stand-in keeps it.
    public float Credit(string user = "player1") => (float)Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(UsersFile)).First(u => (string)u["userName"] == user)["creditPoint"];
    public readonly List<string> Output = new List<string>();
    Process node;

    public ServerFixture()
    {
        // socket events reach the engine through pool threads; the test thread (sometimes one of them) blocks while it runs frames:
        // with the default minimum (one a core) a busy machine handed them over up to 1 s late, 10 s of game time
        ThreadPool.SetMinThreads(32, 32);
        // Parsed invariantly so "2.5" reads the same on any locale. Unset or unparsable gives 10.
        TimeScale = double.TryParse(Environment.GetEnvironmentVariable("TEST_TIME_SCALE"), NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : 10;
        // Port 0 makes the OS pick a free loopback port. It is released at once so node can bind
        // it.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        Port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        File.Copy(Path.Combine(Root, "stubs", "server", "users.json"), UsersFile);
        Start();
    }

    // (Re)starts the server on the same port and users file; Stop() kills it (a lost connection for every client).
    public void Start()
    {
        var dir = Path.Combine(Root, "stubs", "server");
        var psi = new ProcessStartInfo("node", "server.js") { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["PORT"] = Port.ToString(CultureInfo.InvariantCulture);
        psi.Environment["TIME_SCALE"] = TimeScale.ToString(CultureInfo.InvariantCulture);
        psi.Environment["USERS_FILE"] = UsersFile;
        var ready = new ManualResetEventSlim();
        node = new Process { StartInfo = psi, EnableRaisingEvents = true };
        // Output handlers run on other threads, hence the lock. Only the exact line "listening
        // <port>" counts as ready.
        node.OutputDataReceived += (_, e) => { if (e.Data == null) return; lock (Output) Output.Add(e.Data); if (e.Data.Trim() == "listening " + Port) ready.Set(); };
        node.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
        // A node that exits at start also releases the wait. HasExited then tells a crash from a
        // ready server, without waiting the full 30 s.
        node.Exited += (_, _) => ready.Set();
        node.Start();
        node.BeginOutputReadLine();
        node.BeginErrorReadLine();
        if (!ready.Wait(TimeSpan.FromSeconds(30)) || node.HasExited)
        {
            Dispose();
            throw new Exception("server stand-in did not start:\n" + string.Join("\n", Output));
        }
    }

    /// <summary>
    /// Kill(true) kills the whole process tree. Errors are ignored so Dispose after an exit, or
    /// twice, doesn't throw.
    /// </summary>
    public void Stop() { try { if (!node.HasExited) node.Kill(true); node.WaitForExit(5000); } catch { } }

    public void Dispose()
    {
        Stop();
        try { File.Delete(UsersFile); } catch { }
    }

    static string FindRoot()
    {
        // Walks up from the test binaries to the first directory holding stubs/server.
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "stubs", "server"))) return d.FullName;
        throw new DirectoryNotFoundException("no stubs/server above " + AppContext.BaseDirectory);
    }
}

// The device's locale (CurrentCulture of the test thread, where the scripts run) until disposed.
public sealed class Locale : IDisposable
{
    /// <summary>
    /// Captured when the field initialiser runs, before the constructor sets the new culture.
    /// </summary>
    readonly CultureInfo was = CultureInfo.CurrentCulture;
    public Locale(string name) { CultureInfo.CurrentCulture = new CultureInfo(name); }
    public void Dispose() => CultureInfo.CurrentCulture = was;
}

// A fresh world pointed at the fixture's server and a new data dir (or `dataPath`: a restart of the app), started at `scene`.
// Seconds are engine seconds; frames run paced to the wall clock x the fixture's TimeScale.
public sealed class Harness : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly string DataPath;
    readonly Commands commands = new Commands(true);
    readonly TextWriter stdout = Console.Out;

    public Harness(ServerFixture server, string scene = "Loader", string dataPath = null)
    {
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "unity-data-" + Guid.NewGuid().ToString("N"));
        // These variables must be set before World.Reset and LoadFirstScene, which start the new
        // world. A null server clears the URL and host map, and the time scale falls back to 10.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server?.Url);
        Environment.SetEnvironmentVariable("UNITY_HOST_MAP", server == null ? null : "203.0.113.10=127.0.0.1:" + server.Port);
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", DataPath);
        Environment.SetEnvironmentVariable("UNITY_TIME_SCALE", (server?.TimeScale ?? 10).ToString(CultureInfo.InvariantCulture));
        // The game's console output goes to Log, where tests search it. Dispose restores the
        // previous writer.
        Console.SetOut(new Capture(Log));
        World.Reset();
        World.LoadFirstScene(scene);
    }

    public void Run(string command) => commands.Execute(command);

    // From the loader: wait for the lobby scene and its socket, log in, wait for the lobby.
    public void LogIn(string user = "player1", string password = "pass1")
    {
        WaitUntil(() => Scene == "Main" && Find("Login/LoginButton") != null && Find("TestSocketIO").GetComponent<SocketIO.SocketIOComponent>().IsConnected, 100); // a busy machine connects late
        Run("type Login/username " + user);
        Run("type Login/password " + password);
        Run("click Login/LoginButton");
        WaitUntil(() => Find("Lobby").activeInHierarchy && Texts("Lobby/UserName").FirstOrDefault() == user, 30);
    }
    // The app loses or regains focus: OnApplicationPause goes to every active script that has it, as Unity sends it (the stand-in doesn't).
    public void Pause(bool pause)
    {
        foreach (var c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var m = c.GetType().GetMethod("OnApplicationPause", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            // OnApplicationPause may be declared with or without its bool parameter.
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { pause });
        }
    }
    public void Wait(double seconds) => World.RunFor(seconds, true);
    public bool WaitUntil(Func<bool> condition, double timeoutSeconds = 60) => World.RunFor(timeoutSeconds, true, condition);
    public GameObject Find(string path) => World.Find(path);
    public string[] Texts(string path = "") => Commands.Read(path).Select(t => t.text).ToArray();
    public string Scene => World.SceneName;
    public bool QuitRequested => World.QuitRequested;

    public void Dispose()
    {
        World.Reset();
        Console.SetOut(stdout);
        try { Directory.Delete(DataPath, true); } catch { }
    }

    sealed class Capture : TextWriter
    {
        readonly List<string> log;
        readonly StringBuilder line = new StringBuilder();
        public Capture(List<string> log) { this.log = log; }
        public override Encoding Encoding => Encoding.UTF8;
        /// <summary>
        /// Only Write(char) is overridden. Lines split on '\n' with a trailing '\r' dropped, so
        /// CRLF output logs the same. Text after the last '\n' is never added.
        /// </summary>
        public override void Write(char value)
        {
            lock (log)
                if (value == '\n') { log.Add(line.ToString().TrimEnd('\r')); line.Clear(); }
                else line.Append(value);
        }
    }
}
