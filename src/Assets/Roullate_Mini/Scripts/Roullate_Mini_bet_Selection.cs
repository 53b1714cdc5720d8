/*
 * Runs one chip-value button. A click raises the shared BetSelect_Roullate0 event with this
 * object's name, and each chip subscribed through OnEnable receives it. The matching chip plays a
 * sound, scales to 1.2 and writes its MyValue into the manager's Selected_Bet_Amount, while the
 * rest return to scale 1. The chip whose MyValue is 2 starts out selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class Roullate_Mini_bet_Selection : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public static Roullate_Mini_bet_Selection Inst;
    public string MyBetSelected;
    public bool Selected;

    [SerializeField] int MyValue;

    void Start()
    {
        Inst = this;
        this.GetComponent<Button>().onClick.AddListener(ON_Box_Click);
        // The GameObject name is the selection key, so two chips sharing a name would both select
        // on one click.
        MyBetSelected = this.name;

        if (MyValue.Equals(2))
        {
            Selected = true;
            Roullate_Mini_Manager.Inst.Selected_Bet_Amount = MyValue;
            this.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
    }

    public void ON_Box_Click()
    {
        Roullate_Mini_EventSystem.SelectedBET_Roullate0(MyBetSelected);
    }

    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable means a disabled chip misses
        // selections and keeps whatever scale it had.
        Roullate_Mini_EventSystem.BetSelect_Roullate0 += IM_SELECTED;
    }

    void OnDisable()
    {
        Roullate_Mini_EventSystem.BetSelect_Roullate0 -= IM_SELECTED;
    }

    public void IM_SELECTED(string betName)
    {

        if (betName.Equals(MyBetSelected))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(0);
            Selected = true;
            Roullate_Mini_Manager.Inst.Selected_Bet_Amount = MyValue;
            this.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
        else
        {
            Selected = false;
            this.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    /// <summary>
    /// Deselects unconditionally; the action argument is not read.
    /// </summary>
    public void IM_NOT_SELECTED(string action)
    {
        Selected = false;
        this.transform.localScale = new Vector3(1, 1, 1);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
