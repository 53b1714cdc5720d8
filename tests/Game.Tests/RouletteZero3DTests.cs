// 3D zero roulette (Roullate_Mini), started by name after a lobby login in the same data dir, against the server stand-in.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One ServerFixture is shared by all facts here, so balances and ticket history carry between
/// them.
/// </summary>
public class RouletteZero3DTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public RouletteZero3DTests(ServerFixture server) { this.server = server; }

    static Roullate_Mini_Manager Game => Roullate_Mini_Manager.Inst;
    /// <summary>
    /// T indexes the first text, so a path with no text fails the test.
    /// </summary>
    static string T(Harness h, string path) => h.Texts(path)[0];
    /// <summary>
    /// Balance parses the shown text with the current culture.
    /// </summary>
    static float Balance(Harness h) => float.Parse(T(h, "Top/Balance"));
    /// <summary>
    /// Contains matches anywhere in a line. A marker like "PLACE_BET &lt;==" also counts longer
    /// event names that end in it.
    /// </summary>
    static int Count(Harness h, string s) { lock (h.Log) return h.Log.Count(l => l.Contains(s)); }

    // Log in from the lobby, quit, start the player again by the scene's name on the same data dir; wait for the join.
    Harness Start(string user)
    {
        var h = new Harness(server);
        // The password takes the name's last character, so "player2" uses "pass2". This only works
        // for single-digit names.
        h.LogIn(user, "pass" + user.Last());
        // Reset and loading the scene by name restart the game without the lobby, using the data
        // from the login.
        World.Reset();
        World.LoadFirstScene("Roullate_Mini");
        Assert.True(h.WaitUntil(() => Count(h, "JOIN_OLD_GAME <==") > 0, 30));
        return h;
    }

    // Take a pending win, wait for a betting time with more than 30 s left, click the boxes; the balance before them.
    static float Bet(Harness h, params string[] boxes)
    {
        // Waits for whichever comes first: a pending win, or betting open with more than 30 s
        // left.
        Assert.True(h.WaitUntil(() => Game.Take || Game.CLICK_ACTION && Roullate_Mini_TimerHendler.Inst.TimerCountEndAmount > 30, 100));
        // A pending win is taken first, and then the wait for betting time runs again.
        if (Game.Take) h.Run("click Buttons/Take");
        Assert.True(h.WaitUntil(() => Game.CLICK_ACTION && Roullate_Mini_TimerHendler.Inst.TimerCountEndAmount > 30, 100));
        float before = Balance(h);
        foreach (var b in boxes) h.Run("click Board/" + b);
        return before;
    }

    static void Send(Harness h)
    {
        // The reply count is taken before the click, so the wait sees a new PLACE_BET reply.
        int n = Count(h, "PLACE_BET <==");
        h.Run("click Buttons/Bet");
        Assert.True(h.WaitUntil(() => Count(h, "PLACE_BET <==") > n, 30));
    }

    static void TakeWin(Harness h)
    {
        Assert.True(h.WaitUntil(() => Game.Take, 100));
        h.Run("click Buttons/Take");
    }

    [Fact]
    public void Chips_ByClickHoldAndRightClick_FollowBalance_WithinLimits()
    {
        using var h = Start("player1");
        h.Run("click Chips/10");
        // Two clicks with the 10 chip put 20 on box 17.
        float start = Bet(h, "17", "17");
        // Holding Red down for one second keeps adding chips. The stake is read back afterwards
        // rather than predicted.
        h.Run("down Board/Colours/Red");
        h.Wait(1);
        h.Run("up Board/Colours/Red");
        int red = int.Parse(T(h, "Board/Colours/Red/Bet/Text"));
        Assert.Equal("20", T(h, "Board/17/Bet/Text"));
        Assert.True(red > 100);
        // Top/Play shows the total staked, here 20 plus the red stake.
        Assert.Equal((20 + red).ToString(), T(h, "Top/Play"));
        Assert.Equal(start - 20 - red, Balance(h));
        // A right-click on 17 clears its chip and refunds its 20.
        h.Run("enter Board/17");
        h.Run("mouse 1");
        Assert.Equal("", T(h, "Board/17/Bet/Text"));
        Assert.Equal(start - red, Balance(h));

        h.Run("click Chips/1000");
        // After six 1000 clicks each, Dozen1 holds 5000 and Dozen2 4000, and 9000 is charged in
        // all.
        for (int i = 0; i < 6; i++) h.Run("click Board/Dozens/Dozen1");
        Assert.Equal("5000", T(h, "Board/Dozens/Dozen1/Bet/Text"));
        for (int i = 0; i < 6; i++) h.Run("click Board/Dozens/Dozen2");
        Assert.Equal("4000", T(h, "Board/Dozens/Dozen2/Bet/Text"));
        Assert.Equal(start - red - 9000, Balance(h));
    }

    [Fact]
    public void Hover_LightsTheNumbersOfTheBet()
    {
        // This harness opens the scene directly, with no login.
        using var h = new Harness(server, "Roullate_Mini");
        h.Wait(0.1);
        bool Lit(int n) => h.Find("Hi/" + n).GetComponent<Image>().enabled;
        h.Run("enter Board/Dozens/Dozen2");
        // Dozen2 lights only numbers 13 to 24 (Range(13, 12)) and the Dozens frame.
        Assert.True(Enumerable.Range(13, 12).All(Lit) && !Lit(12) && !Lit(25));
        Assert.True(h.Find("Board/Dozens").GetComponent<Image>().enabled);
        h.Run("enter Board/Colours/Red");
        // Red lights 1 and 36 but not 2 or 13.
        Assert.True(Lit(1) && Lit(36) && !Lit(2) && !Lit(13));
        h.Run("exit Board/Colours/Red");
        // Leaving the box turns off every highlight.
        Assert.False(Enumerable.Range(1, 36).Any(Lit));
    }

    [Fact]
    public void Double_Clear_RepeatLastBet()
    {
        using var h = Start("player2");
        h.Run("click Chips/10");
        float start = Bet(h, "5");
        h.Run("click Buttons/Double");
        Assert.Equal("20", T(h, "Board/5/Bet/Text"));
        Assert.Equal(start - 20, Balance(h));
        h.Run("click Buttons/Clear");
        Assert.Equal("", T(h, "Board/5/Bet/Text"));
        Assert.Equal(start, Balance(h));
        // After Clear, 10 on boxes 5 and 9 is sent, so Repeat has a last bet to restore.
        h.Run("click Board/5");
        h.Run("click Board/9");
        Send(h);
        // Bet with no boxes just waits for the next betting time and returns the balance.
        float before = Bet(h);
        h.Run("click Buttons/Repeat");
        Assert.Equal(new[] { "10", "10", "20" }, new[] { T(h, "Board/5/Bet/Text"), T(h, "Board/9/Bet/Text"), T(h, "Top/Play") });
        Assert.Equal(before - 20, Balance(h));
    }

    [Fact]
    public void Bet_SentByButtonOrAtTenSecondsLeft_ThenLocked()
    {
        using var h = Start("player2");
        h.Run("click Chips/10");
        float start = Bet(h, "7");
        Send(h);
        Assert.Equal(start - 10, Balance(h));
        // Once sent, the Bet and Double buttons are disabled and clicks on the board are ignored.
        Assert.False(Game.BTN_BET.interactable || Game.BTN_DOUBLE.interactable || Game.CLICK_ACTION);
        h.Run("click Board/8");
        Assert.Equal("", T(h, "Board/8/Bet/Text"));

        start = Bet(h, "8");
        // In the second round nothing is clicked. A second PLACE_BET reply must arrive with 10 s
        // or less left.
        Assert.True(h.WaitUntil(() => Count(h, "PLACE_BET <==") > 1, 60));
        Assert.True(Roullate_Mini_TimerHendler.Inst.TimerCountEndAmount <= 10);
        Assert.Equal(start - 10, Balance(h));
        Assert.False(Game.BTN_BET.interactable || Game.CLICK_ACTION);
    }

    [Fact]
    public void Round_BallRestsOnTheServersNumber_ResultWinTakeAndHistory()
    {
        using var h = Start("player2");
        Bet(h, "0", "Colours/Red", "Colours/Black");
        Send(h);
        // The timer is above 25 just after sending.
        Assert.True(int.Parse(T(h, "Timer/Text")) > 25);
        Assert.True(h.WaitUntil(() => Count(h, "START_SPIN <==") > 0, 100));
        // The winning number and X_Value are read once START_SPIN has arrived.
        string n = Game.Win_wheel_Number;
        int x = int.Parse(Game.X_Value);

        // the wheel stops turned by some pockets (after the result shows); the ball rests in the ring node over pocket n
        var ball = Roullate_Mini_Ball.Inst;
        // Ring indices are taken modulo 37, one per pocket.
        var ring = ball.Ball_Path_List.Skip(113).ToList();
        var spin = h.Find("Wheel/Spin").transform;
        Assert.True(h.WaitUntil(() => !Roullate_Mini_ResultSpinner.Inst.WinSpinAnimator.enabled && Count(h, "WINNING_SCREEN <==") > 0, 30));
        h.Wait(1);
        // Each pocket spans 360/37 degrees, so an angle of 29.2 rounds to 3 pockets turned. If n
        // sits at ring index 1, the node is (1 - 3 + 37) % 37 = 35; adding 37 keeps the index from
        // going negative.
        int turned = (int)Math.Round(spin.eulerAngles.z / (360f / 37)) % 37;
        var node = ring[(ring.FindIndex(g => g.name == n) - turned + 37) % 37].transform;
        // Only x and y are compared (Vector2 casts), with up to 10 units allowed.
        Assert.True(Vector3.Distance((Vector2)ball.transform.localPosition, (Vector2)node.localPosition) < 10);

        Assert.Equal(n, T(h, "Result/Text"));
        // The number call plays a clip named "No" plus the number.
        Assert.Equal("No" + n, h.Find("Sound/No").GetComponent<AudioSource>().clip.name);
        Assert.Equal(n, T(h, "Hist/H9"));
        // 2 on 0, red and black: a number pays 36x, a colour 2x, times the reward x
        string win = ((n == "0" ? 72 : 4) * Math.Max(x, 1)).ToString();
        // A Congrats scale of 1 means the panel is showing.
        Assert.True(h.WaitUntil(() => T(h, "Congrats/Amount") == win && h.Find("Congrats").transform.localScale.x == 1, 30));
        Assert.Equal(win, T(h, "Top/Win"));
        Assert.True(Game.BTN_TAKE.interactable && Game.Take);
        h.Run("click Buttons/Take");
        // Take clears the pending flag and the stake on the board.
        Assert.False(Game.Take);
        Assert.Equal("", T(h, "Board/0/Bet/Text"));
    }

    // Started again until the join lands in the spin's last seconds: the round's number, not the history's last, gets the win
    // marker, the call and the result.
    [Fact]
    public void Rejoin_DuringTheSpin_KeepsTheRoundsNumber()
    {
        using var h = Start("player1");
        int shown = 0;
        // A one-minute cap covers several rounds.
        var until = DateTime.Now.AddMinutes(1); // several rounds: a fast machine rejoins many times a round
        // Stops once the last join reply holds start_spin followed later by "timer" with one digit
        // from 1 to 4 and then a comma.
        while (DateTime.Now < until && !Regex.IsMatch(h.Log.Last(l => l.Contains("JOIN_OLD_GAME <==")), "start_spin.*\"timer\":[1-4],"))
        {
            int joins = Count(h, "JOIN_OLD_GAME <==");
            // shown is recorded before each restart, so after the loop it is the count before the
            // last join.
            shown = Count(h, "WINNING_SCREEN <==");
            World.Reset();
            World.LoadFirstScene("Roullate_Mini");
            Assert.True(h.WaitUntil(() => Count(h, "JOIN_OLD_GAME <==") > joins, 30));
        }
        Assert.True(h.WaitUntil(() => Count(h, "WINNING_SCREEN <==") > shown, 30));
        string n = T(h, "Hist/H9");
        Assert.Equal("No" + n, h.Find("Sound/No").GetComponent<AudioSource>().clip.name);
        // The win marker sits at the board box of the round's number.
        Assert.Equal(h.Find("Board/" + n).transform.position, Game.WinHendle.transform.position);
        Assert.Equal(n, T(h, "Result/Text"));
    }

    // A reply without data before any other reads none (no crash there); the join then goes on.
    [Fact]
    public void Reply_WithoutData_ReadsNone()
    {
        using var h = new Harness(server);
        h.LogIn("player3", "pass3");
        World.Reset();
        World.LoadFirstScene("Roullate_Mini");
        // The event carries an en but no data field. It goes straight to the response component
        // before any other reply.
        var bare = new SocketIO.SocketIOEvent("res", new JSONObject("{\"en\":\"ROULETTE_ZERO_3D_PLACE_BET\"}"));
        h.Find("TestSocketIO").GetComponent<Roullate_Mini_SocketResponse>().ResponseData(bare);
        Assert.True(h.WaitUntil(() => Count(h, "JOIN_OLD_GAME <==") > 0, 30));
    }

    [Fact]
    public void InfoScreen_HistoryReportDetails_ClaimAllClaimCancelReprint_Dates()
    {
        using var h = Start("player3");
        // With 2 each on 0, red and black, every ticket stakes 6.
        Bet(h, "0", "Colours/Red", "Colours/Black");   // ticket A, a sure win
        Send(h);
        TakeWin(h);
        Bet(h, "0", "Colours/Red", "Colours/Black");   // ticket B, cancelled before its draw
        Send(h);
        float before = Balance(h);
        h.Run("click Buttons/Info");
        var rows = h.Find("Info/Scroll/Game_InfoContent").transform;
        string Row(int i, string f) => rows.GetChild(i).Find(f).GetComponent<Text>().text;
        // Row 0 is the newest: ticket B has an empty status and ticket A "Not claim".
        Assert.True(h.WaitUntil(() => Count(h, "GAME_HISTORY <==") > 0 && Row(0, "Status") == "" && Row(1, "Status") == "Not claim", 30));
        h.Run("click Info/Cancel");
        Assert.True(h.WaitUntil(() => Count(h, "GAME_HISTORY <==") > 1 && Row(0, "Status") == "Canceled", 30));
        // Cancelling B refunds its 6.
        Assert.Equal(before + 6, Balance(h));
        h.Run("click Info/Close");
        h.Wait(0.5);
        // A scale x of 0 means the Info panel is closed.
        Assert.Equal(0, h.Find("Info").transform.localScale.x);

        Bet(h, "0", "Colours/Red", "Colours/Black");   // ticket C, a sure win
        Send(h);
        TakeWin(h);
        h.Run("click Buttons/Info");
        Assert.True(h.WaitUntil(() => Count(h, "GAME_HISTORY <==") > 2 && h.Texts("Info/Scroll/Game_InfoContent").Length == 27, 30));
        Assert.Equal(new[] { "Not claim", "Canceled", "Not claim" }, new[] { Row(0, "Status"), Row(1, "Status"), Row(2, "Status") });
        h.Run("click Info/View");
        Assert.Equal(1, h.Find("Info/FullDetailsBox").transform.localScale.x);
        Assert.Equal(Row(0, "Ticket"), T(h, "Info/FullDetailsBox/Ticket"));
        h.Run("click Info/FullDetailsBox/Close");
        before = Balance(h);
        // Row 0 is ticket C and row 2 is ticket A.
        int winC = int.Parse(Row(0, "Won")), winA = int.Parse(Row(2, "Won"));
        // Claim acts on the first row only, so A stays unclaimed until AllClaim.
        h.Run("click Info/Claim");
        Assert.True(h.WaitUntil(() => Row(0, "Status") == "Claim" && Row(2, "Status") == "Not claim", 30));
        Assert.Equal(before + winC, Balance(h));
        h.Run("click Info/AllClaim");
        Assert.True(h.WaitUntil(() => Row(2, "Status") == "Claim", 30));
        Assert.Equal(before + winC + winA, Balance(h));
        h.Run("click Info/Reprint");
        // Reprint writes a ticket_id line for row 0's ticket to the log.
        Assert.Contains("ticket_id: " + Row(0, "Ticket"), h.Log);

        h.Run("click Info/Report");
        Assert.True(h.WaitUntil(() => Count(h, "GAME_REPORT <==") == 1 && h.Texts("Info/Scroll/Game_InfoContent").Length == 8, 30));
        // Play is 12, from the 6 on A and the 6 on C; B was cancelled. Win and Claim both equal
        // the two wins, and nothing is left unclaimed.
        Assert.Equal(new[] { "player3", "12", (winA + winC).ToString(), (winA + winC).ToString(), "0" },
            new[] { Row(0, "Name"), Row(0, "Play"), Row(0, "Win"), Row(0, "Claim"), Row(0, "UnClaim") });
        // Dates are day/month/year with no zero padding.
        string Day(int d) => DateTime.Now.AddDays(d).ToString("d/M/yyyy");
        h.Run("click Info/FromDate");
        h.Run("type Info/CalendarController " + Day(-1));
        h.Run("click Info/Refresh");
        // A From date of yesterday still includes today's 12.
        Assert.True(h.WaitUntil(() => Count(h, "GAME_REPORT <==") == 2, 30));
        Assert.Equal("12", Row(0, "Play"));
        h.Run("click Info/ToDate");
        h.Run("type Info/CalendarController " + Day(-1));
        h.Run("click Info/Refresh");
        // A To date of yesterday as well leaves no play in range.
        Assert.True(h.WaitUntil(() => Count(h, "GAME_REPORT <==") == 3 && Row(0, "Play") == "0", 30));
        Assert.Equal(new[] { Day(-1), Day(-1) }, new[] { T(h, "Info/From"), T(h, "Info/To") });
        h.Run("click Info/Close");
        h.Wait(0.5);
        Assert.Equal(0, h.Find("Info").transform.localScale.x);
    }

    [Fact]
    public void Panels_AndRulesTooltip()
    {
        using var h = new Harness(server, "Roullate_Mini");
        h.Wait(0.1);
        h.Run("click Demo/Tab1");
        // Tab1 shows Panel1 and hides Panel0 and Panel2.
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => h.Find("Demo/Panel" + i).activeInHierarchy));
        h.Run("enter Rules");
        // The rules tooltip text shows while the pointer is over Rules and is gone after exit.
        Assert.Contains(h.Texts("Rules"), t => t.StartsWith("Single zero roulette"));
        h.Run("exit Rules");
        Assert.Empty(h.Texts("Rules"));
    }
}
