// Colors (cp1 / cp3): the jobs of issue 8, from the lobby as a user plays them.
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// All tests share one ServerFixture through IClassFixture; player1, player2 and player3 each keep
/// their own credit on the server across tests.
/// </summary>
public class ColorsTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public ColorsTests(ServerFixture server) { this.server = server; }

    static string T(Harness h, string path) => h.Find(path).GetComponent<Text>().text;
    static string Sprite(Harness h, string path) => h.Find(path).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Turns the "MM : SS" timer text into seconds, e.g. "01 : 25" gives 85.
    /// </summary>
    static int Left(Harness h) { var t = T(h, "Top/Timer").Split(" : "); return int.Parse(t[0]) * 60 + int.Parse(t[1]); }
    /// <summary>
    /// Scans the log under a lock on h.Log and returns the latest line with the prefix, or null.
    /// </summary>
    static string Line(Harness h, string start) { lock (h.Log) return h.Log.LastOrDefault(l => l.StartsWith(start)); }
    static bool Logged(Harness h, string start) => Line(h, start) != null;
    Harness Enter(string user = "player1")
    {
        var h = new Harness(server);
        // The password is "pass" followed by the name's last character, e.g. "player3" logs in
        // with "pass3".
        h.LogIn(user, "pass" + user.Last());
        h.Run("click Lobby/ColorGame");
        // A non-empty GameId shows that the join has been applied to the scene.
        Assert.True(h.WaitUntil(() => h.Scene == "ColorGame" && T(h, "Top/GameId") != "", 20));
        return h;
    }

    // the board open with 20 s or more to bet
    static void Betting(Harness h) => Assert.True(h.WaitUntil(() => h.Find("Board").activeInHierarchy && Left(h) > 20, 70));

    [Fact]
    public void EnterFromLobby()
    {
        using var h = Enter();
        Assert.Matches(@"^00 : \d\d$", T(h, "Top/Timer"));
        int id = int.Parse(T(h, "Top/GameId").Replace("Game ID : ", ""));
        // Ids of the one-minute game start with 1, which the switch test also relies on.
        Assert.InRange(id, 100001, 199999);
        // Two decimals, e.g. a credit of 9940 shows as "9940.00".
        Assert.Equal(server.Credit("player1").ToString("F2"), T(h, "Top/Balance"));
        for (int i = 0; i < 10; i++)
        {
            // The ten history rows are the previous games in descending order, e.g. for id 100050,
            // R0 is 100049 and R9 is 100040.
            Assert.Equal((id - 1 - i).ToString(), T(h, $"History/Game/R{i}/Id"));
            // Digits 0 to 4 are Small and 5 to 9 are Big.
            Assert.Equal(int.Parse(T(h, $"History/Game/R{i}/Won")) < 5 ? "Small" : "Big", T(h, $"History/Game/R{i}/Size"));
        }
    }

    // a device that writes decimals with a comma reads the server's 12.345 s as 12.345 s all the same
    [Fact]
    public void EnterUnderACommaLocale()
    {
        using var device = new Locale("de-DE");
        using var h = Enter();
        Betting(h);
    }

    [Fact]
    public void BetsOnDigitsAndColoursUpToTheBalance()
    {
        using var h = Enter();
        Betting(h);
        float credit = server.Credit("player1");
        // k is how many 1000 chips fit after the six 10 bets, e.g. a credit of 5230 leaves 5170,
        // so k = 5 and the sixth click on N8 is refused.
        int k = (int)((credit - 60) / 1000);
        // Selects chip 10, bets 10 on six spots (60 in all), then switches to chip 1000 before the
        // N8 clicks.
        foreach (var b in "Chip10 N3 Green Violet Red Big Small Chip1000".Split(' ')) h.Run("click Board/" + b);
        for (int i = 0; i <= k; i++) h.Run("click Board/N8");
        Assert.Equal("Not Enough Credit Points !!", T(h, "ErrorText"));
        Assert.Equal((1000 * k).ToString(), T(h, "Board/N8/Amount"));
        Assert.Equal("10", T(h, "Board/Violet/Amount"));
        Assert.Equal((60 + 1000 * k).ToString(), T(h, "Top/Total"));
        Assert.Equal((credit - 60 - 1000 * k).ToString(), T(h, "Top/Balance"));
    }

    [Fact]
    public void ClearRefundsAndOkPlacesTheBet()
    {
        using var h = Enter();
        Betting(h);
        float before = server.Credit("player1");
        foreach (var b in new[] { "Chip100", "N7", "Red" }) h.Run("click Board/" + b);
        // Each of the two clicks on N7 and Red with chip 100 takes 100 from the balance at once.
        Assert.Equal((before - 200).ToString(), T(h, "Top/Balance"));
        h.Run("click Board/Clear");
        Assert.Equal(before.ToString(), T(h, "Top/Balance"));
        // After Clear, the total shows an empty text, not "0".
        Assert.Equal("", T(h, "Top/Total"));
        Assert.False(h.Find("Board/N7/Amount").activeInHierarchy);
        h.Run("click Board/N7");
        h.Run("click Board/Ok");
        Assert.True(h.WaitUntil(() => Logged(h, "placeBet <=="), 30));
        Assert.Equal("BetAccepted", Sprite(h, "Error"));
        // Only the single 100 on N7 was confirmed, so the server credit drops by exactly 100.
        Assert.Equal(before - 100, server.Credit("player1"));
    }

    // every digit and every colour/size at 10, left unsent: sent at 9 s, then the result pays 9x the digit, 2x its colour
    // (1.5x on 0 and 5, which also pay violet 4.5x) and 2x its size
    [Fact]
    public void RoundPaysTheWinAndJoinsTheNext()
    {
        using var h = Enter("player2");
        Betting(h);
        h.Run("click Board/Chip10");
        foreach (var b in "N0 N1 N2 N3 N4 N5 N6 N7 N8 N9 Green Violet Red Big Small".Split(' ')) h.Run("click Board/" + b);
        var id = T(h, "Top/GameId");
        Assert.True(h.WaitUntil(() => T(h, "Top/Timer") == "00 : 09", 60));
        // At "00 : 09" the unconfirmed bets have not yet been sent; the request line starting with
        // {"playerId" must appear within the next 3 s.
        Assert.False(Logged(h, "{\"playerId\""));
        Assert.True(h.WaitUntil(() => Logged(h, "{\"playerId\""), 3)); // the placeBet request, logged as it is sent
        Assert.True(h.WaitUntil(() => Logged(h, "placeBet <=="), 30));
        Assert.True(h.Find("Spin").activeInHierarchy);
        Assert.True(h.WaitUntil(() => h.Find("WinPopup").activeInHierarchy, 30));
        // The text after the 8-character prefix "result  " is the winning digit.
        int d = int.Parse(Line(h, "result  ").Substring(8));
        // With 10 on every spot: 90 for the digit, then 20 from its colour, or 15 plus 45 from
        // violet on 0 and 5, then 20 from its size. So digit 7 pays 130 and digit 5 pays 170.
        Assert.Equal($"Congratulations !! You won {90 + (d % 5 == 0 ? 60 : 20) + 20} Points.", T(h, "WinPopup/Text"));
        // A new GameId means the next round has been joined, and the board then keeps the last win
        // mark.
        Assert.True(h.WaitUntil(() => T(h, "Top/GameId") != id, 30));
        Assert.True(h.Find($"Board/N{d}/Win").activeInHierarchy);
        Assert.Equal(d.ToString(), T(h, "History/Game/R0/Won"));
        Assert.True(h.Find("Board").activeInHierarchy);
    }

    [Fact]
    public void MyHistoryShowsTheBetsThenGameHistoryAgain()
    {
        using var h = Enter("player2");
        Betting(h);
        foreach (var b in new[] { "Chip50", "N4", "Ok" }) h.Run("click Board/" + b);
        var id = T(h, "Top/GameId").Replace("Game ID : ", "");
        Assert.True(h.WaitUntil(() => T(h, "Top/GameId") != "Game ID : " + id, 70));
        h.Run("click History/MyTab");
        Assert.True(h.WaitUntil(() => h.Find("History/My").activeInHierarchy && T(h, "History/My/R0/Id") == id, 30));
        // The newest row shows player2, the game id, the 50 stake, and 450 (9 × 50) if the digit
        // was 4, or 0 otherwise.
        Assert.Equal(new[] { "player2", id, "50", T(h, "History/Game/R0/Won") == "4" ? "450" : "0" }, h.Texts("History/My/R0"));
        // The tenth row shows dashes in place of a game id, stake and win.
        Assert.Equal(new[] { "player2", "-", "-", "-" }, h.Texts("History/My/R9"));
        Assert.False(h.Find("History/Game").activeInHierarchy);
        h.Run("click History/GameTab");
        Assert.True(h.Find("History/Game").activeInHierarchy);
        Assert.False(h.Find("History/My").activeInHierarchy);
        Assert.Equal("TabOn", Sprite(h, "History/GameTab"));
    }

    [Fact]
    public void SwitchesBetweenOneAndThreeMinuteGames()
    {
        using var h = Enter();
        h.Run("click Top/Min3");
        // Ids of the three-minute game start with 3.
        Assert.True(h.WaitUntil(() => T(h, "Top/GameId").StartsWith("Game ID : 3"), 30));
        Assert.Equal(("GameOff", "GameOn"), (Sprite(h, "Top/Min1"), Sprite(h, "Top/Min3")));
        h.Run("click Top/Min1");
        Assert.True(h.WaitUntil(() => T(h, "Top/GameId").StartsWith("Game ID : 1"), 30));
        Assert.Equal(("GameOn", "GameOff"), (Sprite(h, "Top/Min1"), Sprite(h, "Top/Min3")));
    }

    [Fact]
    public void RejoinRestoresTheBetsAndTheirTotal()
    {
        using var h = Enter("player3");
        Betting(h);
        foreach (var b in new[] { "Chip50", "N2", "Chip10", "N2", "Red", "Small", "Ok" }) h.Run("click Board/" + b);
        Assert.True(h.WaitUntil(() => Logged(h, "placeBet <=="), 30));
        h.Run("click Top/Quit");
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 10));
        h.Run("click Lobby/ColorGame");
        Assert.True(h.WaitUntil(() => h.Scene == "ColorGame" && T(h, "Top/GameId") != "", 30));
        // 50 + 10 on N2, plus 10 on Red and 10 on Small, make 80.
        Assert.Equal("80", T(h, "Top/Total"));
        Assert.Equal(new[] { "60", "10", "10" }, new[] { "N2", "Red", "Small" }.Select(b => T(h, $"Board/{b}/Amount")));
    }

    [Fact]
    public void QuitLeavesTheRoom()
    {
        using var h = Enter();
        // Waits for more than 5 s left in the round, so the round's result falls after the quit.
        Assert.True(h.WaitUntil(() => Left(h) > 5, 70));
        int left = Left(h), results;
        h.Run("click Top/Quit");
        // The count is taken after the quit click, so any result line arriving later would raise
        // it.
        lock (h.Log) results = h.Log.Count(l => l.StartsWith("result <=="));
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 10));
        // Waiting the time left plus 3 s covers the moment the round would have produced its
        // result.
        h.Wait(left + 3);
        lock (h.Log) Assert.Equal(results, h.Log.Count(l => l.StartsWith("result <==")));
    }

    [Fact]
    public void ResumeStaysInTheGameAndPauseLeavesIt()
    {
        using var h = Enter();
        // After Pause(false), the scene must still be ColorGame 2 s later; after Pause(true), it
        // must return to the lobby.
        h.Pause(false);
        h.Wait(2);
        Assert.Equal("ColorGame", h.Scene);
        h.Pause(true);
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 10));
    }
}
