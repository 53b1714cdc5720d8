// Andar Bahar (issue 9): each job from the lobby, as the player runs it.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// All tests share one ServerFixture through IClassFixture, and each test builds and disposes its
/// own Harness, so the state that carries between tests is what the server keeps per user.
/// </summary>
public class AndarBaharTests : IClassFixture<ServerFixture>
{
    readonly ServerFixture server;
    public AndarBaharTests(ServerFixture server) { this.server = server; }

    // player1's bets are never sent (its balance stays 10000); player2 and player3 play rounds
    static Harness Enter(ServerFixture server, string user, bool toBet = true)
    {
        var h = new Harness(server);
        // The password is "pass" followed by the user name's last character, e.g. "player2" logs
        // in with "pass2".
        h.LogIn(user, "pass" + user[^1]);
        h.Run("click Lobby/AndarBahar");
        // Data returns null until a "join" line is logged, so this waits up to 30 for the room to
        // be joined.
        Assert.True(h.WaitUntil(() => Data(h, "join") != null, 30));
        // An interactable Andar button marks betting as open; tests that only look at the screen
        // pass toBet false and skip this wait of up to 120.
        if (toBet) Assert.True(h.WaitUntil(() => Button(h, "Andar").interactable, 120));
        return h;
    }

    /// <summary>
    /// Takes the latest log line that starts with the event name and " &lt;== ", parses the JSON
    /// after its "==&gt; " marker (the +4 skips the marker) and returns its "data" object, or null
    /// when no such line exists.
    /// </summary>
    static JObject Data(Harness h, string en) => h.Log.Where(l => l.StartsWith(en + " <== "))
        .Select(l => (JObject)JObject.Parse(l.Substring(l.IndexOf("==> ") + 4))["data"]).LastOrDefault();
    static Button Button(Harness h, string path) => h.Find(path).GetComponent<Button>();
    static string Text(Harness h, string path) => h.Texts(path).FirstOrDefault();
    /// <summary>
    /// Returns null when the Image has no sprite, so a hidden or empty card compares as null
    /// instead of throwing.
    /// </summary>
    static string Sprite(Harness h, string path) => h.Find(path).GetComponent<Image>().sprite?.name;
    // the suit sprite and the number sprite the scene gives a card
    static (string, string) Card(JToken c)
    {
        string suit = (string)c["suit"], v = (string)c["value"];
        // A, J, Q and K map to 1, 11, 12 and 13, and any other value goes through int.Parse.
        int n = v == "A" ? 1 : v == "J" ? 11 : v == "Q" ? 12 : v == "K" ? 13 : int.Parse(v);
        // Capitalises the suit and colours the number by suit, e.g. {suit "hearts", value "Q"}
        // gives ("Hearts", "Red12") and {"spades", "10"} gives ("Spades", "Black10").
        return (char.ToUpper(suit[0]) + suit.Substring(1), (suit == "clubs" || suit == "spades" ? "Black" : "Red") + n);
    }
    /// <summary>
    /// Joins the Andar stake, the Bahar stake, the balance and the total play in that order, e.g.
    /// "5000 5000 0 10000".
    /// </summary>
    static string Bets(Harness h) => string.Join(" ", new[] { "Andar/Amount", "Bahar/Amount", "Info/Balance", "Info/Play" }.Select(p => Text(h, p)));
    /// <summary>
    /// Pairs a card's image sprite with the sprite of its "Number" sibling, the same shape Card
    /// returns.
    /// </summary>
    static (string, string) Shown(Harness h, string path) => (Sprite(h, path), Sprite(h, path + "Number"));

