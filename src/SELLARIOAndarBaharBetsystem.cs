/*
 * Keeps the player's stakes on the Andar and Bahar areas for one round. Each click on an area adds
 * the selected coin value, but only after CanAddBet has checked credit and the per-area limit and
 * taken the coin from DataManager's credit. Clear refunds both stakes, double charges the current
 * total again and doubles both stakes, and BetUpdate refreshes the area, play and balance texts
 * after each change. SetBettingAreaAction opens or closes the areas, PlaceBetCall sends nonzero
 * stakes through the socket, and ClearOnGameOver zeroes the stakes without a refund.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SELLARIOAndarBaharBetsystem : MonoBehaviour
{
    public static SELLARIOAndarBaharBetsystem Instance;
    public float CurrentCointAmount;
    public List<GameObject> CoinsHighLights;
    public int currentRound;

    [Header("--------->> Bet Areas ")]
    [SerializeField] Button andarBtn;
    [SerializeField] Button baharBtn;
    [SerializeField] Text andarAmountTxt, baharAmountTxt;
    [SerializeField] float maxBetLimit = 5000;
    internal float andarAmount, baharAmount;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        andarBtn.onClick.AddListener(() => { if (CanAddBet(andarAmount)) { andarAmount += CurrentCointAmount; BetUpdate(); } });
        baharBtn.onClick.AddListener(() => { if (CanAddBet(baharAmount)) { baharAmount += CurrentCointAmount; BetUpdate(); } });
        // Areas start closed, and SetRoundAndAreaAction opens them later when the manager's
        // IsBettingStart is true.
        SetBettingAreaAction(false);
        BetUpdate();
    }

    /// <summary>
    /// On success this takes the coin from credit, so the caller must add it to a stake straight
    /// after or the credit is lost. For example, with a coin of 100, a stake of 4950 and a limit of
    /// 5000, the sum is 5050, which exceeds the limit, so nothing is taken and false is returned.
    /// </summary>
    bool CanAddBet(float amount)
    {
        if (CurrentCointAmount > DataManager.Instance.creditPoint)
        {
            SELLARIOAndarBaharManager.inst.SetErrorMsg2("Not Enough Credit Points !!");
            return false;
        }
        if (amount + CurrentCointAmount > maxBetLimit)
        {
            SELLARIOAndarBaharManager.inst.SetErrorMsg2("Max Bet Limit " + maxBetLimit);
            return false;
        }
        DataManager.Instance.creditPoint -= CurrentCointAmount;
        return true;
    }

    void BetUpdate()
    {
        andarAmountTxt.text = andarAmount.ToString();
        baharAmountTxt.text = baharAmount.ToString();
        SELLARIOAndarBaharManager.inst.playTxt.text = (andarAmount + baharAmount).ToString();
        SELLARIOAndarBaharManager.inst.balanceTxt.text = DataManager.Instance.creditPoint.ToString();
    }

    public void ClearButtonClicked()
    {
        // Refunds both stakes in full, since each amount was taken from credit when it was placed.
        DataManager.Instance.creditPoint += andarAmount + baharAmount;
        andarAmount = baharAmount = 0;
        BetUpdate();
    }

    public void DoubleButtonClicked()
    {
        // Doubling costs as much again as the current total; for example, 300 on Andar and 200 on
        // Bahar needs 500 more credit.
        if (andarAmount + baharAmount > DataManager.Instance.creditPoint)
        {
            SELLARIOAndarBaharManager.inst.SetErrorMsg2("Not Enough Credit Points !!");
            return;
        }
        if (andarAmount * 2 > maxBetLimit || baharAmount * 2 > maxBetLimit)
        {
            SELLARIOAndarBaharManager.inst.SetErrorMsg2("Max Bet Limit " + maxBetLimit);
            return;
        }
        DataManager.Instance.creditPoint -= andarAmount + baharAmount;
        andarAmount *= 2;
        baharAmount *= 2;
        BetUpdate();
    }

    internal void SetBettingAreaAction(bool isAction)
    {
        andarBtn.interactable = isAction;
        baharBtn.interactable = isAction;
    }

    // "No More Bets": the round's bets go to the server
    internal void PlaceBetCall()
    {
        if (andarAmount + baharAmount == 0)
            return;

        JSONObject sendData = new JSONObject();
        sendData.AddField("playerId", DataManager.Instance.id);
        sendData.AddField("gameName", DataManager.Instance.andarbahar);
        sendData.AddField("andar", andarAmount);
        sendData.AddField("bahar", baharAmount);
        TestSocketIO.Instance.SendData("placeBet", sendData);
    }

    // after the house card: a black one is dealt from Andar first (round 1), a red one from Bahar (round 2), as the server deals
    internal void SetRoundAndAreaAction()
    {
        string card = SELLARIOAndarBaharManager.inst.houseCardString;
        currentRound = (card == "clubs" || card == "spades") ? 1 : 2;
        SetBettingAreaAction(SELLARIOAndarBaharManager.inst.IsBettingStart);
    }

    internal void ClearOnGameOver()
    {
        // The stakes are dropped without a refund, unlike in ClearButtonClicked, and the win text
        // shows the manager's winAmount.
        andarAmount = baharAmount = 0;
        SELLARIOAndarBaharManager.inst.winTxt.text = SELLARIOAndarBaharManager.inst.winAmount.ToString();
        BetUpdate();
    }
}
