// Fun Target from the lobby (funTarget): bets on targets 0-9, rounds with a multiplier, take, repeat, quit.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays FunTarget end to end through a Harness on the class's shared server. Each test logs a user
/// in, opens the game from the lobby and drives it with clicks, holds, keys and right clicks. It
/// then checks the screen texts against the engine's credit and the balance the server stores.
/// Enter, Open and Result sequence a round: Enter waits for the scene and a running timer, Open
/// waits for a betting window with time for the clicks, and Result waits for the wheel to finish.
/// Game state is read through the GM singleton.
/// </summary>
public class FunTargetTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public FunTargetTests(ServerFixture server) { this.server = server; }

    /// <summary>
    /// A property, so each read gets the instance of the scene loaded now; it can be null before
    /// FunTarget is up, which Enter checks.
    /// </summary>
    static FunTargetGM GM => FunTargetGM.Instance;
    /// <summary>
    /// Indexes [0], so a path with no text throws instead of reading as empty.
    /// </summary>
    static string Text(Harness h, string path) => h.Texts(path)[0];
    /// <summary>
    /// The engine's balance, which drops as soon as a chip is placed; server.Credit reads the
    /// stored one.
    /// </summary>
    static float Credit => DataManager.Instance.creditPoint;
    static void Run(Harness h, params string[] commands) { foreach (var c in commands) h.Run(c); }

    // In FunTarget from the lobby (player1 never confirms bets, player2 does).
    Harness Enter(string user = "player1")
    {
        var h = new Harness(server);
        h.LogIn(user, user.Replace("player", "pass"));
        h.Run("click Lobby/FunTarget");
        Assert.True(h.WaitUntil(() => h.Scene == "FunTarget" && GM != null && GM.TimerText.text != "", 100));
        return h;
    }

    // Betting open with more than 20 s left; a win another test left untaken is taken first.
    static void Open(Harness h)
    {
        // && binds before ||, so this passes on a pending take, or when betting is open and time
        // minus timer (the seconds left) exceeds 20, e.g. 60 - 35 = 25.
        Assert.True(h.WaitUntil(() => GM.TakeAniStart || !GM.BetTimeClose && GM.time - GM.timer > 20, 200));
        // Taking the win starts a new wait; the recursion ends once no take is pending.
        if (GM.TakeAniStart) { h.Run("click Canvas/Take"); Open(h); }
    }

    // The round with the bets on the table over: the wheel stopped, repeat offered.
    static int Result(Harness h)
    {
        Assert.True(h.WaitUntil(() => GM.RestoreButtonAnimation, 200));
        h.Wait(1); // the join reply after the wheel
        return GM.GetNumberToStop;
    }

    [Fact]
    public void EnterFromLobbyShowsTimerAndLastResults()
    {
        using var h = Enter();
        Assert.InRange(int.Parse(Text(h, "Canvas/Timer")), 0, 75);
        Assert.All(h.Texts("Canvas/Last"), t => Assert.InRange(int.Parse(t), 0, 9));
        Assert.Equal(10, h.Texts("Canvas/Last").Length);
        Assert.Equal(server.Credit("player1").ToString("0.00"), Text(h, "Canvas/Balance"));
    }

    [Fact]
    public void EnterReadsTheJoinTimeOnADecimalCommaLocale()
    {
        using var device = new Locale("de-DE");
        using var h = Enter();
        string join;
        // The console capture locks Log while it writes, so reading it takes the same lock.
        lock (h.Log) join = h.Log.First(l => l.StartsWith("join <=="));
        // The raw time in the join reply, parsed with the invariant culture, must equal what the
        // socket script stored, so a parse under the comma locale would fail here.
        Assert.Equal(float.Parse(Regex.Match(join, "\"time\":([^,]+)").Groups[1].Value, CultureInfo.InvariantCulture), TestSocketIO.Instance.TLeft);
        Assert.InRange(int.Parse(Text(h, "Canvas/Timer")), 0, 75);
    }

    [Fact]
    public void BetByClickHoldAndKeysUpToTheLimitAndTheBalance()
    {
        using var h = Enter();
        Open(h);
        float c0 = Credit;
        // Chip2 is worth 100: a click puts 100 on T3, holding T7 for a second adds three chips,
        // and key 5 bets on T5, for a total of 500.
        Run(h, "click Canvas/Chip2", "click Canvas/T3", "down Canvas/T7", "wait 1", "up Canvas/T7", "key Alpha5");
        Assert.Equal(new[] { "100", "300", "100", "500" }, new[] { "T3/Amount", "T7/Amount", "T5/Amount", "TotalBet" }.Select(p => Text(h, "Canvas/" + p)));
        Run(h, "click Canvas/Chip4");
        // Chip4 is worth 1000: four clicks take T3 from 100 to 4100; the fifth would reach 5100,
        // over the 5000 limit, and is refused.
        for (int i = 0; i < 5; i++) h.Run("click Canvas/T3");
        Assert.Equal("Max Bet Limit 5000", Text(h, "Canvas/Message"));
        Assert.Equal("4100", Text(h, "Canvas/T3/Amount"));
        // Each key bets 1000 on target k until the credit drops below one chip; a key whose target
        // would pass the limit is refused and the loop moves on.
        for (int k = 0; Credit >= 1000; k++) h.Run("key Alpha" + k);
        Assert.Equal((c0 - Credit).ToString(), Text(h, "Canvas/TotalBet"));
        h.Run("key Alpha9");
        Assert.Equal("Not Enough Credit Points !!", Text(h, "Canvas/Message"));
        Assert.Equal("", Text(h, "Canvas/T9/Amount"));
    }

    [Fact]
    public void RightClickRemovesATargetsBetAndClearEmptiesTheTable()
    {
        using var h = Enter();
        Open(h);
        float c0 = Credit;
        // Chip1 is 50; key 8 twice puts 100 on T8, then hovering T8 and a right click removes it.
        Run(h, "click Canvas/Chip1", "click Canvas/T2", "key Alpha8", "key Alpha8", "enter Canvas/T8", "mouse 1");
        Assert.Equal(new[] { "50", "", "50" }, new[] { "T2/Amount", "T8/Amount", "TotalBet" }.Select(p => Text(h, "Canvas/" + p)));
        // Only T2's 50 stays spent, because removing T8 gave its 100 back.
        Assert.Equal(c0 - 50, Credit);
        h.Run("click Canvas/Clear");
        // After Clear the amount reads null, not the empty string a right-click removal leaves.
        Assert.Equal(new[] { null, "0" }, new[] { "T2/Amount", "TotalBet" }.Select(p => Text(h, "Canvas/" + p)));
        Assert.Equal(c0, Credit);
    }

    [Fact]
    public void OkSendsTheBetsAndShowsHandIdAndBetAccepted()
    {
        using var h = Enter("player2");
        Open(h);
        float b0 = server.Credit("player2");
        // Chip0 is 10, so the stored balance drops by exactly that stake once Ok is accepted.
        Run(h, "click Canvas/Chip0", "key Alpha4", "click Canvas/Ok");
        Assert.True(h.WaitUntil(() => Text(h, "Canvas/HandId") != "", 30));
        Assert.Equal("Bet Accepted", Text(h, "Canvas/Message"));
        Assert.Equal(b0 - 10, server.Credit("player2"));
    }

    [Fact]
    public void RoundStopsTheWheelOnTheResultAndTheWinIsTaken()
    {
        using var h = Enter("player2");
        Open(h);
        // 10 on each of the ten targets, so one of them always wins.
        Run(h, "click Canvas/Chip0", "key Alpha0", "key Alpha1", "key Alpha2", "key Alpha3", "key Alpha4",
            "key Alpha5", "key Alpha6", "key Alpha7", "key Alpha8", "key Alpha9");
        float c0 = Credit;
        // A 10 stake pays 90 per unit of multiplier: XValue 2 gives 180.
        int n = Result(h), win = 90 * GM.XValue;
        // The wheel's offset from the stop angle, folded into -180..180: z 1 against 359 gives
        // (-358 + 540) % 360 - 180 = 2, not -358.
        Assert.Equal(0, ((GM.Wheel.eulerAngles.z - GM.WheelPostions[n]) % 360 + 540) % 360 - 180, 1);
        var target = h.Find("Canvas/T" + n).GetComponent<Image>();
        var seen = new HashSet<string>();
        // HashSet.Add returns false for a repeated name, so this passes once two different sprites
        // have shown within 2 s.
        Assert.True(h.WaitUntil(() => seen.Add(target.sprite.name) && seen.Count == 2, 2)); // blinks
        Assert.Equal(new[] { win.ToString(), "You Won!", GM.XValue + "X" }, new[] { "Win", "Message", "X" }.Select(p => Text(h, "Canvas/" + p)));
        float b0 = server.Credit("player2");
        h.Run("click Canvas/Take");
        // Take adds the win to the engine credit and resets Win to 0.
        Assert.True(h.WaitUntil(() => Credit == c0 + win && Text(h, "Canvas/Win") == "0", 30));
        Assert.Equal(b0 + win, server.Credit("player2"));
        Assert.Equal(new[] { null, "0" }, new[] { "T0/Amount", "TotalBet" }.Select(p => Text(h, "Canvas/" + p)));
    }

    [Fact]
    public void LosingRoundClearsTheTable()
    {
        using var h = Enter("player2");
        // n starts at 0, so at least one round runs; a round landing on 0 is a win, which Open
        // takes before the next bets.
        for (int n = 0; n == 0;)
        {
            Open(h);
            Run(h, "click Canvas/Chip0", "key Alpha0");
            n = Result(h);
        }
        Assert.Equal(new[] { null, "0", "0", "Minimum Bet 10" }, new[] { "T0/Amount", "TotalBet", "Win", "Message" }.Select(p => Text(h, "Canvas/" + p)));
    }

    [Fact]
    public void RepeatPlacesTheLastRoundsBetsAgain()
    {
        using var h = Enter("player2");
        Open(h);
        Run(h, "click Canvas/Chip1", "key Alpha4", "key Alpha6", "key Alpha6");
        Result(h);
        Open(h);
        float c0 = Credit;
        // Repeat places the last round's 150 again and charges it.
        h.Run("click Canvas/Repeat");
        Assert.Equal(new[] { "50", "100", "150" }, new[] { "T4/Amount", "T6/Amount", "TotalBet" }.Select(p => Text(h, "Canvas/" + p)));
        Assert.Equal(c0 - 150, Credit);
    }

    [Fact]
    public void QuitRefundsUnsentBetsAndGoesBackToTheLobby()
    {
        using var h = Enter();
        Open(h);
        float c0 = Credit;
        Run(h, "click Canvas/Chip2", "key Alpha1", "click Canvas/Quit");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 30));
        // player1 never pressed Ok, so Quit gave back the unsent 100.
        Assert.Equal(c0.ToString(), Text(h, "Lobby/Balance"));
        Assert.Equal(c0, server.Credit("player1"));
    }
}
