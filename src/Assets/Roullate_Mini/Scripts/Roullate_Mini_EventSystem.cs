/*
 * Holds static string events that link bet chips and history or report rows. The raise methods
 * call an event only when it has subscribers and pass the chosen name to each handler. The clear
 * methods drop all subscribers of their events at once.
 */
using System;
using UnityEngine;

public class Roullate_Mini_EventSystem : MonoBehaviour
{
    public static Roullate_Mini_EventSystem Inst;

    public static event Action<string> BetSelect_Roullate0;

    public static event Action<string> Game_History_Row_Selected;

    public static event Action<string> Game_Report_Row_Selected;

    // Start is called before the first frame update
    void Start()
    {
        Inst = this;
    }

    public static void SELECTED_HISTORY_ROW(string nameselected)
    {
        if (Game_History_Row_Selected != null)
            Game_History_Row_Selected(nameselected);
    }

    public static void SelectedBET_Roullate0(string nameselected)
    {
        if (BetSelect_Roullate0 != null)
            BetSelect_Roullate0(nameselected);
    }

    /// <summary>
    /// Destroyee_junk calls this before destroying rows, so handlers on destroyed rows are not left
    /// on the events.
    /// </summary>
    public void EVENT_SYSTEM_CLEAR()
    {
        Game_History_Row_Selected = null;
        Game_Report_Row_Selected = null;
    }
    public void BET_SYSTEM_CLEAR()
    {
        BetSelect_Roullate0 = null;
    }
}
