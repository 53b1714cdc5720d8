/*
 * Drives the history and report info screen. Opening it selects the history tab, and each tab
 * change or refresh sends a socket request carrying the from and to calendar texts.
 * GAME_HISTORY_DATA_SET and GAME_REPORT_DATA_SET take a JSON object with a game_lists array and
 * rebuild one prefab row per entry. Spawned rows are tracked in JunkList so they can be destroyed,
 * and their event subscribers cleared, before each rebuild and on close. OpenedHistory decides
 * which request refresh sends and which data reprint uses.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_GameInfo_Manager : MonoBehaviour
{
    public static Roullate_Mini_GameInfo_Manager Inst;
    [SerializeField] Text TxtFrom_CAL;
    [SerializeField] Text Txt_To_CAL;
    [SerializeField] Image BG_GAMEHISTORY;
    [SerializeField] Image BG_GAMEREPORT;
    [SerializeField] Sprite Select_HISTORY_REPORT_IMG;
    [SerializeField] Sprite UN_Select_HISTORY_REPORT_IMG;
    [SerializeField] GameObject PFB_GAME_HIST;
    [SerializeField] GameObject PFB_GAME_REPORT;

    public string SelectedRow_DATA_ID;

    /// <summary>
    /// True on the history tab and false on the report tab.
    /// </summary>
    bool OpenedHistory;

    [SerializeField] Text Txt_TicketID_Details;
    [SerializeField] Text Txt_GameID_Details;
    [SerializeField] Text Txt_PlaayedAmount_Details;
    [SerializeField] Text Txt_Won_Details;
    [SerializeField] Text Txt_Results_Details;
    [SerializeField] GameObject BTN_ALLCLAIM;
    [SerializeField] GameObject BTN_DETAILS;
    [SerializeField] GameObject BTN_CLAIM;
    [SerializeField] GameObject BTN_CENCEL;
    /// <summary>
    /// Set by SET_DetailsPAGE and cleared at the start of each history rebuild, before the first
    /// row is clicked.
    /// </summary>
    JSONObject RePrintData;
    /// <summary>
    /// Holds the first report entry after a report rebuild, or null if the list is empty.
    /// </summary>
    JSONObject RePrint_ReportData;


    [SerializeField] ScrollRect Scroll_HistAndReport;
    [SerializeField] RectTransform Scroll_Content;
    void Start()
    {
        Inst = this;
        System.DateTime dateTime = System.DateTime.Now;
        // Both dates default to today in day/month/year form without leading zeros. These strings
        // are sent unchanged as "from" and "to".
        TxtFrom_CAL.text = Txt_To_CAL.text = dateTime.ToString("d/M/yyyy");
    }

    /// <summary>
    /// true hides the details and cancel buttons (report tab), and false shows them (history tab).
    /// </summary>
    void BUTON_HIDE(bool action)
    {
        if (!action)
        {
            BTN_DETAILS.transform.localScale = Vector3.one;
            BTN_CENCEL.transform.localScale = Vector3.one;
        }
        else
        {
            BTN_DETAILS.transform.localScale = Vector3.zero;
            BTN_CENCEL.transform.localScale = Vector3.zero;
        }
    }

    public void GAME_HISTORY_DATA_SET(JSONObject data)
    {
        // Scrolling stays off during the rebuild. Scroll_START moves the content back to the top
        // and turns it on again.
        Scroll_HistAndReport.enabled = false;
        Destroyee_junk();
        RePrintData = null;
        for (int i = 0; i < data.GetField("game_lists").Count; i++)
        {
            // GameObject.Find needs an active object named Game_InfoContent to exist when this
            // runs.
            GameObject row = Instantiate(PFB_GAME_HIST, GameObject.Find("Game_InfoContent").transform);
            JunkList.Add(row);
            row.GetComponent<Roullate_Mini_PFB_History>().SET_DATA(data.GetField("game_lists")[i]);

            // The first row is clicked automatically so the details page and reprint data start on
            // it.
            if (i.Equals(0))
            {
                row.GetComponent<Roullate_Mini_PFB_History>().ON_ROW_Click();
            }
        }
        Scroll_START();
    }

    public void GAME_REPORT_DATA_SET(JSONObject data)
    {
        Scroll_HistAndReport.enabled = false;
        Destroyee_junk();
        RePrint_ReportData = null;
        for (int i = 0; i < data.GetField("game_lists").Count; i++)
        {
            GameObject row = Instantiate(PFB_GAME_REPORT, GameObject.Find("Game_InfoContent").transform);
            JunkList.Add(row);

            row.GetComponent<Roullate_Mini_PFB_Report>().SET_DATA(data.GetField("game_lists")[i]);

            if (i.Equals(0))
            {
                // Report rows set no details page, so the first entry is stored directly as the
                // reprint data.
                RePrint_ReportData = data.GetField("game_lists")[i];
            }
        }
        Scroll_START();
    }
    void Destroyee_junk()
    {
        Roullate_Mini_EventSystem.Inst.EVENT_SYSTEM_CLEAR();
        for (int i = 0; i < JunkList.Count; i++)
        {
            Destroy(JunkList[i]);
        }
        JunkList.Clear();
    }

    void Scroll_START()
    {
        Scroll_Content.anchoredPosition3D = new Vector3(0, 0, 0);
        Scroll_HistAndReport.enabled = true;
    }

    public void CLOSE_INFO_SCREEN()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

        Destroyee_junk();
        GS.Inst.iTwin_Close(this.gameObject, 0.3f);

    }

    public void OPEN_INFO_SCREEN()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        OpenedHistory = true;

        GS.Inst.iTwin_Open(this.gameObject);

        SEE_GAME_HISTORY();
    }

    void SEE_GAME_HISTORY()
    {
        OpenedHistory = true;
        BG_GAMEHISTORY.sprite = Select_HISTORY_REPORT_IMG;
        BG_GAMEREPORT.sprite = UN_Select_HISTORY_REPORT_IMG;
        GameObject.Find("DetailsHeader_History").transform.localScale = Vector3.one;
        GameObject.Find("DetailsHeader_Report").transform.localScale = Vector3.zero;
        BUTON_HIDE(false);
        SEND_INFO("ROULETTE_ZERO_3D_HISTORY", "");
    }
    void SEE_GAME_REPORT()
    {
        OpenedHistory = false;
        BG_GAMEREPORT.sprite = Select_HISTORY_REPORT_IMG;
        BG_GAMEHISTORY.sprite = UN_Select_HISTORY_REPORT_IMG;
        GameObject.Find("DetailsHeader_Report").transform.localScale = Vector3.one;
        GameObject.Find("DetailsHeader_History").transform.localScale = Vector3.zero;
        BUTON_HIDE(true);
        SEND_INFO("ROULETTE_ZERO_3D_REPORT", "");
    }

    /// <summary>
    /// Builds the payload {_id, from, to} and sends it under the given event name. Tab requests
    /// pass an empty id, while claim and cancel pass SelectedRow_DATA_ID.
    /// </summary>
    void SEND_INFO(string en, string id)
    {
        JSONObject data = new JSONObject();
        data.AddField("_id", id);
        data.AddField("from", TxtFrom_CAL.text);
        data.AddField("to", Txt_To_CAL.text);
        TestSocketIO.Instance.SendData(en, data);
    }

    public void CLICK_GAME_HISTORY()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEE_GAME_HISTORY();
    }

    public void CLICK_GAME_REPORT()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEE_GAME_REPORT();
    }

    public void CLICK_FROM_CALANDR()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        GameObject.Find("CalendarController").transform.localPosition = new Vector3(-150, GameObject.Find("CalendarController").transform.localPosition.y, 0);
    }
    public void CLICK_TO_CALANDER()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        GameObject.Find("CalendarController").transform.localPosition = new Vector3(116, GameObject.Find("CalendarController").transform.localPosition.y, 0);

    }

    public void CLICL_VIEW()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        OPEN_FULL_DETAILS();
    }

    public void CLICL_SINGLE_CLAIM()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEND_INFO("ROULETTE_ZERO_3D_CLAIM", SelectedRow_DATA_ID);
    }

    public void CLICL_REPRINT()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        // Reprint uses the history or report data according to the open tab and does nothing if
        // that data is null.
        if ((OpenedHistory ? RePrintData : RePrint_ReportData) == null) return;
        TicketPrinter.Print(OpenedHistory ? RePrintData : RePrint_ReportData);
    }
    public void CLICK_ALL_CLAIM()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEND_INFO("ROULETTE_ZERO_3D_ALL_CLAIM", "");
    }

    public void CLICK_REFRESH()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEND_INFO(OpenedHistory ? "ROULETTE_ZERO_3D_HISTORY" : "ROULETTE_ZERO_3D_REPORT", "");
    }

    public void CLICK_CENCEL_BET()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        SEND_INFO("ROULETTE_ZERO_3D_CANCEL_BET", SelectedRow_DATA_ID);
    }

    public void OPEN_FULL_DETAILS()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        GS.Inst.iTwin_Open(GameObject.Find("FullDetailsBox"));
    }

    public void SET_DetailsPAGE(string ticketid, string gameid, string totplayed, string mainWon, string result, JSONObject Data)
    {
        Txt_TicketID_Details.text = ticketid;
        Txt_GameID_Details.text = gameid;
        // Both amounts are shown with a rupee sign in front of the raw string.
        Txt_PlaayedAmount_Details.text = "₹" + totplayed;
        Txt_Results_Details.text = result;
        Txt_Won_Details.text = "₹" + mainWon;
        RePrintData = Data;
    }

    public void CLOSE_DETAILS_POP()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        GS.Inst.iTwin_Close(GameObject.Find("FullDetailsBox"), 0.3f);
    }

    /// <summary>
    /// Initialised with the component, so Destroyee_junk can run before any rows have been built.
    /// </summary>
    List<GameObject> JunkList = new List<GameObject>();
}