    [Theory]
    [InlineData("")]
    [InlineData("de-DE")] // a decimal-comma locale reads the join's time the same
    public void EnterShowsNameBalanceTimerAndLastFourResults(string locale)
    {
        using var device = new Locale(locale);
        using var h = Enter(server, "player1", false);
        var join = Data(h, "join");
        Assert.Equal("AndarBahar", h.Scene);
        Assert.Equal("Welcome,player1", Text(h, "Info/UserName"));
        Assert.Equal((string)join["creditPoint"], Text(h, "Info/Balance"));
        h.Wait(1);
        // When the join came more than 2 below the total, the timer must still show two digits
        // after the 1 s wait; otherwise it may already have gone blank.
        Assert.Matches((float)join["time"] < (float)join["total"] - 2 ? @"^\d\d$" : @"^\d\d$|^$", Text(h, "Info/Timer")); // counts while betting is open
        for (int i = 0; i < 4; i++)
        {
            // Each entry splits into value, suit and side; entry 3 goes to R0 and entry 0 to R3,
            // the slot that receives the round just played.
            var r = ((string)join["gamelastdata"][3 - i]).Split('-', '|');
            Assert.Equal(Card(new JObject { ["suit"] = r[1], ["value"] = r[0] }), (Sprite(h, $"Last/R{i}/Card"), Sprite(h, $"Last/R{i}/Number")));
            Assert.Equal(r[2] == "andar" ? "AndarMark" : "BaharMark", Sprite(h, $"Last/R{i}/Side"));
        }
    }

    [Fact]
    public void ChipsBetsLimitsClearAndDouble()
    {
        using var h = Enter(server, "player1");
        h.Run("click Chips/1000");
        Assert.True(h.Find("Chips/1000/On").activeInHierarchy);
        Assert.False(h.Find("Chips/10/On").activeInHierarchy);
        // player1 starts at 10000, so five 1000 chips reach the 5000 side limit and the sixth
        // click is refused.
        for (int i = 0; i < 6; i++) h.Run("click Andar");
        Assert.Equal("Max Bet Limit 5000", Text(h, "Msg2"));
        for (int i = 0; i < 5; i++) h.Run("click Bahar");
        // Five 1000 chips on Bahar use the rest of the balance, leaving it at 0.
        Assert.Equal("5000 5000 0 10000", Bets(h));
        h.Run("click Chips/10");
        h.Run("click Bahar");
        // With a balance of 0, even a 10 chip is refused.
        Assert.Equal("Not Enough Credit Points !!", Text(h, "Msg2"));
        h.Run("click Clear");
        // Clear returns both stakes to the balance.
        Assert.Equal("0 0 10000 0", Bets(h));
        h.Run("click Chips/500");
        h.Run("click Andar");
        h.Run("click Bahar");
        h.Run("click Double");
        // With 500 on each side, Double doubles both stakes to 1000 and takes another 1000 from
        // the balance: 10000 − 2000 = 8000.
        Assert.Equal("1000 1000 8000 2000", Bets(h));
        // Clears the stakes so nothing is sent when betting closes, keeping player1's balance at
        // 10000 for the other tests.
        h.Run("click Clear");
    }

    [Fact]
    public void LastChanceThenNoMoreBetsSendsTheBetsAndClosesBetting()
    {
        using var h = Enter(server, "player3");
        h.Run("click Andar");
        Assert.True(h.WaitUntil(() => Text(h, "Msg1") == "Last Chance", 30));
        // Bets are still accepted during Last Chance.
        Assert.True(Button(h, "Andar").interactable);
        Assert.True(h.WaitUntil(() => Text(h, "Msg1") == "No More Bets", 10));
        Assert.False(Button(h, "Andar").interactable || Button(h, "Bahar").interactable || Button(h, "Clear").interactable || Button(h, "Double").interactable);
        // No confirm click is made, so the placeBet response can only come from the bets being
        // sent when betting closes.
        Assert.True(h.WaitUntil(() => Data(h, "placeBet") != null, 30));
    }

