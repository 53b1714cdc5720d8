// Roulette Mini from the lobby (issue 4): the 60 s and 40 s tables (RouletteMini_Green, _Blue) and the spin table (_Spin).
// Confirmed bets come back to the same user at the same table in that round, so player1 confirms only in tests that then
// wait for the next round, player2 confirms (once on Green, once on Blue), player3 (100 credits) never confirms.
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// xUnit gives every fact in this class the same ServerFixture, so server credits and round state
/// carry from one fact to the next. That is why each player has a fixed role in confirming bets.
/// </summary>
public class RouletteMiniTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public RouletteMiniTests(ServerFixture server) { this.server = server; }

    /// <summary>
    /// GA and Credit read singletons, so they show whatever table the current harness has loaded.
    /// GA stays null until the scene is up, and Enter waits for it.
    /// </summary>
    static RouletteMiniGA GA => RouletteMiniGA.Instance;
    static float Credit => DataManager.Instance.creditPoint;
    /// <summary>
    /// FirstOrDefault gives null when nothing is under the path. Chip therefore returns null for a
    /// spot with no chip placed.
    /// </summary>
    static string Text(Harness h, string path) => h.Texts(path).FirstOrDefault();
    static string Chip(Harness h, string spot) => Text(h, "Board/" + spot + "/Text/Chip(Clone)/Top");
    /// <summary>
    /// Commands run one after another in the order given.
    /// </summary>
    static void Run(Harness h, params string[] commands) { foreach (var c in commands) h.Run(c); }

    // The data of every reply `en` received, oldest first.
    static JObject[] Replies(Harness h, string en)
    {
        // A reply line reads "en <== … ==> json". The text after "==> " is parsed and its data
        // field kept. The whole query runs under the log's lock, so the snapshot is taken in one
        // pass.
        lock (h.Log) return h.Log.Where(l => l.StartsWith(en + " <== ")).Select(l => (JObject)JObject.Parse(l.Substring(l.IndexOf("==> ") + 4))["data"]).ToArray();
    }

    // At the table from the lobby; at a timed table, betting open with more than 20 s left.
    Harness Enter(string table, string user = "player1")
    {
        var h = new Harness(server);
        // The password comes from the user name, so "player2" logs in with "pass2".
        h.LogIn(user, user.Replace("player", "pass"));
        h.Run("click Lobby/" + table);
        // Waits up to 60 s for the table scene, the game singleton and at least one join reply.
        Assert.True(h.WaitUntil(() => h.Scene == table && GA != null && Replies(h, "join").Length > 0, 60));
        // The spin table has no round timer, so it skips the wait for open betting.
        if (table != "RouletteMini_Spin") Open(h);
        return h;
    }

    // Betting open with more than 20 s left, the round's join handled (one join per ball stop).
    static void Open(Harness h) =>
        Assert.True(h.WaitUntil(() => Replies(h, "join").Length > Replies(h, "result").Length && !GA.StopBetting && GA.time - GA.timer > 20, 200));

    [Fact]
    public void ChooseChip_OnlyItIsSelectedAndScaled()
    {
        using var h = Enter("RouletteMini_Green");
        h.Run("click Chips/500");
        Assert.Equal(500, Betsystem.Instance.CurrentBetAmount);
        // Only the chosen chip button is at scale 1.2; every other button stays at 1.
        Assert.All(Betsystem.Instance.selectButtons, c => Assert.Equal(c.name == "500" ? 1.2f : 1f, c.transform.localScale.x));
    }

    [Fact]
    public void PlaceChips_OnEveryKindOfSpot_UpToTheSpotLimitAndTheBalance()
    {
        using var h = Enter("RouletteMini_Green", "player3"); // 100 credits
        // With 10-credit chips, N17 takes two clicks and seven other spots one each. That stakes
        // 90 of the 100 credits and leaves 10.
        Run(h, "click Chips/10", "click Board/N17", "click Board/N17", "click Board/S1", "click Board/D4", "click Board/C5",
            "click Board/R7", "click Board/L10", "click Board/Z3", "click Board/Tiers");
        Assert.Equal(new[] { "20", "10", "10", "10", "10", "10", "10", "10" },
            new[] { "N17", "S1", "D4", "C5", "R7", "L10", "Z3", "Tiers" }.Select(s => Chip(h, s)));
        Assert.Equal("10.00", Text(h, "Balance"));
        Assert.Equal("90.0", Text(h, "Total"));
        // A 5000 chip goes over the spot limit, so an alert shows and no chip is placed.
        Run(h, "click Chips/5000", "click Board/N17");
        Assert.Equal("Minimum Limit 5000.", Text(h, "NoInternet/Alert"));
        h.Run("click NoInternet/Alert/Close");
        Assert.Empty(h.Texts("NoInternet"));
        // A 50 chip with 10 left fails on credit. The balance stays the same and O11 gets no chip.
        Run(h, "click Chips/50", "click Board/O11");
        Assert.Equal("Not Enough Credit Points !!", Text(h, "Error"));
        Assert.Equal("10.00", Text(h, "Balance"));
        Assert.Null(h.Find("Board/O11/Text/Chip(Clone)"));
    }

    [Fact]
    public void RemoveChip_CancelModeThenTheChipOrARightClickOnIt_Refunds()
    {
        using var h = Enter("RouletteMini_Green");
        float c0 = Credit;
        // Three 100 chips stake 300. In Cancel mode, clicking N5's chip removes only that chip and
        // refunds 100, so 200 stays staked.
        Run(h, "click Chips/100", "click Board/N0", "click Board/N5", "click Board/R4", "click Cancel", "click Board/N5/Text/Chip(Clone)");
        Assert.Null(h.Find("Board/N5/Text/Chip(Clone)"));
        Assert.Equal("100", Chip(h, "R4"));
        Assert.Equal(c0 - 200, Credit);
        Assert.Equal("200.0", Text(h, "Total"));
        // Right button (mouse 1) with the pointer over R4 removes R4's chip and leaves N0's.
        Run(h, "enter Board/R4", "mouse 1"); // the pointed spot's chip alone
        Assert.Null(h.Find("Board/R4/Text/Chip(Clone)"));
        Assert.Equal("100", Chip(h, "N0"));
        Assert.Equal("100.0", Text(h, "Total"));
    }

    [Fact]
    public void ClearAll_Refunds()
    {
        using var h = Enter("RouletteMini_Green");
        float c0 = Credit;
        // Clear refunds all three 10-credit chips, so credit is back to c0 and the board shows no
        // text.
        Run(h, "click Chips/10", "click Board/N5", "click Board/O1", "click Board/Voisins", "click Clear");
        Assert.Empty(h.Texts("Board"));
        Assert.Equal(c0, Credit);
        Assert.Equal("0.0", Text(h, "Total"));
    }

    [Fact]
    public void Double_DoublesEveryChipAndCharges()
    {
        using var h = Enter("RouletteMini_Spin"); // at a timed table Double hides after a round without bets (SetDoubleCoin)
        float c0 = Credit;
        // 50 on N5 plus 10 on O9 makes 60. Double turns them into 100 and 20 and charges another
        // 60, so credit falls 120 in all.
        Run(h, "click Chips/50", "click Board/N5", "click Chips/10", "click Board/O9", "click Double");
        Assert.Equal(new[] { "100", "20" }, new[] { Chip(h, "N5"), Chip(h, "O9") });
        Assert.Equal(c0 - 120, Credit);
        Assert.Equal("120.0", Text(h, "Total"));
    }

    [Fact]
    public void Confirm_SendsTheBets_ShowsTheHandId()
    {
        using var h = Enter("RouletteMini_Green", "player2");
        // server.Credit is read on the server, so this checks the deduction really sent with the
        // bets, not just the client's display.
        float s0 = server.Credit("player2");
        Run(h, "click Chips/100", "click Board/N5", "click Board/C1", "click Confirm");
        Assert.True(h.WaitUntil(() => Text(h, "HandId") != "", 30));
        // The HandId shown must be the handId from the first placeBet reply.
        Assert.Equal((string)Replies(h, "placeBet")[0]["handId"], Text(h, "HandId"));
        Assert.Equal(s0 - 200, server.Credit("player2"));
    }

    // Bets left unconfirmed go at "no more bets"; the ball rests on the server's number; the next round is joined.
    [Fact]
    public void Round_BallRestsOnTheResult_WinHistoryLastNumbers()
    {
        using var h = Enter("RouletteMini_Blue");
        // These counts are taken before betting so the waits below can spot the new result and the
        // next join.
        int results = Replies(h, "result").Length, joins = Replies(h, "join").Length;
        Run(h, "click Chips/50", "click Board/O11"); // red
        // Up to 60 s is allowed because the bet goes out only when betting closes.
        Assert.True(h.WaitUntil(() => Text(h, "HandId") != "", 60));
        Assert.True(h.WaitUntil(() => Replies(h, "result").Length > results && h.Find("WinPanel").activeInHierarchy, 30));
        int n = (int)Replies(h, "result").Last()["data"];
        // The result reply's data is the number. 50 on red pays 100 when the number is red; zero
        // is not in RedText, so it pays 0.
        string win = GA.RedText.Contains(n) ? "100" : "0";
        Assert.Equal(win, (string)Replies(h, "winner").Last()["data"]["winAmount"]);
        Assert.Same(GA.NumberColliders[n].transform, GA.Ball.transform.parent);
        Assert.Equal(n.ToString(), Text(h, "WinScreen/Number"));
        // The colour index is 2 for zero, 0 for red and 1 for any other number.
        Assert.Equal(GA.NumbersColors[n == 0 ? 2 : GA.RedText.Contains(n) ? 0 : 1], GA.WinNumber.color);
        Assert.Equal(win, Text(h, "WinPanel/Win"));
        // The first five history texts are the row index, hand id, number, stake and win.
        Assert.Equal(new[] { "1", Text(h, "HandId"), n.ToString(), "50", win }, h.Texts("History").Take(5));
        Assert.True(h.WaitUntil(() => Replies(h, "join").Length > joins, 30));
        // A short pause after the join reply, before the panels it fills are read.
        h.Wait(0.5);
        var join = Replies(h, "join").Last();
        // The newest number goes under L14, in the G, R or W child depending on its colour.
        Assert.Equal(n.ToString(), Text(h, n == 0 ? "Last/L14/G" : GA.RedText.Contains(n) ? "Last/L14/R" : "Last/L14/W"));
        Assert.Equal(join["hot"].Select(x => (string)x), h.Texts("Hot"));
        Assert.Equal(join["cold"].Select(x => (string)x), h.Texts("Cold"));
        // The client balance must match the server credit written with two decimals.
        Assert.Equal(server.Credit("player1").ToString("F2"), Text(h, "Balance"));
        Assert.True(h.Find("Timer").activeInHierarchy);
    }

    [Fact]
    public void Repeat_PlacesLastRoundsBetsAgain()
    {
        using var h = Enter("RouletteMini_Blue");
        Run(h, "click Chips/10", "click Board/N5", "click Board/O7", "click Confirm");
        // Repeat shows only after the confirmed round ends. Open then waits for the next betting
        // time before the credit is read.
        Assert.True(h.WaitUntil(() => h.Find("Repeat").activeInHierarchy, 120));
        Open(h);
        float c = Credit;
        h.Run("click Repeat");
        Assert.Equal("10", Chip(h, "N5"));
        Assert.Equal("10", Chip(h, "O7"));
        // Repeating the two 10 chips charges 20.
        Assert.Equal(c - 20, Credit);
    }

    [Fact]
    public void Rejoin_ConfirmedChipsComeBack()
    {
        using var h = Enter("RouletteMini_Blue", "player2");
        Run(h, "click Chips/10", "click Board/N17", "click Board/Z1", "click Board/S1", "click Chips/50", "click Board/O2", "click Confirm");
        Assert.True(h.WaitUntil(() => Text(h, "HandId") != "", 30));
        h.Run("click Home");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 30));
        h.Run("click Lobby/RouletteMini_Blue");
        // BetSet turns true once the rejoined table has taken back the confirmed bets.
        Assert.True(h.WaitUntil(() => h.Scene == "RouletteMini_Blue" && GA != null && GA.BetSet, 30));
        // Chips restored on rejoin are CloneChip(Clone), not Chip(Clone). They total 10+10+10+50 =
        // 80.
        Assert.Equal(new[] { "10", "10", "10", "50" }, new[] { "N17", "Z1", "S1", "O2" }.Select(s => Text(h, "Board/" + s + "/Text/CloneChip(Clone)/Top")));
        Assert.Equal("80.0", Text(h, "Total"));
        Assert.False(h.Find("Clear").activeInHierarchy); // already sent: not to be cleared
        int joins = Replies(h, "join").Length;
        Assert.True(h.WaitUntil(() => Replies(h, "join").Length > joins, 120)); // the round's end, the next round joined
        // Once the next round is joined, the restored chips are gone from the board.
        Assert.Empty(h.Texts("Board"));
    }

    // The join reply is read once the table has loaded: its own data, though another reply came in between, and its
    // decimals on a device whose decimal separator is a comma.
    [Fact]
    public void Join_AnotherReplyBeforeTheTableLoads_CommaDecimalDevice_TheTableTakesTheJoin()
    {
        using var device = new Locale("de-DE");
        using var h = new Harness(server);
        h.LogIn("player3", "pass3");
        // Replies go straight into the client's socket response handler, before the table scene
        // exists. A winner reply comes in after the join.
        var r = TestSocketIO.Instance.socketResponse;
        r.ResponseData(Res("join", """{"gameName":"rouletteTimer60","time":30.5,"numbers":[1,2,3,4,5,6,7,8,9,10,11,12,13,14,15],"hot":[1,2,3,4,5],"cold":[6,7,8,9,10],"creditPoint":1234.5,"gameData":[]}"""));
        r.ResponseData(Res("winner", """{"gameName":"rouletteTimer60","data":{"winAmount":0}}"""));
        // The scene is loaded by name, not from the lobby.
        UnityEngine.SceneManagement.SceneManager.LoadScene("RouletteMini_Green");
        // Under de-DE the join's creditPoint 1234.5 must show as "1234,50".
        Assert.True(h.WaitUntil(() => h.Scene == "RouletteMini_Green" && Text(h, "Balance") == "1234,50", 10));
        Assert.InRange(GA.timer, 17.5f, 19f);
        // Hot numbers must come from the join, even though the winner reply came later.
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, h.Texts("Hot"));
    }
    /// <summary>
    /// The $$ raw string marks interpolation with doubled braces, so the single braces stay literal
    /// JSON.
    /// </summary>
    static SocketIO.SocketIOEvent Res(string en, string data) => new SocketIO.SocketIOEvent("res", new JSONObject($$"""{"en":"{{en}}","data":{{data}}}"""));

    [Fact]
    public void Home_LeavesRefundsUnconfirmedStakes_BackInTheLobby()
    {
        using var h = Enter("RouletteMini_Green");
        // c0 is the client credit and s0 the server credit, both taken before any stake.
        float c0 = Credit, s0 = server.Credit("player1");
        int results = Replies(h, "result").Length;
        Run(h, "click Chips/100", "click Board/N3", "click Board/O8", "click Home");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 30));
        // The lobby shows c0 again, so both unconfirmed 100 chips were refunded.
        Assert.Equal(c0.ToString(), Text(h, "Lobby/Balance"));
        Assert.Equal(s0, server.Credit("player1"));
        // WaitUntil must time out after 75 s, longer than the 60 s round, with no new result
        // reply.
        Assert.False(h.WaitUntil(() => Replies(h, "result").Length > results, 75)); // out of the room: no result in a whole round
    }

    [Fact]
    public void SpinTable_SpinAndAutoSpins_BallRestsOnEachResult()
    {
        using var h = Enter("RouletteMini_Spin");
        float s0 = server.Credit("player1");
        // Three Plus clicks and one Minus leave 2 auto spins.
        Run(h, "click Chips/10", "click Board/O1", "click Board/N0", "click Auto/Plus", "click Auto/Plus", "click Auto/Plus", "click Auto/Minus");
        Assert.Equal("2", Text(h, "Auto/Count"));
        h.Run("click SpinButton");
        // The first spin plus the autos give two result replies. The SpinButton shows again once
        // the spins are done.
        Assert.True(h.WaitUntil(() => Replies(h, "result").Length == 2 && h.Find("SpinButton").activeInHierarchy, 100));
        var r = Replies(h, "result");
        int n = (int)r[1]["data"];
        Assert.Same(GA.NumberColliders[n].transform, GA.Ball.transform.parent);
        Assert.Equal((string)r[1]["winAmount"], Text(h, "WinPanel/Win"));
        Assert.Equal("0", Text(h, "Auto/Count"));
        // In history, every seventh text starting at index 1 is a hand id, newest first.
        Assert.Equal(new[] { (string)r[1]["handId"], (string)r[0]["handId"] }, h.Texts("History").Where((_, i) => i % 7 == 1));
        // Two spins at 20 staked each cost 40, and the win of each result is added back.
        Assert.Equal(s0 - 40 + r.Sum(x => (float)x["winAmount"]), server.Credit("player1"));
    }

    [Fact]
    public void SpinTable_AutoSpinsStopForWantOfCredit_SpinButtonComesBack()
    {
        using var h = Enter("RouletteMini_Spin");
        h.Run("click Chips/1000");
        while (Credit >= GA.totalAmountInTable) h.Run("click Board/O1"); // more on the board than is left to repeat it
        Run(h, "click Auto/Plus", "click Auto/Plus", "click SpinButton");
        Assert.True(h.WaitUntil(() => Text(h, "Error") == "Not Enough Credit Points !!", 100));
        Assert.Equal("0", Text(h, "Auto/Count"));
        Assert.True(h.Find("SpinButton").activeInHierarchy);
    }
}
