/*
 * Holds the shared betting state: the coin value chosen through the coin buttons, the array of
 * number spots, and the running odd and even group stakes. Group bets place the current coin on
 * every alternate spot by calling each spot's AddBet, so each spot's own cap and credit checks
 * still apply, and then re-sum the group from the spots' totals. ClearBetCall resets all spots,
 * optionally refunding their stakes, and the remove methods refund one group at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class P2WBetsystemPW : MonoBehaviour
{
    public static P2WBetsystemPW Instance;

    public float CurrentCointAmount;
    public P2WBetButtons[] numberButtons;
    public Text OddText, EvenText;
    float Oddamount, Evenamount;
    void Awake()
    {
        // Set in Awake so that the coin and spot scripts can reach it from their Start and click
        // handlers.
        Instance = this;
    }

    /// <summary>
    /// With ClerarClick true, every spot's stake is returned to credit and the total label is reset
    /// to 00. With false, the stakes are zeroed with no refund. Either way, all spot labels and
    /// both group sums are cleared.
    /// </summary>
    public void ClearBetCall(bool ClerarClick)
    {
        if (ClerarClick)
        {
            P2WGM.Instance.TotalAmount.text = "00";
            for (int i = 0; i < numberButtons.Length; i++)
            {
                DataManager.Instance.creditPoint = DataManager.Instance.creditPoint + numberButtons[i].ButtonBetAmount;
                P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString();
                numberButtons[i].ButtonBetAmount = 0;
            }
        }
        for (int i = 0; i < numberButtons.Length; i++)
        {
            numberButtons[i].ButtonBetAmount = 0;
            numberButtons[i].AmountText.text = "";
        }
        EvenText.text = "";
        OddText.text = "";
        Oddamount = Evenamount = 0;
    }

    public void OddClick()
    {
        // The group is capped at 25000, checked as five coins on top of the current odd sum. With
        // 20000 staked, a 1000 coin gives exactly 25000 and passes, while a 2000 coin gives 30000
        // and is rejected.
        if (((Oddamount) > 25000) || ((CurrentCointAmount * 5) + (Oddamount) > 25000))
        {
            P2WGM.Instance.CreditError.text = "Minimum Limit 5000.";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        if ((CurrentCointAmount * 5) > DataManager.Instance.creditPoint)
        {
            P2WGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }


        // The sum is rebuilt from the spots' totals rather than incremented, because any spot may
        // refuse its coin. It also counts stakes placed on those spots individually.
        Oddamount = 0;
        // The odd group uses array indices 1, 3, 5 and so on, while EvenClick uses 0, 2, 4.
        for (int i = 1; i < numberButtons.Length; i += 2)
        {
            numberButtons[i].AddBet();
            Oddamount = Oddamount + numberButtons[i].ButtonBetAmount;
        }
        OddText.text = Oddamount.ToString();
    }
    public void EvenClick()
    {

        if ((Evenamount) > 25000 || ((CurrentCointAmount * 5) + (Evenamount) > 25000))
        {
            P2WGM.Instance.CreditError.text = "Minimum Limit 5000.";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        if ((CurrentCointAmount * 5) > DataManager.Instance.creditPoint)
        {
            P2WGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }





        Evenamount = 0;
        for (int i = 0; i < numberButtons.Length; i += 2)
        {
            numberButtons[i].AddBet();
            Evenamount = Evenamount + numberButtons[i].ButtonBetAmount;
        }
        EvenText.text = Evenamount.ToString();
    }
    public void OddRemove()
    {
        // Refunds each odd-index spot in full, including stakes placed on it individually, not
        // just the group's share.
        for (int i = 1; i < numberButtons.Length; i += 2)
        {
            numberButtons[i].RemoveBet();
        }
        OddText.text = "";
        Oddamount = 0;
    }
    public void EvenRemove()
    {
        for (int i = 0; i < numberButtons.Length; i += 2)
        {
            numberButtons[i].RemoveBet();
        }
        EvenText.text = "";
        Evenamount = 0;
    }
}
