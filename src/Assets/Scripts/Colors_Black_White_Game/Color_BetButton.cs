/*
 * One betting spot on the board: each click takes the currently selected chip amount from
 * DataManager's credit points and stacks it on this spot, updating the balance label, the spot's
 * amount badge and the game manager's running total. Clicks are refused while Color_GameManager
 * reports betting closed or bets already confirmed, and when the chip is larger than the remaining
 * credit an error text is shown instead. RemoveBet hands the whole stack back the same way in
 * reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class Color_BetButton : MonoBehaviour
{
    public Button SelectedButton;
    public float ButtonBetAmount;
    public Text AmountText;
    public GameObject AmountObject;
    public GameObject winObject;
    public string buttonName;

    // Start is called before the first frame update
    void Start()
    {
        SelectedButton.onClick.AddListener(AddBet);

        AmountText.text = "";
        AmountObject.SetActive(false);
    }

    /// <summary>
    /// Example: chip 10 and credit 100, clicked twice, give credit 80, ButtonBetAmount 20 and a
    /// total raised by 20. Credit is deducted at click time, not when bets are confirmed.
    /// </summary>
    public void AddBet()
    {
        if (Color_GameManager.Instance.BetTimeClose)
            return;

        if (Color_GameManager.Instance.OKBETCLICK)
            return;

        if (Color_BetSystem.Instance.CurrentCointAmount > DataManager.Instance.creditPoint)
        {
            Color_GameManager.Instance.SetErrorText("Not Enough Credit Points !!");
            return;
        }

        if (Color_BetSystem.Instance.CurrentCointAmount > DataManager.Instance.creditPoint)
            return;

        DataManager.Instance.creditPoint -= Color_BetSystem.Instance.CurrentCointAmount;
        Color_GameManager.Instance.balanceText.text = DataManager.Instance.creditPoint.ToString();

        SoundManager.Instance.BetFTSoundPlay();

        ButtonBetAmount += Color_BetSystem.Instance.CurrentCointAmount;
        AmountText.text = ButtonBetAmount.ToString();
        AmountObject.SetActive(true);

        Color_GameManager.Instance.TotalUpdataCall(Color_BetSystem.Instance.CurrentCointAmount);
    }

    public void RemoveBet()
    {
        DataManager.Instance.creditPoint += ButtonBetAmount;
        Color_GameManager.Instance.balanceText.text = DataManager.Instance.creditPoint.ToString();

        Color_GameManager.Instance.TotalUpdataCall(-ButtonBetAmount);
        ButtonBetAmount = 0;
        AmountText.text = "";
        AmountObject.SetActive(false);
    }
}
