/*
 * Dispatches Andar Bahar server responses to SELLARIOAndarBaharManager.inst by the event name in
 * the "en" field. The "data" payload is kept in a field between calls, and every value is read
 * from it. Join and newRound restart the round clock from time and total. Join also loads past
 * results and the credit balance. placeBet stores the hand id, which a later winner message puts
 * into the history entry. Nothing is dispatched while the manager instance is null.
 */
using System.Globalization;
using SocketIO;
using UnityEngine;

public class ABSocketResponse : MonoBehaviour
{
    private JSONObject data = null;
    private string handId;

    public void ResponseData(SocketIOEvent e)
    {
        // ToString gives the JSON text with its quotes, so they are trimmed before the name is
        // compared.
        string functionName = e.data.GetField("en").ToString().Trim('"');
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());
        if (SELLARIOAndarBaharManager.inst == null)
        {
            return;
        }
        // A message without a data field leaves the previous message's payload in data.
        if (e.data.HasField("data"))
        {
            data = e.data.GetField("data");
        }

        switch (functionName)
        {
            case "join":
                SetTimer();
                SELLARIOAndarBaharManager.inst.SetLastResults(data);
                SetBalance();
                break;
            case "newRound":
                SetTimer();
                break;
            case "houseCard":
                SELLARIOAndarBaharManager.inst.SetHouseCard(Field("suit"), Field("value"));
                break;
            case "placeBet":
                // Kept across messages so that winner can file the win under the hand it belongs
                // to.
                handId = Field("handId");
                break;
            case "result":
                SELLARIOAndarBaharManager.inst.isGameEnd = true;
                SELLARIOAndarBaharManager.inst.winningSide = Field("winningSide");
                SELLARIOAndarBaharManager.inst.ShowCardThorw(data);
                break;
            case "winner":
                // Invariant culture makes "12.5" parse the same on every device locale.
                SELLARIOAndarBaharManager.inst.winAmount = float.Parse(Field("winAmount"), CultureInfo.InvariantCulture);
                SELLARIOAndarBaharManager.inst.LoadNewHistory(Field("betPoint"), Field("winAmount"), handId);
                SetBalance();
                break;
        }
    }

    /// <summary>
    /// Returns the named value as text with every double quote removed, so both "\"40\"" and 40
    /// give 40.
    /// </summary>
    string Field(string name)
    {
        return data.GetField(name).ToString().Replace("\"", "");
    }

    void SetTimer()
    {
        SELLARIOAndarBaharManager.inst.SetRoundTimerAndStartClock(float.Parse(Field("time"), CultureInfo.InvariantCulture), float.Parse(Field("total"), CultureInfo.InvariantCulture));
    }

    void SetBalance()
    {
        DataManager.Instance.creditPoint = float.Parse(Field("creditPoint"), CultureInfo.InvariantCulture);
        SELLARIOAndarBaharManager.inst.balanceTxt.text = DataManager.Instance.creditPoint.ToString();
    }
}
