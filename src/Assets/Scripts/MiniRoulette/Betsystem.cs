/*
 * Holds the current chip choice for the table as a singleton and clears bets off the table.
 * BetReset runs from the clear button. It refunds every chip in RouletteMiniGA's NumberOfBetCoins
 * list to the player's credit, then destroys the chips. WinBetReset destroys the chips without any
 * refund. Instance is assigned in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Betsystem : MonoBehaviour
{
    public static Betsystem Instance;

    public GameObject[] SelectObject;

    public GameObject[] AmountImages;

    public GameObject[] selectObjectZero;
    public GameObject[] selectButtons;
    public Button[] Coins;
    public GameObject CurrentCoinSelect;
    public int CurrentBetAmount = 0;
    public int totalAmountInTable = 0;
    private float TotalAmountWin;
    public Button ClearBetButton;
    int Number;
    public Text Win;
    public bool Betconfirm = false;
    public int ForNumber = 36, for2to1 = 3, For12select = 3, ForLowerLine = 2, ForSideButtons = 18, ForCenterButton = 9;

    void Start()
    {
        Instance = this;
        ClearBetButton.onClick.AddListener(BetReset);
    }
    public void deselecetdAllcoin()
    {
        // Clears the chosen chip and amount, then puts every selection button back to unit scale.
        CurrentBetAmount = 0;
        CurrentCoinSelect = null;
        SoundManager.Instance.CoinFTSoundPlay();
        for (int i = 0; i < selectButtons.Length; i++)
        {
            selectButtons[i].transform.localScale = new Vector3(1, 1, 1);
        }
    }
    public void BetReset()
    {
        TotalAmountWin = 0;
        List<BetCoins> NumberOfBetCoins = RouletteMiniGA.Instance.NumberOfBetCoins;
        // The table total goes to zero before the loop because every chip on it is refunded below.
        RouletteMiniGA.Instance.totalAmountInTable = 0;
        RouletteMiniGA.Instance.TotalTextUpdate();
        for (int i = 0; i < NumberOfBetCoins.Count; i++)
        {
            // Each chip adds its own amount back, so chips of 10 and 5 restore 15 credit.
            DataManager.Instance.creditPoint += NumberOfBetCoins[i].AmountofCoin;
            RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");
            Destroy(NumberOfBetCoins[i].Coin);
        }
        // The list is cleared only after the loop, so entries for destroyed chips are not left
        // behind.
        RouletteMiniGA.Instance.NumberOfBetCoins.Clear();
    }
    public void WinBetReset()
    {
        TotalAmountWin = 0;
        List<BetCoins> NumberOfBetCoins = RouletteMiniGA.Instance.NumberOfBetCoins;

        for (int i = 0; i < NumberOfBetCoins.Count; i++)
        {
            // Chips are removed here with no change to credit.
            Destroy(NumberOfBetCoins[i].Coin);
        }
        RouletteMiniGA.Instance.NumberOfBetCoins.Clear();
    }
}
