/*
 * Fills the on-screen win history from a server JSON object. SET_HISTO caches the raw data in
 * PlayerPrefs, then walks last_win_cards from the end back to the start. Each entry goes into the
 * history slot with the same index: its number text, an optional multiplier image and a colour
 * taken from the red and black lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_10CardHiistory : MonoBehaviour
{
    public static Roullate_Mini_10CardHiistory Inst;
    /// <summary>
    /// One slot per history entry, each carrying a Roullate_Mini_HistList; it must be at least as
    /// long as last_win_cards.
    /// </summary>
    public List<GameObject> CardWIn_History_List;
    public List<string> RedNumberList, BlackNumberList;
    string DataCard;
    void Start()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
        // Stores the whole payload under LastHistMini_Data before parsing, so it is saved even if
        // a later entry fails.
        PlayerPrefs.SetString("LastHistMini_Data", data.ToString());

        //  Last_Win_cards
        for (int j = data.GetField("last_win_cards").Count; j > 0; j--)
        {
            // Each entry is a quoted string of the form number|multiplier; ToString keeps the JSON
            // quotes, which the trim set removes. Example: "17|0" gives number 17 and multiplier
            // 0.
            DataCard = data.GetField("last_win_cards")[j - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry);

            string[] cardParts = DataCard.Split('|');

            string myNumber = cardParts[0];
            string x_Value = cardParts[1];

            CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().TxtMyNumber.text = myNumber;

            // A non-zero multiplier loads the sprite at Resources/XValues/<multiplier>, and zero
            // hides the image; a non-numeric multiplier makes int.Parse throw.
            if (int.Parse(x_Value) != 0)
            {
                CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().OPEN_X_IMAGE(Resources.Load<Sprite>("XValues/" + x_Value));
            }
            else
            {
                CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().HIDE_X_IMAGE();
            }

            // Both 0 and 00 are shown in green.
            if (myNumber == "0" || myNumber == "00")
            {
                CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().TxtMyNumber.color = Color.green;
            }
            else
            {
                // A number in neither list keeps whatever colour the slot already had; a number in
                // both ends up white because the black loop runs second.
                for (int i = 0; i < RedNumberList.Count; i++)
                {
                    if (myNumber.Equals(RedNumberList[i]))
                    {
                        CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().TxtMyNumber.color = Color.red;
                    }
                }

                for (int i = 0; i < BlackNumberList.Count; i++)
                {
                    if (myNumber.Equals(BlackNumberList[i]))
                    {
                        CardWIn_History_List[j - 1].GetComponent<Roullate_Mini_HistList>().TxtMyNumber.color = Color.white;
                    }
                }
            }
        }
    }
}
