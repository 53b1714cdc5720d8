// Fun Roulette (RoulletGreen): the jobs of issue 7, from the lobby against the server stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RoulletGreen;
using UnityEngine;
using Xunit;

/// <summary>
/// All tests share one ServerFixture and reach the game state through RouletteGM.Instance; some
/// also read its fields directly.
/// </summary>
public class FunRouletteTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public FunRouletteTests(ServerFixture server) { this.server = server; }

    /// <summary>
    /// Reads Instance on every use so that it follows the manager of the currently loaded scene; it
    /// can be null before the scene loads.
    /// </summary>
    static RouletteGM Gm => RouletteGM.Instance;

    static Harness Enter(ServerFixture server)
    {
        var h = new Harness(server);
        h.LogIn();
        h.Run("click Lobby/Fun_Roulette");
        // A score other than "0.00" marks the join's balance as shown.
        Assert.True(h.WaitUntil(() => h.Scene == "Fun_Roulette" && Gm != null && Gm.ScoreText.text != "0.00", 60));
        return h;
    }

    // betting open with at least 30 s of it left (a win left by an earlier test is taken first)
    static void Open(Harness h)
    {
        while (true)
        {
            // Gm.time minus Gm.timer is the time left (see the quit test). Either a pending win
            // animation or open betting ends the wait; a pending win is taken and the loop waits
            // again.
            Assert.True(h.WaitUntil(() => Gm.TakeAniStart || !Gm.closeBetTime && !Gm.TimerControl && Gm.timer < 30, 90));
            if (!Gm.TakeAniStart) return;
            h.Run("click Bar/Take/Button");
            h.Wait(3);
        }
    }

    /// <summary>
    /// Parses with the invariant culture, so the de-DE run reads the score the same way.
    /// </summary>
    static float Score(Harness h) => float.Parse(h.Texts("Hud/Score")[0], CultureInfo.InvariantCulture);
    static string Message(Harness h) => h.Texts("Hud/Message")[0];
    static string Coin(Harness h, string spot) => h.Texts("Board/" + spot + "/Text").FirstOrDefault();
    static int Count(Harness h, string s) { lock (h.Log) return h.Log.Count(l => l.Contains(s)); }

    // bets that win whatever the number: Low, High, 0, 00
    static void CoverAll(Harness h)
    {
        h.Run("click Chips/10");
        // Puts 10 on each of the four spots, 40 in all.
        foreach (var s in new[] { "O7", "O8", "N0", "Z1" }) h.Run("click Board/" + s);
    }

    // the spin of this round is over and the next round joined
    static void NextRound(Harness h)
    {
        // Counts the join lines before waiting, so only a join that arrives later ends the wait.
        int joins = Count(h, "join <==");
        Assert.True(h.WaitUntil(() => Count(h, "join <==") > joins, 90));
    }

    [Theory]
    [InlineData("")]
    [InlineData("de-DE")] // a decimal-comma locale reads the join's time and balance the same
    public void EnterFromLobbyShowsTimerAndLast15(string locale)
    {
        using var device = new Locale(locale);
        using var h = Enter(server);
        Assert.Matches(@"^0 : \d\d$", h.Texts("Hud/Timer")[0]);
        string join;
        lock (h.Log) join = h.Log.First(l => l.StartsWith("join <=="));
        // The JSON starts at the first '{' in the logged line.
        var numbers = JObject.Parse(join.Substring(join.IndexOf('{')))["data"]["numbers"].Select(n => (int)n).ToArray();
        Assert.Equal(15, numbers.Length);
        // Shows the 15 numbers newest first, with 37 written as "00", e.g. numbers ending [12, 37]
        // show "00" then "12".
        Assert.Equal(numbers.Reverse().Select(n => n == 37 ? "00" : n.ToString()), h.Texts("Last"));
        Assert.Equal(server.Credit().ToString("0.00"), h.Texts("Hud/Score")[0]);
    }

    [Fact]
    public void PlaceChipsByClickAndHoldWithLimitAndBalance()
    {
        using var h = Enter(server);
        Open(h);
        float start = Score(h);
        h.Run("click Chips/50");
        h.Run("click Board/N5");
        h.Run("down Board/S8");
        h.Run("wait 1.5");
        h.Run("up Board/S8");
        Assert.Equal("50", Coin(h, "N5"));
        int held = int.Parse(Coin(h, "S8"));
        // Holding S8 for 1.5 s with chip 50 must place at least four chips (200).
        Assert.True(held >= 200, "hold placed " + held);
        Assert.Equal(start - 50 - held, Score(h));
        h.Run("click Chips/5000");
        h.Run("click Board/N5");
        // 50 already on N5 plus a 5000 chip would pass the 5000 limit, so the chip is refused and
        // N5 keeps 50.
        Assert.Equal("Max Bet Limit 5000", Message(h));
        Assert.Equal("50", Coin(h, "N5"));
        var outside = new[] { "O9", "O10", "O11", "O12" };
        foreach (var s in outside) h.Run("click Board/" + s);
        Assert.Equal("Not Enough Credit Points !!", Message(h));
        // Outside spots take 5000 each until the balance runs short. E.g. 10000 − 50 − 250 leaves
        // 9700, so one is placed and 4700 remains.
        int placed = outside.Count(s => Coin(h, s) == "5000");
        Assert.InRange(Score(h), 0, 4999);
        Assert.Equal(start - 50 - held - 5000 * placed, Score(h));
    }

    [Fact]
    public void RemoveUndoAndCancelRefund()
    {
        using var h = Enter(server);
        Open(h);
        float start = Score(h);
        h.Run("click Chips/100");
        foreach (var s in new[] { "N5", "O9", "R1" }) h.Run("click Board/" + s);
        Assert.Equal(start - 300, Score(h));
        h.Run("enter Board/N5/Text/Coin(Clone)");
        // Removing the hovered coin on N5 refunds its 100.
        h.Run("mouse 1");
        Assert.Null(Coin(h, "N5"));
        Assert.Equal(start - 200, Score(h));
        // Undo takes back the last chip placed (R1) and leaves O9.
        h.Run("click Bar/Undo");
        Assert.Null(Coin(h, "R1"));
        Assert.Equal("100", Coin(h, "O9"));
        // Cancel returns every remaining chip and resets the total bet to "0".
        h.Run("click Bar/Cancel/Button");
        Assert.Null(Coin(h, "O9"));
        Assert.Equal(start, Score(h));
        Assert.Equal("0", h.Texts("Hud/TotalBet")[0]);
    }

    [Fact]
    public void ConfirmSendsPlaceBetAndKeepsHandId()
    {
        using var h = Enter(server);
        Open(h);
        float credit = server.Credit();
        h.Run("click Chips/50");
        h.Run("click Board/C14");
        h.Run("click Bar/Ok/Button");
        Assert.True(h.WaitUntil(() => Count(h, "placeBet <==") == 1, 30));
        string handId;
        lock (h.Log) handId = (string)JObject.Parse(h.Log.First(l => l.StartsWith("placeBet <==")).Split("==> ")[1])["data"]["handId"];
        // currentHandId is private, so it is read by reflection and must equal the handId from the
        // server.
        Assert.Equal(handId, typeof(RouletteGM).GetField("currentHandId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Gm));
        Assert.Equal("Bet Accepted", Message(h));
        Assert.Equal(credit - 50, server.Credit());
        // After a confirm, closeBetTime is set.
        Assert.True(Gm.closeBetTime);
    }

    [Fact]
    public void RoundWinIsTakenAndNextRoundJoined()
    {
        using var h = Enter(server);
        Open(h);
        float start = Score(h);
        CoverAll(h);
        // no OK: the bets go when betting closes
        Assert.True(h.WaitUntil(() => Gm.TakeAniStart, 90));
        int n = Gm.GetNumberToStop;
        // Exactly one placeBet was sent, even though OK was never clicked.
        Assert.Equal(1, Count(h, "placeBet <=="));
        // Number 37 is the 00 spot, Z1.
        Assert.True(h.Find(n == 37 ? "Board/Z1" : "Board/N" + n).GetComponent<Animator>().enabled);
        // The wheel stops at the angle listed for n, compared to one decimal place.
        Assert.Equal(Gm.WheelPostions[n], Gm.Wheel.eulerAngles.z, 1);
        Assert.Equal("You Won!", Message(h));
        // On 0 or 00, the 10 on that spot pays 360. Otherwise one of Low or High pays 20.
        int win = n == 0 || n == 37 ? 360 : 20;
        Assert.Equal(win.ToString(), h.Texts("Hud/Win")[0]);
        NextRound(h);
        // After the next join, the round's number is in L14, the newest slot.
        Assert.Equal(n == 37 ? "00" : n.ToString(), h.Texts("Last/L14")[0]);
        h.Run("click Bar/Take/Button");
        h.Wait(3);
        // E.g. on 0, the score ends at start − 40 + 360 = start + 320, matching the server.
        Assert.Equal(start - 40 + win, Score(h));
        Assert.Equal(start - 40 + win, server.Credit());
        Assert.Null(Coin(h, "O7"));
    }

    [Fact]
    public void LossClearsTheTable()
    {
        using var h = Enter(server);
        Open(h);
        float start = Score(h);
        h.Run("click Chips/10");
        h.Run("click Board/N17");
        h.Run("click Bar/Ok/Button");
        NextRound(h);
        if (Gm.GetNumberToStop == 17) return; // won after all: RoundWinIsTakenAndNextRoundJoined covers that path
        // A loss clears the chip from N17, and only the 10 stake is charged.
        Assert.Null(Coin(h, "N17"));
        Assert.Equal("0", h.Texts("Hud/TotalBet")[0]);
        Assert.Equal(start - 10, Score(h));
        Assert.Equal(start - 10, server.Credit());
    }

    [Fact]
    public void RepeatLastBetsAndZoom()
    {
        using var h = Enter(server);
        h.Run("click Bar/Zoom");
        // Zoom can be toggled before betting opens, and its label follows the state.
        Assert.Equal("Wheel Zoom: ON", h.Texts("Bar/Zoom")[0]);
        Open(h);
        CoverAll(h);
        h.Run("click Bar/Ok/Button");
        NextRound(h);
        Open(h); // takes the win

        float before = Score(h);
        // After a round with bets, Repeat is offered; it puts back the four 10 chips for 40 and
        // then hides.
        Assert.True(h.Find("Bar/Repeat").activeInHierarchy);
        h.Run("click Bar/Repeat/Button");
        foreach (var s in new[] { "O7", "O8", "N0", "Z1" }) Assert.Equal("10", Coin(h, s));
        Assert.Equal(before - 40, Score(h));
        Assert.False(h.Find("Bar/Repeat").activeInHierarchy);
        h.Run("click Bar/Zoom");
        Assert.Equal("Wheel Zoom: OFF", h.Texts("Bar/Zoom")[0]);
        // The zoom setting is kept in PlayerPrefs under "ZoomAnimation".
        Assert.Equal("Off", PlayerPrefs.GetString("ZoomAnimation"));
    }

    [Fact]
    public void RejoinBringsBetsBack()
    {
        using var h = Enter(server);
        Open(h);
        h.Run("click Chips/50");
        // N5 is clicked twice, so it holds 100, and nine clicks of 50 make 450.
        foreach (var s in new[] { "N5", "N5", "Z2", "Z5", "S8", "D1", "L13", "O3", "O11" }) h.Run("click Board/" + s);
        h.Run("click Bar/Ok/Button");
        Assert.True(h.WaitUntil(() => Count(h, "placeBet <==") == 1, 30));
        var spots = new[] { "N5", "Z2", "Z5", "S8", "D1", "L13", "O3", "O11" };
        var table = spots.Select(s => Coin(h, s)).ToArray();
        h.Run("click Bar/Quit");
        Assert.True(h.WaitUntil(() => h.Scene == "Main", 10));
        h.Run("click Lobby/Fun_Roulette");
        // A positive TotalAountOfBet marks the confirmed bets as restored by the rejoin.
        Assert.True(h.WaitUntil(() => h.Scene == "Fun_Roulette" && Gm != null && Gm.TotalAountOfBet > 0, 60));
        Assert.Equal(table, spots.Select(s => Coin(h, s)));
        Assert.Equal("100", table[0]);
        Assert.Equal("450", h.Texts("Hud/TotalBet")[0]);
    }

    [Fact]
    public void QuitLeavesToLobbyWithUnconfirmedChipsBack()
    {
        using var h = Enter(server);
        Open(h);
        // left is the time left in the round plus 2 s.
        float credit = server.Credit(), left = Gm.time - Gm.timer + 2;
        h.Run("click Board/N5");
        h.Run("click Bar/Quit");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby") != null && h.Find("Lobby").activeInHierarchy, 10));
        // The unconfirmed chip on N5 is never charged, so the lobby balance equals the server
        // credit.
        Assert.Equal(credit.ToString(CultureInfo.InvariantCulture), h.Texts("Lobby/Balance")[0]);
        int results = Count(h, "result <==");
        h.Wait(left);
        // No result line arrives after leaving, even after the round's end has passed.
        Assert.Equal(results, Count(h, "result <=="));
    }

    [Fact]
    public void NoChargeWhileTheTimerIsStopped()
    {
        using var h = Enter(server);
        Open(h);
        float start = Score(h);
        Gm.TimerControl = true; // as between the round's end and the next time from the server
        h.Run("click Board/N5");
        // With TimerControl set, a click neither charges the score nor places a chip.
        Assert.Equal(start, Score(h));
        Assert.Null(Coin(h, "N5"));
    }
}
