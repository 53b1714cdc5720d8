/*
 * Holds the table-wide bet state: the selected chip value, the spot buttons, the win result and a
 * blinking highlight. Instance is assigned in Start, so other scripts reading BetSystemFT.Instance
 * rely on this Start having run. ResultAnimationAnimation picks an index into
 * SelectObjectAnimation, and Update then blinks that spot every frame until StopAnimation restores
 * its empty sprite. WinSystemCall pays four times the stake on the spot matching the stop number.
 * BetReset clears every spot and refunds the stakes when the bet is cancelled.
 */
using System.Collections.Generic;
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BetSystemFT : MonoBehaviour
{
    public static BetSystemFT Instance;
    public Image[] SelectObject;
    public float CurrentBetAmount;

    public float TotalAmoutOnTable;
    public float TotalAmountWin;
    public Button ClearBetButton;
    private int Number;
    public Text Win;
    public bool Betconfirm;
    public bool isFunTargetGreen;
    public BetButtonFT[] numberButtons;
    public List<BetButtonFT> SelectObjectAnimation;
    private float Timer;
    internal bool ResultAnimationStart;
    internal int index;


    void Start()
    {
        Instance = this;
    }

    void Update()
    {
        if (ResultAnimationStart)
        {
            AnimationStart();
        }
    }

    public void ResultAnimationAnimation(int Numberindex)
    {
        index = Numberindex;
        ResultAnimationStart = true;

    }
    public void AnimationStart()
    {
        // Timer cycles through about one second: up to 0.5 s it shows SelectSprite, then
        // EmptySprite. For example, 0.7 s shows the empty sprite, and past 1 s the timer restarts.
        Timer = Timer + Time.deltaTime;
        if (Timer > 0.5f)
        {
            SelectObjectAnimation[index].buttonImage.sprite = SelectObjectAnimation[index].EmptySprite;
        }
        else
        {
            SelectObjectAnimation[index].buttonImage.sprite = SelectObjectAnimation[index].SelectSprite;
        }
        if (Timer > 1)
        {
            Timer = 0;
        }
    }
    public void StopAnimation()
    {
        // Leaves the spot on its empty sprite even if it still holds a stake.
        SelectObjectAnimation[index].buttonImage.sprite = SelectObjectAnimation[index].EmptySprite;
        ResultAnimationStart = false;

    }
    /// <summary>
    /// Final Result System
    /// </summary>
    public void WinSystemCall()
    {
        if (Betconfirm == true)
        {

            TotalAmountWin = 0;
            Number = FunTargetGM.Instance.GetNumberToStop;
            // Payout is four times the stake on the spot whose Index equals the stop number: a
            // stake of 50 gives 200. If several spots share that Index, the last one wins.
            for (int i = 0; i < numberButtons.Length; i++)
            {
                if (numberButtons[i].Index == Number)
                {
                    Debug.Log("Player Win i : - " + i.ToString());
                    TotalAmountWin = numberButtons[i].Amount * 4;
                    Win.text = "Win";


                    Debug.Log("Player Win Ammout : - " + TotalAmountWin.ToString());
                }


            }
        }
        // Cleared on every call, so a repeated call without a new confirmation leaves
        // TotalAmountWin unchanged.
        Betconfirm = false;


    }

    /// <summary>
    /// Clears all bets on the table
    /// </summary>
    public void BetReset(bool isBetCancle)
    {
        Debug.Log("BetReset :: " + (numberButtons.Length).ToString());
        Debug.Log("BetReset :: " + isBetCancle.ToString());

        for (int i = 0; i < numberButtons.Length; i++)
        {
            // On cancel each stake goes back to credit before being zeroed;
            // FunTargetGM.TotalBetAmount is not changed here.
            if (isBetCancle)
            {
                DataManager.Instance.creditPoint += (int)numberButtons[i].Amount;
                FunTargetGM.Instance.PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
            }                      
            numberButtons[i].Amount = 0;
            numberButtons[i].isLastBetPlace = false;
            numberButtons[i].AmountText.text = null;
            numberButtons[i].buttonImage.sprite = numberButtons[i].EmptySprite;


        }
        Win.text = null;
    }
}
