/*
 * Handles roulette server responses by event name. On join, an open roulette scene gets the time,
 * past numbers and payload. With no open scene, the credit, payload and time are stored on
 * DataManager and TestSocketIO, and then the Fun_Roulette scene is loaded. placeBet, result and
 * winner pass the hand id, the winning number and the win amount on to RouletteGM.Instance.
 */
using System.Globalization;
using SocketIO;
using UnityEngine;
using UnityEngine.SceneManagement;
using RoulletGreen;

public class FRSocketResponse : MonoBehaviour
{
    private JSONObject data = null;

    public void ResponseData(SocketIOEvent e)
    {
        string functionName = e.data.GetField("en").ToString().Trim('"');
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());

        // A message without data keeps the previous payload in the field.
        if (e.data.HasField("data"))
        {
            data = new JSONObject(e.data.GetField("data").ToString().Trim('"'));
        }

        switch (functionName)
        {
            case "join":
                JoinFunction();
                break;
            case "placeBet":
                PlaceBetFunction();
                break;
            case "result":
                ResultFunction();
                break;
            case "winner":
                WinnerFunction();
                break;
        }
    }

    void JoinFunction()
    {
        float time = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
        string numbers = data.GetField("numbers").ToString();
        if (RouletteGM.Instance != null)
        {
            RouletteGM.Instance.SetCurrentTime(time, numbers, false);
            RouletteGM.Instance.GameJoinData(data);
        }
        else
        {
            // Invariant culture parses "250.5" the same under every device locale.
            DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
            TestSocketIO.Instance.JSonGamedata = data;
            TestSocketIO.Instance.SetCurrentTime(time, numbers, 0);
            if (JSSceneLoader.Instance != null)
                JSSceneLoader.Instance.LoadScene("games", "Fun_Roulette");
            else
                SceneManager.LoadScene("Fun_Roulette");
        }
    }

    void PlaceBetFunction()
    {
        string Id = data.GetField("handId").ToString().Replace("\"", "");
        RouletteGM.Instance.BetPlaceSuccessfully(Id);
    }

    void ResultFunction()
    {
        // TryParse leaves 0 when the text is not an integer, so "\"17\"" gives 17, but bad text
        // spins to 0.
        int.TryParse(data.GetField("data").ToString().Replace("\"", ""), out int ResultGet);
        RouletteGM.Instance.SetNextNumber(ResultGet);
    }

    void WinnerFunction()
    {
        // The amount sits one level deeper, at data.data.winAmount, and text such as 12.5 does not
        // parse as an int, which gives 0.
        int.TryParse(data.GetField("data").GetField("winAmount").ToString(), out int Amount);
        RouletteGM.Instance.WinAmount = Amount;
        RouletteGM.Instance.TotalWinAmount = Amount;
    }
}
