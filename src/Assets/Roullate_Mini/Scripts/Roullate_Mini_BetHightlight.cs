/*
 * Runs one bet cell on the mini roulette table. The cell keeps its own stake as integer text in a
 * child label and moves chips between the manager's float balance text and its integer play-chips
 * text as the player adds, removes, doubles, clears or repeats a bet. Amounts are parsed back from
 * these labels on each call. The bet box's scale is part of the state: scale one shows it, scale
 * zero hides it, and an x-scale of zero marks an empty cell for left clicks. Pointer enter and
 * exit highlight the cell and forward its name to the manager.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class Roullate_Mini_BetHightlight : MonoBehaviour , IPointerEnterHandler,IPointerExitHandler
{

    /// <summary>
    /// Each cell assigns itself in Awake, so this points to whichever cell woke last, not to a
    /// particular cell.
    /// </summary>
    public static Roullate_Mini_BetHightlight Inst;
    /// <summary>
    /// While true, OnPointerExit returns at once and the highlight stays on.
    /// </summary>
    public bool Selected;
    /// <summary>
    /// Chooses the highlight style. "small" uses HighLight_My_SmallList, the twelve outside-bet
    /// names light the parent, and any other name tints this Image. It is also the key passed to
    /// the manager's highlight calls.
    /// </summary>
    [SerializeField] string myButtonName;
    /// <summary>
    /// Images enabled and disabled together only when myButtonName is "small".
    /// </summary>
    [SerializeField] List<GameObject> HighLight_My_SmallList;

    public GameObject BetBox;
    public Text Txt_MyBet;

    public string BoxType;

    /// <summary>
    /// An empty string means there is nothing to repeat. Otherwise both REPET methods parse it as
    /// an int stake.
    /// </summary>
    public string My_Last_BetValue;

    private void Awake()
    {
        Inst = this;

        Selected = false;

        My_Last_BetValue = "";

        // This assumes child 0 of the cell is the bet box and that child 0 of the box holds the
        // stake Text.
        BetBox = this.transform.GetChild(0).gameObject;
        Txt_MyBet = BetBox.transform.GetChild(0).GetComponent<Text>();
        // An empty stake text means no bet. The right-click and double paths test for "" before
        // they parse it.
        Txt_MyBet.text = "";
        BetBox.GetComponent<Image>().sprite = Resources.Load<Sprite>("Home/coinBG");
    }

    /// <summary>
    /// The first branch places a new stake of one chip on a hidden box, provided the balance is
    /// positive and covers the chip. Because both branches share the balance checks, the second
    /// branch is reached only when the box is already showing. It then raises the stake by one
    /// chip, capped at 5000. Example: balance "100", chip 10, stake "40" gives stake 50, play chips
    /// +10 and balance "90".
    /// </summary>
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {

        if (BetBox.transform.localScale.x == 0f && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)>= Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
        {
            Debug.Log("BAL :" + float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text).ToString());

            BetBox.transform.localScale = Vector3.one;
            SET_BET_BG();
            Txt_MyBet.text = Roullate_Mini_Manager.Inst.Selected_Bet_Amount.ToString();

            // A false Play_Plus resets the play-chip counter to "0" before this bet is added.
            // Setting the flag true lets later bets accumulate instead.
            if(!Roullate_Mini_Manager.Inst.Play_Plus)
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0"; ;
                Roullate_Mini_Manager.Inst.Play_Plus = true;
            }

            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount && int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount <= 5000)
        {
            // The 5000 cap is checked on the sum, so with a stake of 4990 and a 20 chip the click
            // does nothing.
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            
            if (!Roullate_Mini_Manager.Inst.Play_Plus)
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0"; ;
                Roullate_Mini_Manager.Inst.Play_Plus = true;
            }

            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
        }
    }
    /// <summary>
    /// Removes the whole stake: it is refunded to the balance, taken off play chips, and the box is
    /// hidden. With an empty stake it only hides and clears. Both paths set Play_Plus so the next
    /// bet adds to the current counter.
    /// </summary>
    public void On_Click_Right_Mouse()
    {
        if (Txt_MyBet.text != "")
        {
            BetBox.transform.localScale = Vector3.zero;
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + int.Parse(Txt_MyBet.text)).ToString();
            Txt_MyBet.text = "";
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            Txt_MyBet.text = "";
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
    }
    /// <summary>
    /// Lowers the stake by one chip only while the stake is larger than the chip. Otherwise it
    /// removes the whole stake, as On_Click_Right_Mouse does. Example with a 10 chip: stake 30
    /// becomes 20, balance +10 and play chips -10. Stake 10 is refunded in full and the box hides.
    /// </summary>
    public void ON_CLICK_RIGHT_MOUSE_BUTTON() {

        if (Txt_MyBet.text != "" && int.Parse(Txt_MyBet.text) > Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
        {
            Debug.Log("BAL :" + float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text).ToString());

            SET_BET_BG();
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            
            if (!Roullate_Mini_Manager.Inst.Play_Plus)
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0"; ;
                Roullate_Mini_Manager.Inst.Play_Plus = true;
            }

            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            // The fallback also runs for an empty stake, in which case only the box and text are
            // reset.
            BetBox.transform.localScale = Vector3.zero;
            if(Txt_MyBet.text !="")
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + int.Parse(Txt_MyBet.text)).ToString();
            }
            Txt_MyBet.text = "";
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
    }

    /// <summary>
    /// Doubles by adding the current stake once more. It requires a non-empty stake, a balance
    /// covering both the chip and the stake, and a doubled total of at most 5000. Example: stake
    /// 300, balance 1000 gives stake 600, balance 700 and play chips +300. A stake of 3000 would
    /// reach 6000, so nothing changes.
    /// </summary>
    public void  IM_DOUBLE()
    {
        // Stays 0 for an empty stake, but the condition below already rejects that case.
        int added = 0;
        if(Txt_MyBet.text != "")
        {
            added = int.Parse(Txt_MyBet.text);
        }
        if (Txt_MyBet.text != "" && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= added && int.Parse(Txt_MyBet.text) + int.Parse(Txt_MyBet.text) <= 5000)
        {
            int bet = int.Parse(Txt_MyBet.text);

            Debug.Log("C1 :"+ bet.ToString());
            Debug.Log("C2 :" + added.ToString());

            int doubled = bet + added;
            Debug.Log("SUM :" + doubled.ToString());

            Txt_MyBet.text = doubled.ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - added).ToString();
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + added).ToString();
        }
    }

    /// <summary>
    /// Resets only this cell's display and Play_Plus. It changes neither the balance nor the
    /// play-chip labels.
    /// </summary>
    public void IM_CLEAR()
    {
        BetBox.transform.localScale = Vector3.zero;
        Txt_MyBet.text = "";
        Roullate_Mini_Manager.Inst.Play_Plus = true;
    }

    /// <summary>
    /// Restores the last stake and adds it to play chips but leaves the balance label unchanged.
    /// REPET_LAST_BET does the same and also deducts the stake from the balance. Both require the
    /// balance to cover the stake.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != string.Empty && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = Vector3.one;
            Txt_MyBet.text = "";
            Txt_MyBet.text = My_Last_BetValue;
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
        }

    }
    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != string.Empty && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = Vector3.one;
            Txt_MyBet.text = "";
            Txt_MyBet.text = My_Last_BetValue;
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - int.Parse(My_Last_BetValue)).ToString();
        }
    }

    private void SET_BET_BG()
    {

    }
    /// <summary>
    /// The twelve named outside bets light their parent's Image. Every other name except "small"
    /// tints its own Image white at alpha 150/255, and any name except "small" then notifies the
    /// manager. "small" enables each Image in HighLight_My_SmallList and does not notify the
    /// manager.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("<Color=red>COllide >>>>>>>></Color>");

        if(myButtonName!=("small"))
        {
            if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12")||myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3") || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c")) 
            {
                this.transform.parent.GetComponent<Image>().enabled =true;
            }
            else
            {
                this.GetComponent<Image>().color = new Color(1f, 1f, 1f, 150f / 255f);
            }
           

            Roullate_Mini_Manager.Inst.POINTER_ENTER_HIGHTLIGHT(myButtonName);
        }
        else
        {
            for (int i = 0; i < HighLight_My_SmallList.Count; i++)
            {
                HighLight_My_SmallList[i].GetComponent<Image>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Mirrors OnPointerEnter and turns the highlight off. The whole method is skipped while
    /// Selected is true.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("<Color=red>Exit COllide >>>>>>>></Color>");

        if (Selected)
            return;

        if (myButtonName != ("small"))
        {

            if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") ||myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3") || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c")) {
                this.transform.parent.GetComponent<Image>().enabled = false;
            }
            else
            {
                // An alpha of 0 hides the cell's own image while leaving the Image component
                // enabled.
                this.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            }

            Roullate_Mini_Manager.Inst.POINTER_EXIT_HIGHTLIGHT(myButtonName);
        }
        else
        {
            for (int i = 0; i < HighLight_My_SmallList.Count; i++)
            {
                HighLight_My_SmallList[i].GetComponent<Image>().enabled = false;
            }
        }

    }
}
