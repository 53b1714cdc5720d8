/*
 * Handles one betting spot on the board. Clicking it stakes the currently chosen coin value: the
 * value is deducted from the shared credit in DataManager and added to the running total kept by
 * P2WGM. Spots flagged Odd or Even hand the click to P2WBetsystemPW instead, which stakes every
 * alternate spot. While P2WGM's clear mode is on, clicks remove stakes rather than add them, using
 * the hover state from the pointer callbacks to know which spot was clicked.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class P2WBetButtons : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public static P2WBetButtons Instance;
    public Button SelectedButton;
    public float ButtonBetAmount;
    public Text AmountText;
    public bool Odd;
    public bool Even;

    /// <summary>
    /// Tracks whether the pointer is over this spot. Update needs it because a raw mouse-down there
    /// is not tied to any particular button.
    /// </summary>
    public bool IsSelected;

    private void Start()
    {
        SelectedButton = gameObject.GetComponent<Button>();
        SelectedButton.onClick.AddListener(AddBet);
        AmountText.text = "";
    }
    public void Update()
    {
        // In clear mode the button's onClick still calls AddBet, which returns at once, so removal
        // happens here instead. Removal is skipped once betting time has closed.
        if (Input.GetMouseButtonDown(0) && IsSelected == true && P2WGM.Instance.IsClearClick == true)
        {
            if (P2WGM.Instance.BetTimeClose == true)
            {
                return;
            }
            if (Odd)
            {
                P2WBetsystemPW.Instance.OddRemove();
            }
            else if (Even)
            {
                P2WBetsystemPW.Instance.EvenRemove();
            }
            else if (Odd == false && Even == false)
            {
                RemoveBet();
            }
        }
    }
    public void AddBet()
    {
        if (P2WGM.Instance.IsClearClick==true)
        {
            return;
        }
        else if (Odd)
        {
            P2WBetsystemPW.Instance.OddClick();
        }
        else if (Even)
        {
            P2WBetsystemPW.Instance.EvenClick();
        }
        else
        {
            if (P2WGM.Instance.BetTimeClose == true)
            {
                return;
            }
            // Rejects a stake that would push this spot past 5000; for example, 4900 already on
            // the spot plus a 200 coin gives 5100.
            if (ButtonBetAmount > 5000 || (ButtonBetAmount+ P2WBetsystemPW.Instance.CurrentCointAmount) > 5000)
            {
                P2WGM.Instance.CreditError.text = "Minimum Limit 5000.";
                P2WGM.Instance.CreditError.gameObject.SetActive(true);
                return;
            }
            // Only the single coin is compared with credit, since the spot's existing stake was
            // already deducted when it was placed.
            if (P2WBetsystemPW.Instance.CurrentCointAmount > DataManager.Instance.creditPoint)
            {
                P2WGM.Instance.CreditError.text = "Not Enough Credit Points !!";
                P2WGM.Instance.CreditError.gameObject.SetActive(true);
                return;
            }
            if (P2WBetsystemPW.Instance.CurrentCointAmount > DataManager.Instance.creditPoint)
            {
                return;
            }
            // The same coin value is taken from credit, added to this spot and passed to P2WGM's
            // total, so the three figures move together.
            DataManager.Instance.creditPoint = DataManager.Instance.creditPoint - P2WBetsystemPW.Instance.CurrentCointAmount;
            P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString();
            SoundManager.Instance.CoinSoundPlay();
            ButtonBetAmount += P2WBetsystemPW.Instance.CurrentCointAmount;
            AmountText.text = ButtonBetAmount.ToString();
            P2WGM.Instance.WinAmountText.text = "0";
            P2WGM.Instance.TotalUpdataCall(P2WBetsystemPW.Instance.CurrentCointAmount);
        }
    }
    public void RemoveBet()
    {
        // Refunds the whole stake on this spot and takes it off the total by passing it negated.
        // With nothing staked, both changes are zero.
        DataManager.Instance.creditPoint = DataManager.Instance.creditPoint + ButtonBetAmount;
        P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString();
        P2WGM.Instance.TotalUpdataCall(-ButtonBetAmount);
        ButtonBetAmount = 0;
        AmountText.text = "";
    }

    /// <summary>
    /// Stakes an arbitrary amount with only a credit check. Unlike AddBet, it applies no 5000 cap,
    /// no bet-time or clear-mode check, and plays no sound.
    /// </summary>
    public void ReplaceAddBet(float Amount)
    {
        if (Amount > DataManager.Instance.creditPoint)
        {
            P2WGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        if (Amount > DataManager.Instance.creditPoint)
        {
            return;
        }
        DataManager.Instance.creditPoint = DataManager.Instance.creditPoint - Amount;
        P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString();
        ButtonBetAmount += Amount;
        AmountText.text = ButtonBetAmount.ToString();
        P2WGM.Instance.TotalUpdataCall(Amount);
    }

    /// <summary>
    /// Doubles the stake by charging the current amount once more. For example, 1500 becomes 3000
    /// for a further 1500 of credit, while 3000 would become 6000 and is rejected by the 5000 cap.
    /// </summary>
    public void DoubleBet()
    {
        if (ButtonBetAmount == 0)
        {
            return;
        }
        if ((ButtonBetAmount * 2) > 5000)
        {
            P2WGM.Instance.CreditError.text = "Minimum Limit 5000.";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        if (ButtonBetAmount > DataManager.Instance.creditPoint)
        {
            P2WGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            P2WGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        if (ButtonBetAmount > DataManager.Instance.creditPoint)
        {
            return;
        }
        DataManager.Instance.creditPoint = DataManager.Instance.creditPoint - ButtonBetAmount;
        P2WGM.Instance.CreditText.text = DataManager.Instance.creditPoint.ToString();
        // The total is updated before the amount is added to itself, so it receives the old value,
        // which equals the extra charge.
        P2WGM.Instance.TotalUpdataCall(ButtonBetAmount);
        ButtonBetAmount += ButtonBetAmount;
        AmountText.text = ButtonBetAmount.ToString();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        IsSelected = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        IsSelected = false;
    }
}
