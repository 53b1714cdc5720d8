/*
 * Joins the 3D zero roulette game each time the socket opens. Its responses go to
 * Roullate_Mini_Manager and Roullate_Mini_GameInfo_Manager by the event name in "en". Each payload
 * is parsed again from its text into a new JSONObject. Any balance it carries updates the balance
 * text before the event's handler runs.
 */
using SocketIO;
using UnityEngine;

public class Roullate_Mini_SocketResponse : MonoBehaviour
{
    /// <summary>
    /// TestSocketIO routes responses here when this is the name of the last game joined.
    /// </summary>
    public const string GameName = "rouletteZero3D";
    private JSONObject data = null;

    void Start()
    {
        // The join is sent on every open event of this component's socket, not just the first.
        GetComponent<SocketIOComponent>().On("open", JoinFunction);
    }

    void JoinFunction(SocketIOEvent e)
    {
        JSONObject send = new JSONObject();
        send.AddField("token", "Bearer " + DataManager.Instance.token);
        send.AddField("gameName", GameName);
        TestSocketIO.Instance.SendData("join", send);
    }

    public void ResponseData(SocketIOEvent e)
    {
        string functionName = e.data.GetField("en").ToString().Trim('"');
        print(functionName + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());
        if (e.data.HasField("data"))
        {
            // The payload's text, with outer quotes trimmed, is parsed into a new object for each
            // event.
            data = new JSONObject(e.data.GetField("data").ToString().Trim('"'));
        }
        else
        {
            // An empty object stands in when there is no payload, so the balance check and the
            // handlers never get null.
            data = new JSONObject();
        }
        // Checked before the switch, so the balance text changes for every event that carries it.
        if (data.HasField("balance"))
        {
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = data.GetField("balance").ToString();
        }

        switch (functionName)
        {
            case "JOIN_OLD_GAME":
                Roullate_Mini_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "START_NEW_ROUND":
                Roullate_Mini_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "START_MAIN_TIMER":
                Roullate_Mini_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "START_SPIN":
                Roullate_Mini_Manager.Inst.START_SPIN(data);
                break;
            case "CONGO_WINNING":
                Roullate_Mini_Manager.Inst.CONGO_WINNING(data);
                break;
            case "WINNING_SCREEN":
                Roullate_Mini_Manager.Inst.WINNING_SCREEN(data);
                break;
            case "GAME_HISTORY":
                Roullate_Mini_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                break;
            case "GAME_REPORT":
                Roullate_Mini_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                break;
        }
    }
}
