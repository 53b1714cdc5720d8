/*
 * Holds the selected chip amount and the board's bet spots as a scene singleton, and clears all
 * spots at once. ClearBetCall(true) first refunds every spot's stake to credit points; with false
 * it only wipes amounts and badges, leaving credit for the caller to set. Both end by zeroing the
 * game manager's total bet and blanking its label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Color_BetSystem : MonoBehaviour
{
    public static Color_BetSystem Instance;
    public float CurrentCointAmount;

    public Color_BetButton[] numberButtons;
    public Color_BetButton[] multiPlaceButton;

    public List<GameObject> CoinsButtons;

    /// <summary>
    /// Set in Awake so chips and bet spots can already use Instance from their Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    public void ClearBetCall(bool ClerarClick)
    {
        // Example: spots holding 20 and 30 return 50 to credit before the shared reset below.
        if (ClerarClick)
        {
            for (int i = 0; i < numberButtons.Length; i++)
            {
                DataManager.Instance.creditPoint += numberButtons[i].ButtonBetAmount;
                Color_GameManager.Instance.balanceText.text = DataManager.Instance.creditPoint.ToString();
                numberButtons[i].ButtonBetAmount = 0;

            }

            for (int i = 0; i < multiPlaceButton.Length; i++)
            {
                DataManager.Instance.creditPoint += multiPlaceButton[i].ButtonBetAmount;
                Color_GameManager.Instance.balanceText.text = DataManager.Instance.creditPoint.ToString();
                multiPlaceButton[i].ButtonBetAmount = 0;

            }
        }

        for (int i = 0; i < numberButtons.Length; i++)
        {
            numberButtons[i].ButtonBetAmount = 0;
            numberButtons[i].AmountText.text = "";
            numberButtons[i].AmountObject.SetActive(false);
        }

        for (int i = 0; i < multiPlaceButton.Length; i++)
        {
            multiPlaceButton[i].ButtonBetAmount = 0;
            multiPlaceButton[i].AmountText.text = "";
            multiPlaceButton[i].AmountObject.SetActive(false);
        }

        Color_GameManager.Instance.totalBetAmount = 0;
        Color_GameManager.Instance.TotalAmount.text = "";
    }
}
