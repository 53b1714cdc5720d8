// Play2Win from the lobby: the timed wheel (PLay2WIn, playToWin) and the manual spin (PLay2WInSpin, playToWinManual).
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays both Play2Win modes from the lobby. The timed wheel sends bets on Ok or when the timer
/// runs out; the manual mode spins on demand and then repeats for a set count. Join logs in and
/// waits for the game's join reply in the log, Open waits for a betting window, and Played waits
/// for a sent round to finish. Tests check the board, totals, credit and history on screen against
/// the server replies logged with " &lt;== " and against the stored balance. GM and DataManager are
/// singletons read afresh on each use.
/// </summary>
public class Play2WinTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public Play2WinTests(ServerFixture server) { this.server = server; }

    static P2WGM GM => P2WGM.Instance;
    /// <summary>
    /// Copies the matching lines under the log's lock, because the console capture writes from
    /// other threads.
    /// </summary>
    static string[] Lines(Harness h, string s) { lock (h.Log) return h.Log.Where(l => l.Contains(s)).ToArray(); }
    static string Text(Harness h, string path) => h.Texts(path)[0];

    // In the game from the lobby, its join reply in.
    Harness Join(string button, string user = "player1")
    {
        var h = new Harness(server);
        h.LogIn(user, user.Replace("player", "pass"));
        h.Run("click Lobby/" + button);
        // Waits for the logged join reply, so Open's Last() always finds a reply.
        Assert.True(h.WaitUntil(() => Lines(h, "join <==").Length > 0, 30));
        return h;
    }

    // The timer runs with more than 20 s of betting left, the join reply after the last spin in (it resets the credit).
    static void Open(Harness h) =>
        Assert.True(h.WaitUntil(() => !GM.TimerControl && !GM.BetTimeClose && GM.time - GM.timer > 20 && Lines(h, " <== ").Last().StartsWith("join"), 60));

    // The wheel's angle from `a`, -180..180.
    static float Turn(float a) => ((GM.Wheel.eulerAngles.z - a) % 360 + 540) % 360 - 180;

    static void Click(Harness h, params string[] paths) { foreach (var p in paths) h.Run("click " + p); }

    // a device that writes decimals with a comma reads the server's 12.345 s as 12.345 s all the same
    [Fact]
    public void JoinUnderACommaLocaleStartsTheTimer()
    {
        using var device = new Locale("de-DE");
        using var h = Join("spinToWin");
        // TimerControl false is Open's sign of a running timer.
        Assert.False(GM.TimerControl);
    }

    [Fact]
    public void ChipsBetOnDigitsOddAndEvenUpToTheLimitAndTheBalance()
    {
        using var h = Join("spinToWin", "player2");
        Open(h);
        Click(h, "Chips/10", "Board/N3", "Board/Odd", "Board/Even", "Chips/1000");
        Assert.Equal(new[] { "20", "60", "50" }, new[] { "N3", "Odd", "Even" }.Select(n => Text(h, "Board/" + n + "/Amount")));
        for (int i = 0; i < 5; i++) Click(h, "Board/N0");
        // The fifth 1000 on N0 is refused at the limit.
        Assert.Equal("Minimum Limit 5000.", Text(h, "Error"));
        Assert.Equal(new[] { "4010", "4110", "890" }, new[] { "Board/N0/Amount", "Total", "Credit" }.Select(p => Text(h, p)));
        Click(h, "Board/Even");
        // Even is then refused for lack of credit, and the credit stays as it was.
        Assert.Equal("Not Enough Credit Points !!", Text(h, "Error"));
        Assert.Equal("890", Text(h, "Credit"));
    }

    // Odd and Even stop at 25000 a side on the board: bets removed, or sent and cleared, no longer count (a balance over that limit)
    [Fact]
    public void OddAndEvenLimitCountsOnlyTheBoard()
    {
        using var h = Join("spinToWin");
        Open(h);
        // Raised on the engine only, so the balance isn't what stops these bets.
        DataManager.Instance.creditPoint = 60000;
        // Clear takes the 5000 on Even off the board, so the next Even bet is accepted.
        Click(h, "Chips/1000", "Board/Even", "Board/Even", "Board/Even", "Board/Even", "Board/Even", "Clear", "Chips/10", "Board/Even");
        Assert.Equal("50", Text(h, "Board/Even/Amount"));
        // Odd is sent with Ok; after the round, the next Odd bet is accepted again.
        Click(h, "Chips/1000", "Board/Odd", "Board/Odd", "Board/Odd", "Board/Odd", "Board/Odd", "Ok");
        Played(h);
        Open(h);
        Click(h, "Chips/10", "Board/Odd");
        Assert.Equal("50", Text(h, "Board/Odd/Amount"));
    }

    [Fact]
    public void RemoveInClearClickModeClearDoubleAndRepeat()
    {
        using var h = Join("spinToWin");
        Open(h);
        float c0 = DataManager.Instance.creditPoint;
        // Chip 50 on N3 and N4, then Double: 100 each, 200 in total.
        Click(h, "Chips/50", "Board/N3", "Board/N4", "Double");
        Assert.Equal(new[] { "100", "100", "200" }, new[] { "Board/N3/Amount", "Board/N4/Amount", "Total" }.Select(p => Text(h, p)));
        // ClearClick turns on a mode where clicking a cell removes its bet; the second ClearClick
        // turns it off.
        Click(h, "ClearClick", "Board/N4", "ClearClick");
        Assert.Equal(new[] { "100", "", "100" }, new[] { "Board/N3/Amount", "Board/N4/Amount", "Total" }.Select(p => Text(h, p)));
        Click(h, "Clear");
        Assert.Equal(new[] { "", "0", c0.ToString() }, new[] { "Board/N3/Amount", "Total", "Credit" }.Select(p => Text(h, p)));
        Click(h, "Board/N3", "Ok");
        Played(h);
        // Replace puts back the last sent bets: 50 on N3.
        Click(h, "Replace");
        Assert.Equal("50", Text(h, "Board/N3/Amount"));
    }

    // The round of the bets just sent has been spun.
    static void Played(Harness h) => Assert.True(h.WaitUntil(() => GM.OKBETCLICK, 60) && h.WaitUntil(() => !GM.OKBETCLICK, 90));

    [Fact]
    public void OkSendsTheBetsAndShowsTheHandIdAndTheTimerSendsUnconfirmedOnes()
    {
        using var h = Join("spinToWin");
        Open(h);
        Click(h, "Chips/10", "Board/N3", "Board/N7", "Ok");
        Assert.True(h.WaitUntil(() => Text(h, "HandId") != "", 30));
        Assert.Equal("Bet Accepted", Text(h, "Error"));
        // The exact bet payload, sent once.
        Assert.Single(Lines(h, "\"position\":{\"3\":10,\"7\":10},\"betPoint\":20}"));
        var id = Text(h, "HandId");
        Assert.Matches("^1\\d+$", id);
        Played(h);
        Open(h);
        // Without Ok, the timer sends this bet, which brings a different hand id.
        Click(h, "Board/N5");
        Assert.True(h.WaitUntil(() => Text(h, "HandId") is var t && t != "" && t != id, 60));
        Assert.Single(Lines(h, "\"position\":{\"5\":10},\"betPoint\":10}"));
        Played(h);
        Assert.Equal(new[] { "", "0" }, new[] { "Board/N5/Amount", "Total" }.Select(p => Text(h, p)));
    }

    [Fact]
    public void ARoundTurnsTheWheelToTheResultAndPaysTheWin()
    {
        using var h = Join("spinToWin");
        Open(h);
        float c0 = DataManager.Instance.creditPoint;
        int t0 = int.Parse(Text(h, "Timer"));
        Click(h, "Chips/10", "Board/Odd", "Board/Even", "Ok");
        h.Wait(2);
        Assert.True(int.Parse(Text(h, "Timer")) < t0);
        // Five History texts mean the round's row is filled in.
        Assert.True(h.WaitUntil(() => h.Texts("History").Length == 5, 90));
        // x indexes the four labels below, so it must be 1 to 4.
        int n = GM.GetNumberToStop, x = GM.CenterAmount + 1;
        Assert.Equal(0, Turn(GM.WheelPostions[n]), 1);
        Assert.Equal("X" + x, GM.CenterImage.sprite.name);
        // 100 is staked over Odd and Even; the win is 90 × x, e.g. 180 at X2.
        Assert.Equal((90 * x).ToString(), Text(h, "Win"));
        Assert.Equal(new[] { n.ToString(), "100", (90 * x).ToString() }, h.Texts("History").Skip(2));
        var xs = new[] { "N", "2X", "3X", "4X" }[x - 1];
        // With c0 1000 and x 2 this is 1000 - 100 + 180 = 1080.00.
        Assert.True(h.WaitUntil(() => Text(h, "Credit") == (c0 - 100 + 90 * x).ToString("F2"), 30));
        // The newest result goes to L6 with its number and multiplier label, N when x is 1.
        Assert.Equal(new[] { n.ToString(), xs }, h.Texts("Last/L6"));
        var last = Lines(h, "join <==").Last();
        // Parsing starts at the first brace, past the log prefix.
        var join = JObject.Parse(last.Substring(last.IndexOf('{')))["data"];
        Assert.Equal(join["hot"].Select(v => (string)v), h.Texts("Hot"));
        Assert.Equal(join["cold"].Select(v => (string)v), h.Texts("Cold"));
        // The first seven numbers, reversed, fill L0..L6, so numbers[0] lands in L6.
        Assert.Equal(join["numbers"].Take(7).Reverse().Select(v => (string)v), Enumerable.Range(0, 7).Select(i => Text(h, "Last/L" + i)));
    }

    [Fact]
    public void ManualSpinSpinsAndThenAutoSpinsWhileTheCountLasts()
    {
        using var h = Join("spinToWinManual");
        Assert.Equal(8, h.Texts("Hot").Concat(h.Texts("Cold")).Distinct().Count());
        float c0 = DataManager.Instance.creditPoint;
        // Three Plus and one Minus leave 2 automatic spins.
        Click(h, "Chips/10", "Board/N3", "Plus", "Plus", "Plus", "Minus");
        Assert.Equal("2", Text(h, "SpinCount"));
        Click(h, "Spin");
        // One manual spin and two automatic ones give three results; then the automatic spinning
        // stops and the board is cleared.
        Assert.True(h.WaitUntil(() => Lines(h, "result <==").Length == 3 && !h.Find("AutoSpin").activeInHierarchy && Text(h, "Total") == "0", 60));
        // Each spin sent the whole board, with N3 holding its 10.
        Assert.Equal(3, Lines(h, "\"position\":[{\"0\":0},{\"1\":0},{\"2\":0},{\"3\":10},").Length);
        Assert.Equal("0", Text(h, "SpinCount"));
        Assert.Equal(0, Turn(GM.WheelPostions[GM.GetNumberToStop]), 1);
        // Sums the logged wins; the regex takes whole numbers only.
        float won = Lines(h, "result <==").Sum(l => float.Parse(Regex.Match(l, "\"winAmount\":(\\d+)").Groups[1].Value));
        // Three stakes of 10 go out and the wins come in.
        Assert.True(h.WaitUntil(() => Text(h, "Credit") == (c0 - 30 + won).ToString("F2"), 30));
        Assert.Equal(c0 - 30 + won, server.Credit("player1"));
    }

    [Fact]
    public void AutoSpinsStopWhenTheCreditRunsShort()
    {
        using var h = Join("spinToWinManual", "player3");
        Click(h, "Chips/10", "Board/Odd", "Board/Even", "Plus", "Plus", "Plus", "Spin");
        Assert.True(h.WaitUntil(() => Text(h, "Error") == "Not Enough Credit Points !!", 60));
        // The refused credit stops the automatic spins after one result.
        Assert.Single(Lines(h, "result <=="));
        // Count and board are reset; 90.00 is player3's remaining credit, on screen and in the
        // store.
        Assert.Equal(new[] { "0", "0", "90.00" }, new[] { "SpinCount", "Total", "Credit" }.Select(p => Text(h, p)));
        Assert.False(h.Find("AutoSpin").activeInHierarchy);
        Assert.Equal(90, server.Credit("player3"));
    }

    [Fact]
    public void QuitLeavesTheRoomRefundsUnconfirmedStakesAndReturnsToTheLobby()
    {
        using var h = Join("spinToWin");
        Open(h);
        float c0 = DataManager.Instance.creditPoint;
        Click(h, "Chips/500", "Board/N3", "Board/Odd", "Quit");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby")?.activeInHierarchy == true, 30));
        // Quit gave back the unconfirmed stakes before the lobby showed the balance.
        Assert.Equal(c0.ToString(), Text(h, "Lobby/Balance"));
        Assert.Equal(c0, server.Credit("player1"));
    }

    [Fact]
    public void ResumeStaysInTheGameAndPauseLeavesIt()
    {
        using var h = Join("spinToWin");
        // Regaining focus keeps the game open.
        h.Pause(false);
        h.Wait(2);
        Assert.Equal("PLay2WIn", h.Scene);
        // Losing focus leaves the game for the lobby.
        h.Pause(true);
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby")?.activeInHierarchy == true, 30));
    }
}