    [Fact]
    public void ARoundDealsFromTheNamedSideAndPaysTheWinningBet()
    {
        using var h = Enter(server, "player2");
        float balance = float.Parse(Text(h, "Info/Balance"));
        h.Run("click Chips/100");
        h.Run("click Andar");
        h.Run("click Chips/50");
        h.Run("click Bahar");
        // The house card is read before the log is cleared, so that after the clear, result and
        // placeBet can only come from this round.
        var house = Data(h, "houseCard");
        h.Log.Clear();
        Assert.True(h.WaitUntil(() => Data(h, "result") != null, 60));
        var result = Data(h, "result");
        Assert.Equal(Card(house), Shown(h, "Cards/House"));
        bool black = (string)house["suit"] is "clubs" or "spades";
        string side = (string)result["winningSide"] == "andar" ? "Andar" : "Bahar", first = black ? "Andar" : "Bahar";
        var dealt = new[] { "Andar", "Bahar" }.ToDictionary(s => s, s => (JArray)result[s.ToLower() + "Cards"]);
        int n = dealt.Values.Sum(a => a.Count);
        // The first card goes to Andar on a black house card and to Bahar on a red one, and the
        // sides then alternate, so the first side holds the same count or one more, e.g. 5 against
        // 4.
        Assert.InRange(dealt[first].Count - dealt[black ? "Bahar" : "Andar"].Count, 0, 1);
        // The deal stops on the winning side with a card of the house card's value.
        Assert.Equal((string)house["value"], (string)dealt[side].Last()["value"]);
        double start = StandIn.World.Time;
        Assert.True(h.WaitUntil(() => h.Find("Cards/" + first).activeInHierarchy, 2));
        Assert.Equal(Card(dealt[first][0]), Shown(h, "Cards/" + first));
        Assert.True(h.WaitUntil(() => h.Find("Andar/Win").activeInHierarchy || h.Find("Bahar/Win").activeInHierarchy, n + 2));
        // Cards are revealed about one a second, so the win mark appears between n − 0.5 and n + 1
        // seconds after the first card, e.g. 8.5 to 10 s for 9 cards.
        Assert.InRange(StandIn.World.Time - start, n - 0.5, n + 1);
        Assert.True(h.Find(side + "/Win").activeInHierarchy);
        // The stakes are 100 on Andar and 50 on Bahar, so the win is 2 × 100 = 200 or 2 × 50 =
        // 100, against a play of 150.
        string win = side == "Andar" ? "200" : "100";
        Assert.Equal(win, Text(h, "Popup/Text"));
        foreach (var s in dealt.Keys.Where(s => dealt[s].Count > 0)) Assert.Equal(Card(dealt[s].Last()), Shown(h, "Cards/" + s));
        Assert.Equal(new[] { Data(h, "placeBet")["handId"].ToString(), "150", win },
            new[] { Text(h, "History/Row(Clone)/Hand"), Text(h, "History/Row(Clone)/Play"), Text(h, "History/Row(Clone)/Win") });
        // E.g. a balance of 10000 with Andar winning becomes 10000 − 150 + 200 = 10050.
        Assert.Equal((balance - 150 + float.Parse(win)).ToString(), Text(h, "Info/Balance"));
        // After the popup closes, the round's house card and winning side move into R3 within 4 s.
        Assert.True(h.WaitUntil(() => Sprite(h, "Last/R3/Side") == side + "Mark" && !h.Find("Popup").activeInHierarchy, 4));
        Assert.Equal(Card(house), (Sprite(h, "Last/R3/Card"), Sprite(h, "Last/R3/Number")));
        Assert.Equal(win, Text(h, "Info/Win"));
    }

    [Theory]
    [InlineData("Quit")]
    [InlineData("Lobby")]
    public void QuitLeavesTheRoomAndReturnsToTheLobby(string button)
    {
        using var h = Enter(server, "player1", false);
        h.Run("click " + button);
        Assert.True(h.WaitUntil(() => h.Scene == "Main" && h.Find("Lobby").activeInHierarchy, 5));
        int events = h.Log.Count(l => l.Contains(" <== RESPONSE"));
        // WaitUntil returning false over 40 s shows that no further RESPONSE line arrived after
        // leaving the room.
        Assert.False(h.WaitUntil(() => h.Log.Count(l => l.Contains(" <== RESPONSE")) > events, 40));
    }
}
