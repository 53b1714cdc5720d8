/*
 * Dispatches socket events for the wheel game to P2WGM. Each event's "en" field names it, and its
 * "data" field is a JSON string that is unquoted and reparsed into the shared data field. Join
 * refreshes credit, placeBet stores the hand id, winner adds to the round's win, and result starts
 * the wheel.
 */
using SocketIO;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class P2WManualSocketResponse : MonoBehaviour
{
    JSONObject data;
    float RemaningTime;
    string numbers, x, hot, cold;
    public void ResponseData(SocketIOEvent e)
    {
        // Quotes are trimmed so the name matches the case labels.
        string eventName = e.data.GetField("en").ToString().Trim(new char[] { '\"' });
        print(eventName + " <== RESPONSE RECIEVED DATA ==> " + System.DateTime.Now.ToString("hh:mm:ss fff") + "  " + e.data);
        if (e.data.HasField("data"))
        {
            // An event without a data field leaves the previous payload in place.
            data = new JSONObject(e.data.GetField("data").ToString().Trim(new char[] { '\"' }));
        }
        switch (eventName)
        {
            case "join":
                JoinFunction();
                break;
            case "placeBet":
                PlaceBetFunction();
                break;
            case "winner":
                WinnerFunction();
                break;
            case "result":
                ResultFunction();
                break;
            default:
                break;
        }
    }
    void JoinFunction()
    {
        // Invariant culture makes a dot decimal parse the same in every locale.
        float UserCreditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
        DataManager.Instance.creditPoint = UserCreditPoint;
        P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString("F2");
        P2WGM.Instance.WinAmount = 0;
    }
    void PlaceBetFunction()
    {
        Debug.Log("Place Bet Call");
        {
            //handId
            P2WGM.Instance.HandIdText.text = data.GetField("handId").ToString().Replace("\"", "");
            P2WGM.Instance.handId = data.GetField("handId").ToString().Replace("\"", "");
        }
    }
    void WinnerFunction()
    {
        Debug.Log("Winner");
        //WinAmount
        string WinAmountText = data.GetField("data").GetField("winAmount").ToString();
        Debug.Log("Win Amount ==== " + WinAmountText);
        float WinAmount = 0;
        float.TryParse(WinAmountText, NumberStyles.Float, CultureInfo.InvariantCulture, out WinAmount);
        // Added rather than assigned, so several winner events in a round sum; JoinFunction resets
        // it.
        P2WGM.Instance.WinAmount += WinAmount;
    }
    void ResultFunction()
    {
        Debug.Log("result  " + data.GetField("data"));
        {
            // Both values may arrive quoted, so quotes are removed before parsing.
            int Number = int.Parse(data.GetField("data").ToString().Replace("\"", ""));
            int Multi = int.Parse(data.GetField("x").ToString().Replace("\"", ""));
            P2WGM.Instance.WinTimeCall(Number, Multi);
        }
    }
}
