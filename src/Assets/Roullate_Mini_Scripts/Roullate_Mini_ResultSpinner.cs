/*
 * Shows the winning number once the wheel animation ends. Result_Anim_Start enables the spin
 * animator and schedules ShowWin 8.5 seconds later. ShowWin stops the animator and hands the
 * stored number to ResultBallSwap. That method sets the text and sprite, then colours the text
 * green for zero, or red or yellow by membership in the number lists held by the card history
 * component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_ResultSpinner : MonoBehaviour
{
    public static Roullate_Mini_ResultSpinner Inst;
    public Text TxtSpin_Result;
    public Image ResultIMG;
    public Animator WinSpinAnimator;

    private string result_new;
    public List<Sprite> ResultSpinList;

    private void Start()
    {
        Inst = this;
    }


    public void ResultBallSwap(string results)
    {
        TxtSpin_Result.text = results;

        // The result string doubles as the sprite index, so results must parse as an integer
        // within ResultSpinList's range.
        ResultIMG.sprite = ResultSpinList[int.Parse(results)];

        if(results=="0")
        {
            TxtSpin_Result.color = Color.green;
            return;
        }


        for (int i = 0; i < Roullate_Mini_10CardHiistory.Inst.RedNumberList.Count; i++)
        {
            if(results.Equals(Roullate_Mini_10CardHiistory.Inst.RedNumberList[i]))
            {
                // A number found in neither list keeps whatever colour the text already had.
                TxtSpin_Result.color = Color.red;

            }
            
        }

        for (int i = 0; i < Roullate_Mini_10CardHiistory.Inst.BlackNumberList.Count; i++)
        {
            if (results.Equals(Roullate_Mini_10CardHiistory.Inst.BlackNumberList[i]))
            {
                TxtSpin_Result.color = Color.yellow;

            }

        }




    }


    public void Result_Anim_Start(string results)
    {
        result_new = results;
        WinSpinAnimator.enabled = true;

        Invoke("ShowWin", 8.5f);
    }


    void ShowWin()
    {
        WinSpinAnimator.enabled = false;

        ResultBallSwap(result_new);
    }

    public void Hide_WinSpinner()
    {
        GS.Inst.iTwin_Close(TxtSpin_Result.transform.parent.gameObject,0.2f);
    }






}
