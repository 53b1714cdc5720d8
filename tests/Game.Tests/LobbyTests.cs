// The lobby's jobs (issue 3), run through the loader and the Main scene as a user runs them.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the loader and the Main scene the way a user does, from start-up downloads and login
/// through the lobby to the games, disconnection and quitting. Most tests build a Harness on the
/// class's shared server. A new Harness given an earlier one's DataPath acts as a restart of the
/// app over the same data dir. Tests that must change the server's settings or stop it start a
/// ServerFixture of their own. Outcomes are read from screen texts, the captured log, PlayerPrefs
/// and files in the data dir.
/// </summary>
public class LobbyTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public LobbyTests(ServerFixture server) { this.server = server; }

    const string CP = "Lobby/ChangePassword/";
    /// <summary>
    /// FirstOrDefault, so a path with no text gives null rather than throwing.
    /// </summary>
    static string Text(Harness h, string path) => h.Texts(path).FirstOrDefault();
    /// <summary>
    /// A missing object counts as inactive.
    /// </summary>
    static bool Active(Harness h, string path) => h.Find(path)?.activeInHierarchy == true;
    /// <summary>
    /// Takes the log's lock, which the console capture holds while it writes.
    /// </summary>
    static bool Logged(Harness h, string s) { lock (h.Log) return h.Log.Any(l => l.Contains(s)); }
    static void AtLogin(Harness h) => Assert.True(h.WaitUntil(() => h.Scene == "Main" && Active(h, "Login"), 30));

    [Fact]
    public void Start_DownloadsTheBundlesWhoseVersionChanged()
    {
        using var h = new Harness(server);
        AtLogin(h);
        // The two bundles the first start writes into the data dir.
        string manu = Path.Combine(h.DataPath, "manu"), games = Path.Combine(h.DataPath, "games");
        Assert.True(File.Exists(manu) && File.Exists(games));
        PlayerPrefs.SetString("WindowHomeAB", "0"); // the menu bundle on disk is an older one than the server's
        File.WriteAllText(manu, "old");
        File.WriteAllText(games, "old");
        // Same data dir: a restart of the app over the files just changed.
        using var h2 = new Harness(server, dataPath: h.DataPath);
        AtLogin(h2);
        // The server's menu bundle is empty, so an empty file shows it was fetched again; games
        // keeps the old text because only the menu's stored version was changed.
        Assert.Equal("", File.ReadAllText(manu));
        Assert.Equal("old", File.ReadAllText(games));
    }

    [Fact]
    public void Start_NothingChanged_StraightToMain()
    {
        using var h = new Harness(server);
        AtLogin(h);
        File.WriteAllText(Path.Combine(h.DataPath, "manu"), "old");
        File.WriteAllText(Path.Combine(h.DataPath, "games"), "old");
        using var h2 = new Harness(server, dataPath: h.DataPath);
        AtLogin(h2);
        // Only the files' contents changed, not a stored version, so the restart fetches nothing.
        Assert.Equal("old", File.ReadAllText(Path.Combine(h.DataPath, "manu")));
        Assert.Equal("old", File.ReadAllText(Path.Combine(h.DataPath, "games")));
    }

    [Fact]
    public void Start_BundleDownloadFails_NothingKept_NextStartDownloadsIt()
    {
        var settings = Path.Combine(Path.GetTempPath(), $"settings-{Guid.NewGuid():N}.json");
        // Points the menu bundle's URL at a path the server doesn't serve.
        File.WriteAllText(settings, File.ReadAllText(Path.Combine(ServerFixture.Root, "stubs", "server", "settings.json")).Replace("/bundles/manu", "/bundles/none"));
        Environment.SetEnvironmentVariable("SETTINGS_FILE", settings); // read by this server only
        using var s = new ServerFixture();
        // Cleared at once, so fixtures started later, which copy the environment into node, get
        // the normal settings.
        Environment.SetEnvironmentVariable("SETTINGS_FILE", null);
        File.Delete(settings);
        using var h = new Harness(s);
        Assert.True(h.WaitUntil(() => Logged(h, "Error downloading manu"), 30));
        string manu = Path.Combine(h.DataPath, "manu");
        Assert.False(File.Exists(manu)); // not the server's error text
        // A restart against the normal server fetches the missing bundle.
        using var h2 = new Harness(server, dataPath: h.DataPath);
        AtLogin(h2);
        Assert.Equal("", File.ReadAllText(manu));
    }

    [Fact]
    public void Start_NewAppVersion_DownloadsTheAppUpToTheInstaller()
    {
        Environment.SetEnvironmentVariable("UNITY_APP_VERSION", "0.9"); // read by the new world only
        using var h = new Harness(server);
        Environment.SetEnvironmentVariable("UNITY_APP_VERSION", null);
        // A lower app version makes the loader download the app.
        Assert.True(h.WaitUntil(() => Logged(h, "Download complete. Installing..."), 30));
        Assert.True(File.Exists(Path.Combine(h.DataPath, "downloadedApp.exe")));
        Assert.StartsWith("Download Progress: ", Text(h, "Canvas/LoadingText"));
        // After the download the loader stays on its scene and goes no further.
        Assert.Equal("Loader", h.Scene);
    }

    [Fact]
    public void LogIn_ErrorsThenNameAndBalanceFromTheToken()
    {
        using var h = new Harness(server);
        AtLogin(h);
        // Empty fields are caught in order, username before password; only the wrong password
        // needs the server's reply, hence the wait.
        h.Run("click Login/LoginButton");
        Assert.Equal("Username Can't Be Empty.", Text(h, "Login/Error"));
        h.Run("type Login/username player3");
        h.Run("click Login/LoginButton");
        Assert.Equal("Password Can't Be Empty.", Text(h, "Login/Error"));
        h.Run("type Login/password wrong");
        h.Run("click Login/LoginButton");
        Assert.True(h.WaitUntil(() => Text(h, "Login/Error") == "Invalid username or password.", 30));
        h.LogIn("player3", "pass3"); // checkLogin: LoggedOut_BySecondLoginOfTheSameUser sees its effect
        Assert.False(Active(h, "Login"));
        // player3 starts with a balance of 100.
        Assert.Equal("100", Text(h, "Lobby/Balance"));
    }

    [Fact]
    public void RememberMe_OnFillsTheFieldsAtTheNextStart_OffDoesNot()
    {
        using var h = new Harness(server);
        AtLogin(h);
        // RememberButton toggles; here it turns remembering on before the login.
        h.Run("click Login/RememberButton");
        h.LogIn();
        using var h2 = new Harness(server, dataPath: h.DataPath);
        AtLogin(h2);
        Assert.Equal(new[] { "player1", "pass1" }, new[] { Text(h2, "Login/username"), Text(h2, "Login/password") });
        h2.Run("click Login/RememberButton");
        // Turning it off clears the stored password at once, before any login.
        Assert.Equal("", PlayerPrefs.GetString("PasswordID")); // off: the password is no longer kept
        using var h3 = new Harness(server, dataPath: h.DataPath);
        AtLogin(h3);
        Assert.Equal(new[] { "", "" }, new[] { Text(h3, "Login/username"), Text(h3, "Login/password") });
        h3.LogIn();
        // Logging in with remembering off stores no password.
        Assert.Equal("", PlayerPrefs.GetString("PasswordID"));
    }

    [Fact]
    public void ChangePassword_FieldErrors()
    {
        using var h = new Harness(server);
        h.LogIn();
        // Each step types one more field and submits. The first step submits a blank form; the
        // last fails because Confirm was never typed.
        foreach (var (type, error) in new[] { ("", "Name Can't Be Empty."), ("Name player1", "Old Password Can't Be Empty."),
            ("OldPass pass1", "New Password Can't Be Empty."), ("NewPass secret", "Password Can't Be Match.") })
        {
            if (type != "") h.Run("type " + CP + type);
            h.Run("click " + CP + "Submit");
            Assert.Equal(error, Text(h, CP + "Error"));
        }
    }

    [Fact]
    public void ChangePassword_ServerErrorThenSuccess_NewPasswordLogsIn()
    {
        using (var h = new Harness(server))
        {
            h.LogIn("player2", "pass2");
            // The same four fields are typed for each attempt: first with a wrong old password,
            // then with the right one.
            foreach (var (old, message) in new[] { ("wrong", "Current password is incorrect."), ("pass2", "Password successfully uploaded.") })
            {
                foreach (var t in new[] { "Name player2", "OldPass " + old, "NewPass new2", "Confirm new2" }) h.Run("type " + CP + t);
                h.Run("click " + CP + "Submit");
                Assert.True(h.WaitUntil(() => Text(h, CP + "Error") == message, 30));
                // After each reply the four inputs are emptied and only the message is left.
                Assert.Equal(new[] { "", "", "", "", message }, h.Texts("Lobby/ChangePassword"));
            }
        }
        // From here the new password is in this fixture's users file; no other test in this class
        // logs in as player2.
        using var h2 = new Harness(server);
        AtLogin(h2);
        h2.Run("type Login/username player2");
        h2.Run("type Login/password pass2");
        h2.Run("click Login/LoginButton");
        // The old password is now refused.
        Assert.True(h2.WaitUntil(() => Text(h2, "Login/Error") == "Invalid username or password.", 30));
        h2.LogIn("player2", "new2");
    }

    [Fact]
    public void Lobby_NameBalanceVersion_NoteAfter30Seconds()
    {
        using var h = new Harness(server);
        AtLogin(h);
        var start = Time.time; // the lobby's first frame
        h.LogIn();
        Assert.Equal(new[] { "player1", "10000", "VERSION 1.0" }, new[] { "UserName", "Balance", "Version" }.Select(n => Text(h, "Lobby/" + n)));
        Assert.False(Active(h, "Lobby/Note"));
        Assert.True(h.WaitUntil(() => Active(h, "Lobby/Note"), 40));
        // Engine seconds, so the time scale doesn't change the expected 30; the range allows for
        // frame steps.
        Assert.InRange(Time.time - start, 29.9, 30.2);
    }

    [Theory]
    [InlineData("RouletteMini_Green", "rouletteTimer60", "RouletteMini_Green")]
    [InlineData("RouletteMini_Blue", "rouletteTimer40", "RouletteMini_Blue")]
    [InlineData("RouletteMini_Spin", "roulette", "RouletteMini_Spin")]
    [InlineData("Fun_Roulette", "funRoulette", "Fun_Roulette")]
    [InlineData("spinToWin", "playToWin", "PLay2WIn")]
    [InlineData("spinToWinManual", "playToWinManual", "PLay2WInSpin")]
    [InlineData("FunTarget", "funTarget", "FunTarget")]
    [InlineData("AndarBahar", "andarBahar", "AndarBahar")]
    public void OpenAGame_SendsJoinWithItsName(string entry, string gameName, string scene)
    {
        using var h = new Harness(server);
        h.LogIn();
        h.Run("click Lobby/" + entry);
        // Read by reflection right after the click with no wait, so the name is set by the click
        // itself.
        Assert.Equal(gameName, typeof(TestSocketIO).GetField("gameName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TestSocketIO.Instance));
        // Where the scene file is in the output, that scene must also load.
        if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".json"))) // the game's scene, where this branch has it
            Assert.True(h.WaitUntil(() => h.Scene == scene, 30));
    }

    [Fact]
    public void LostConnection_PanelAndBackToMain_ReconnectedPanelGoes()
    {
        // A fixture of its own, because this test kills the server and the class's shared one must
        // stay up.
        using var s = new ServerFixture();
        using var h = new Harness(s);
        h.LogIn();
        h.Run("click Lobby/RouletteMini_Green"); // opens the game where its scene is there
        s.Stop();
        // With the server killed, the panel shows and the game goes back to Main.
        Assert.True(h.WaitUntil(() => Active(h, "NoInternet/Panel") && h.Scene == "Main", 60));
        // Start reuses the port and users file, so the client reconnects to the same address.
        s.Start();
        Assert.True(h.WaitUntil(() => !Active(h, "NoInternet/Panel"), 200));
    }

    [Theory]
    [InlineData(null, "Main")]
    [InlineData("AndarBahar", "AndarBahar")] // in a game: back to Main's login screen
    public void LoggedOut_BySecondLoginOfTheSameUser(string entry, string scene)
    {
        using var h = new Harness(server);
        h.LogIn();
        if (entry != null) h.Run("click Lobby/" + entry);
        Assert.True(h.WaitUntil(() => h.Scene == scene, 30));
        // a second player (the same program, its own data dir) logs in as player1
        var psi = new ProcessStartInfo("dotnet", "Player.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true };
        // A separate data dir keeps the second player's saved state apart; it is deleted at the
        // end.
        psi.Environment["UNITY_DATA_PATH"] = h.DataPath + "-2";
        using var p = Process.Start(psi);
        // The script waits, logs in as player1 and stays 30 s; closing input ends it.
        p.StandardInput.Write("wait 50\ntype Login/username player1\ntype Login/password pass1\nclick Login/LoginButton\nwait 30\n");
        p.StandardInput.Close();
        Assert.True(h.WaitUntil(() => Active(h, "Login/LogOutPopup"), 200));
        // The second player is no longer needed once the popup is up.
        p.Kill();
        Assert.Equal("You are logged in from another device.", Text(h, "Login/LogOutPopup/Text"));
        Assert.True(Active(h, "Login") && !Active(h, "Lobby"));
        try { Directory.Delete(h.DataPath + "-2", true); } catch { }
    }

    [Fact]
    public void Quit_TheQuitButtonEndsThePlayer()
    {
        using var h = new Harness(server);
        h.LogIn();
        h.Run("click Lobby/Quit");
        // Checked right after the click, with no wait.
        Assert.True(h.QuitRequested);
    }
}
