/*
 * Routes Socket.IO events for the fun target game in the same way, keeping the last "data" payload
 * in a shared field. A join either updates the running FunTargetGM or, when none exists, stores
 * the data and time on TestSocketIO and loads the FunTarget scene. Result and winner events act
 * only when gameName matches DataManager.funTarget. Join, result and winner are all ignored while
 * both isHoldActive and TakeAniStart are set.
 */
using SocketIO;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;

public class FTSocketResponse : MonoBehaviour
{
    private JSONObject data = null;
    private string winnerNumbers;
    private int ResultNumber;
    public void ResponseData(SocketIOEvent e)
    {
        string functionName = e.data.GetField("en").ToString().Trim('"');
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());

        if (e.data.HasField("data"))
        {
            data = new JSONObject(e.data.GetField("data").ToString().Trim('"'));
        }
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + data?.ToString());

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
        
        Debug.Log("Game Name " + data.GetField("gameName").ToString());
        if (FunTargetGM.Instance != null)
        {
            // This return leaves the whole method, so credit and time are not updated during the
            // hold animation either.
            if (FunTargetGM.Instance.isHoldActive && FunTargetGM.Instance.TakeAniStart)
            {
                return;
            }
            FunTargetGM.Instance.joinGame(data);

        }
        Debug.Log("1111111111111");

        // Time and creditPoint are parsed with the invariant culture; a missing field or a
        // non-numeric value throws here.
        float time = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
        string numbers = data.GetField("numbers").ToString();
        DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
        if (FunTargetGM.Instance != null)
        {
            // The credit label is refreshed only while TotalWinAmount is 0.
            if (FunTargetGM.Instance.TotalWinAmount == 0)
            {
                FunTargetGM.Instance.PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
                
            }
            FunTargetGM.Instance.SetCurrentTime(time, numbers, 0);
        }
        else
        {
            // With no FunTargetGM present, the payload and time are stored on TestSocketIO and the
            // FunTarget scene is loaded, through JSSceneLoader when it exists.
            TestSocketIO.Instance.JSonGamedata = data;
            TestSocketIO.Instance.SetCurrentTime(time, numbers, 0);
            if (JSSceneLoader.Instance != null)
                JSSceneLoader.Instance.LoadScene("games", "FunTarget");
            else
                SceneManager.LoadScene("FunTarget");
        }
    }

    void PlaceBetFunction()
    {
        // The quotes that ToString keeps are stripped from the hand id.
        string Id = data.GetField("handId").ToString().Replace("\"", "");
        FunTargetGM.Instance.BetPlaceSuccessfully(Id);
    }
    void WinnerFunction()
    {

        if (FunTargetGM.Instance.isHoldActive && FunTargetGM.Instance.TakeAniStart)
        {
            return;
        }
        var gameName = data.GetField("gameName").ToString();
        // ToString keeps the JSON quotes, so funTarget is wrapped in quotes before comparing.
        if (gameName == ("\"" + DataManager.Instance.funTarget + "\""))
        {
            var winAmount = data.GetField("data").GetField("winAmount").ToString();
            Debug.Log("Win Amount 2==== " + winAmount);
            // Parsed as an integer, so a value such as 12.5 fails and adds 0; the amount is added
            // to both WinAmounts and TotalWinAmount.
            int.TryParse(winAmount, out int Amount);
            FunTargetGM.Instance.WinAmounts += Amount;
            FunTargetGM.Instance.TotalWinAmount += Amount;
        }
            
        
    }
    void ResultFunction()
    {
        if (FunTargetGM.Instance.isHoldActive && FunTargetGM.Instance.TakeAniStart)
        {
            return;
        }
        string resultString;
        string xString;
        var gameName = data.GetField("gameName").ToString();
        if (gameName == ("\"" + DataManager.Instance.funTarget + "\""))
        {
            resultString = data.GetField("data").ToString();
            xString = data.GetField("x").ToString();
            var Value = resultString.Replace("\"", "");
            var X = xString.Replace("\"", "");
            // A value that fails to parse becomes 0 and is still passed to SetNextNumber.
            int.TryParse(Value, out int ResultGet);
            int.TryParse(X, out int xGet);
            FunTargetGM.Instance.SetNextNumber(ResultGet, xGet);
        }
    }
}
