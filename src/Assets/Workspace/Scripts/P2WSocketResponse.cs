/*
 * Routes socket events, by their "en" field, to handlers that update DataManager credit and the
 * P2WGM singleton. ResponseData parses the event's "data" payload into the shared data field, and
 * each handler reads from that field. The join and result handlers branch on the active scene
 * name, "PLay2WIn" versus "PLay2WInSpin". Numbers are parsed with the invariant culture, so
 * "12.50" reads as 12.5 on any device locale.
 */
using UnityEngine;
using SocketIO;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class P2WSocketResponse : MonoBehaviour
{
    string Numbers;
    int[] pastNumbers;
    /// <summary>
    /// Payload of the latest event that carried a "data" field; when an event has none, the
    /// previous value stays.
    /// </summary>
    JSONObject data;
    float RemaningTime;
    string numbers, x, hot, cold;

    public void ResponseData(SocketIOEvent e)
    {
        string eventName = e.data.GetField("en").ToString().Trim('"');
        print(eventName + " <== RESPONSE RECIEVED DATA ==> " + System.DateTime.Now.ToString("hh:mm:ss fff") + "  " + e.data?.ToString());
        if (e.data.HasField("data"))
        {
            // The data field is reserialised, stripped of surrounding quote characters and parsed
            // again into the shared field.
            data = new(e.data.GetField("data").ToString().Trim('"'));
        }


        // Event names not listed here are logged above and otherwise ignored.
        switch (eventName)
        {
            case "join":
                {
                    JoinFunction();
                    break;
                }
            case "placeBet":
                {
                    PlaceBetFunction();
                    break;
                }
            case "winner":
                {
                    WinnerFunction();
                    break;
                }
            case "result":
                {
                    ResultFunction();
                    break;
                }

        }

    }

    private void JoinFunction()
    {
        DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
        P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString("F2");
        // The spin scene only asks P2WGM for a random result and skips the timer, number history
        // and hot/cold fields.
        if (SceneManager.GetActiveScene().name == "PLay2WInSpin")
        {
            P2WGM.Instance.GetRandom();
            return;
        }
        RemaningTime = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
        numbers = data.GetField("numbers").ToString();
        hot = data.GetField("hot").ToString();
        cold = data.GetField("cold").ToString();
        x = data.GetField("x").ToString();
        P2WGM.Instance.DataLoaderCall(RemaningTime, numbers, x, hot, cold);
        P2WGM.Instance.WinAmount = 0;

    }

    private void PlaceBetFunction()
    {
        Debug.Log("Place Bet Call");
        // JSON string values keep their quotes when converted to text, so the quotes are removed
        // before the hand id is shown and stored.
        P2WGM.Instance.HandIdText.text = data.GetField("handId").ToString().Replace("\"", "");
        P2WGM.Instance.handId = data.GetField("handId").ToString().Replace("\"", "");
    }

    private void WinnerFunction()
    {
        Debug.Log("Winner");
        // The amount sits one level deeper, under data.data. If parsing fails, amount stays 0.
        string winAmount = data.GetField("data").GetField("winAmount").ToString();
        Debug.Log("Win Amount ==== " + winAmount);
        float.TryParse(winAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount);
        P2WGM.Instance.WinAmount = amount;
    }

    private void ResultFunction()
    {
        Debug.Log("result  " + data.GetField("data")?.ToString());
        if (SceneManager.GetActiveScene().name == "PLay2WIn")
        {
            // In the PLay2WIn scene the multiplier comes from the payload. The spin scene uses 1
            // and reads the hand id and win amount from this same event.
            int result = int.Parse(data.GetField("data").ToString().Replace("\"", ""));
            int x = int.Parse(data.GetField("x").ToString().Replace("\"", ""));
            P2WGM.Instance.WinTimeCall(result, x);
        }
        else if (SceneManager.GetActiveScene().name == "PLay2WInSpin")
        {
            Debug.Log("Win Amount ==== " + data?.ToString());
            P2WGM.Instance.HandIdText.text = data.GetField("handId").ToString().Replace("\"", "");
            P2WGM.Instance.handId = data.GetField("handId").ToString().Replace("\"", "");
            string winAmount = data.GetField("winAmount").ToString();
            Debug.Log("Win Amount ==== " + winAmount);
            float.TryParse(winAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount);
            P2WGM.Instance.WinAmount = amount;
            int result = int.Parse(data.GetField("data").ToString().Replace("\"", ""));
            int x = 1;
            P2WGM.Instance.WinTimeCall(result, x);
        }
    }
}
