/*
 * A betting spot on the table. Each instance holds the stake on one number. It adds the chip value
 * currently selected in BetSystemFT when the spot is clicked, when it is held (through the
 * HoldClickableButton event), or when the digit key equal to its Index is released. Right-clicking
 * while the pointer is over the spot refunds the whole stake. Each add or refund moves money
 * between DataManager.Instance.creditPoint and FunTargetGM's TotalBetAmount and refreshes both
 * labels. BetRestoreClick and BetAddClicks add a caller-given amount: the first charges credit,
 * the second only updates totals and display.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BetButtonFT : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("---------------Button Click-----------------------")]
    public Button CurrentButton;
    public BetSystemFT betSystemFT;
    public float Amount;
    /// <summary>
    /// Digit key that adds a chip to this spot; BetSystemFT.WinSystemCall also matches it against
    /// the result number.
    /// </summary>
    public int Index;
    public Text AmountText;
    /// <summary>
    /// True only while the pointer is over this button (set by OnPointerEnter/OnPointerExit), so a
    /// right-click refunds just the hovered spot.
    /// </summary>
    private bool IsSelected;
    public Sprite SelectSprite;
    public Sprite EmptySprite;
    public Image buttonImage;
    /// <summary>
    /// Marks the spot that last received a chip; BetAddclick clears it on every entry in
    /// numberButtons before setting it on itself.
    /// </summary>
    internal bool isLastBetPlace;
    internal float LastBetPlaceAmout;


    [SerializeField]
    HoldClickableButton _button;


    private void Start()
    {   
        // Each hold event on the serialized button repeats BetAddclick through OnHoldClicked.
        _button.OnHoldClicked += OnHoldClicked;
    }


    private void Update()
    {
        if (Input.GetMouseButtonDown(1) && IsSelected)
        {
            BetRemoveclick();
        }

        // Every instance polls all ten digits but acts only on its own Index, so releasing 3 adds
        // a chip only to the spot whose Index is 3; an Index outside 0–9 has no key.
        if(Input.GetKeyUp(KeyCode.Alpha0) || Input.GetKeyUp(KeyCode.Keypad0))
        {
            if (Index == 0)
            {
                BetAddclick();
            }
               
        }

        if (Input.GetKeyUp(KeyCode.Alpha1) || Input.GetKeyUp(KeyCode.Keypad1))
        {
            if (Index == 1)
            {
                BetAddclick();
            }
               
        }

        if (Input.GetKeyUp(KeyCode.Alpha2) || Input.GetKeyUp(KeyCode.Keypad2))
        {
            if (Index == 2)
            {
                BetAddclick();
            }

        }
        if (Input.GetKeyUp(KeyCode.Alpha3) || Input.GetKeyUp(KeyCode.Keypad3))
        {
            if (Index == 3)
            {
                BetAddclick();
            }

        }
        if (Input.GetKeyUp(KeyCode.Alpha4) || Input.GetKeyUp(KeyCode.Keypad4))
        {
            if (Index == 4)
            {
                BetAddclick();
            }

        }
        if (Input.GetKeyUp(KeyCode.Alpha5) || Input.GetKeyUp(KeyCode.Keypad5))
        {
            if (Index == 5)
            {
                BetAddclick();
            }

        }
        if (Input.GetKeyUp(KeyCode.Alpha6) || Input.GetKeyUp(KeyCode.Keypad6))
        {
            if (Index == 6)
            {
                BetAddclick();
            }


        }
        if (Input.GetKeyUp(KeyCode.Alpha7) || Input.GetKeyUp(KeyCode.Keypad7))
        {
            if (Index == 7)
            {
                BetAddclick();
            }


        }
        if (Input.GetKeyUp(KeyCode.Alpha8) || Input.GetKeyUp(KeyCode.Keypad8))
        {
            if (Index == 8)
            {
                BetAddclick();
            }


        }
        if (Input.GetKeyUp(KeyCode.Alpha9) || Input.GetKeyUp(KeyCode.Keypad9))
        {
            if (Index == 9)
            {
                BetAddclick();
            }
        }
    }

    private void OnHoldClicked()=> BetAddclick();


    /// <summary>
    /// Re-entry guard for BetAddclick; it is cleared on every return path after it is set.
    /// </summary>
    bool isClicked = false;

    /// <summary>
    /// Click button
    /// </summary>
    public void BetAddclick()
    {
        if (FunTargetGM.Instance.IsClearClick)
        {
            return;
        }

        if (isClicked)
        {
            return;
        }
        isClicked = true;
        

        if (FunTargetGM.Instance.BetTimeClose)
        {
            isClicked = false;
            return;
        }

        // Caps one spot at 5000: a stake of 4900 with a 200 chip gives 5100, so the max-bet hint
        // is shown and nothing is charged.
        if (Amount + betSystemFT.CurrentBetAmount > 5000)
        {
            FunTargetGM.Instance.CreditError.text = HintManager.Instance.MaxBetLimite;
            FunTargetGM.Instance.CreditError.gameObject.SetActive(true);
            isClicked = false;
            return;
        }
        if (BetSystemFT.Instance.ResultAnimationStart)
        {
            
            BetSystemFT.Instance.StopAnimation();

        }

        if (FunTargetGM.Instance.RestoreButtonAnimation)
        {
            FunTargetGM.Instance.ResetPreviesBet();
        }


        // Compares the chip value, not the stake, with credit: a 100 chip against 50 credit is
        // refused, while a chip equal to credit passes and leaves 0.
        if (betSystemFT.CurrentBetAmount > DataManager.Instance.creditPoint)
        {
            FunTargetGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            FunTargetGM.Instance.CreditError.gameObject.SetActive(true);
            isClicked = false;

            return;
        }

        // Credit is charged before the zero-chip check below; a zero chip subtracts nothing and
        // changes nothing else.
        DataManager.Instance.creditPoint -= (int)betSystemFT.CurrentBetAmount;
        FunTargetGM.Instance.PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
        if (betSystemFT.CurrentBetAmount > 0)
        {
            foreach (var item in BetSystemFT.Instance.numberButtons)
            {
                item.isLastBetPlace = false;
                item.LastBetPlaceAmout = 0;
            }
            isLastBetPlace = true;
            LastBetPlaceAmout = betSystemFT.CurrentBetAmount;
            SoundManager.Instance.CoinSoundPlay();
            FunTargetGM.Instance.BetAddInTable = true;
            FunTargetGM.Instance.BetAnimation();
            FunTargetGM.Instance.TotalBetAmount += betSystemFT.CurrentBetAmount;
            FunTargetGM.Instance.TextUpdate();
            this.Amount += betSystemFT.CurrentBetAmount;
            AmountText.text = this.Amount.ToString();
            this.buttonImage.sprite = SelectSprite;

        }
        isClicked = false;
    }
    /// <summary>
    /// Remove 
    /// </summary>
    public void BetRemoveclick()
    {
        // Removal is refused once betting closes or while OKBETCLICK is set; otherwise the whole
        // stake goes back to credit at once.
        if (FunTargetGM.Instance.BetTimeClose)
        {
            return;
        }
        if (FunTargetGM.Instance.OKBETCLICK)
        {
            return;
        }
        DataManager.Instance.creditPoint += (int)Amount;
        FunTargetGM.Instance.PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
        this.buttonImage.sprite = EmptySprite;
        isLastBetPlace = false;
        FunTargetGM.Instance.TotalBetAmount -= Amount;
        Amount = 0;
        FunTargetGM.Instance.TextUpdate();
        AmountText.text = "";
        // BetAddInTable is cleared only when the table total reaches exactly zero.
        if (FunTargetGM.Instance.TotalBetAmount == 0)
        {
            FunTargetGM.Instance.BetAddInTable = false;
        }
    }
    /// <summary>
    /// Checks only credit, not the 5000 cap or the bet-close and clear flags, then charges credit
    /// and adds the amount to this spot.
    /// </summary>
    public void BetRestoreClick(float BetAddCoins)
    {
        if (BetSystemFT.Instance.ResultAnimationStart)
        {

            BetSystemFT.Instance.StopAnimation();

        }

        if (BetAddCoins > DataManager.Instance.creditPoint)
        {
            FunTargetGM.Instance.CreditError.text = "Not Enough Credit Points !!";
            FunTargetGM.Instance.CreditError.gameObject.SetActive(true);
            return;
        }


        DataManager.Instance.creditPoint -= (int)BetAddCoins;
        FunTargetGM.Instance.PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
        FunTargetGM.Instance.BetAddInTable = true;
        FunTargetGM.Instance.BetAnimation();
        FunTargetGM.Instance.TotalBetAmount += BetAddCoins;
        FunTargetGM.Instance.TextUpdate();
        this.Amount += BetAddCoins;
        AmountText.text = this.Amount.ToString();
        this.buttonImage.sprite = SelectSprite;
    }

    /// <summary>
    /// Adds to the stake and the table total without touching credit, so the caller must account
    /// for credit itself.
    /// </summary>
    public void BetAddClicks(float BetAddCoins)
    {
        if (BetSystemFT.Instance.ResultAnimationStart)
        {

            BetSystemFT.Instance.StopAnimation();

        }
        FunTargetGM.Instance.TotalBetAmount += BetAddCoins;
        FunTargetGM.Instance.TextUpdate();
        this.Amount += BetAddCoins;
        AmountText.text = this.Amount.ToString();
        this.buttonImage.sprite = SelectSprite;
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
