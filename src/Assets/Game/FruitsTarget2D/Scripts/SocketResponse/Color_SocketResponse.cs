/*
 * Routes Socket.IO events for the colour game. It reads the event name from the "en" field,
 * re-parses the "data" payload into the shared data field, and dispatches to a handler that passes
 * that data on to Color_GameManager. The field keeps its last value, so an event without "data" is
 * handled with the previous payload.
 */
using System.Globalization;
using UnityEngine;
using SocketIO;

public class Color_SocketResponse : MonoBehaviour
{
    private JSONObject data = null;

    public void ResponseData(SocketIOEvent e)
    {
        string functionName = e.data.GetField("en").ToString().Trim('"');
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());
        if (e.data.HasField("data"))
        {
            // The payload can arrive as a quoted JSON string; trimming the quotes and re-parsing
            // yields an object.
            data = new JSONObject(e.data.GetField("data").ToString().Trim('"'));
        }

        switch (functionName)
        {
            case "join":
                JoinFunction();
                break;
            case "getMyBetData":
                MyHistoryFunction();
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

    private void MyHistoryFunction()
    {
        Color_GameManager.Instance.SetMyGameHisotyData(data);
    }

    void JoinFunction()
    {
        Color_GameManager.Instance.DataLoaderCall(data); 
    }

    void PlaceBetFunction()
    {
        Color_GameManager.Instance.SetErrorImage(0);
    }

    void WinnerFunction()
    {
        string winamount = data.GetField("data").GetField("winAmount").ToString();
        Debug.Log("Win Amount ==== "+winamount);
        // Parsed with the invariant culture so a decimal point always works; if parsing fails, the
        // amount assigned is 0.
        float.TryParse(winamount, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount);
        Color_GameManager.Instance.winAmount = amount;
    }

    void ResultFunction()
    {
        print("result  " + data.GetField("data")?.ToString());

        // The result may arrive quoted, so the quotes are removed; int.Parse throws if what
        // remains is not an integer.
        int resultIndex = int.Parse(data.GetField("data").ToString().Replace("\"", ""));
        Color_GameManager.Instance.ResultResponse(resultIndex);
    }
}
