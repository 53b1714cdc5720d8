/*
 * A chip placed on the mini roulette table. Clicking it while betting is open gives its amount
 * back to the player's credit. The click also takes that amount off RouletteMiniGA's table total,
 * removes the chip from the shared NumberOfBetCoins list and destroys it. Hovering shows the
 * chip's first child, and leaving hides it, unless IsNotCoin is set. Start points Coin and
 * CoinImage at this object and reads the target point from RouletteMiniGA.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BetCoins : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int AmountofCoin = 0;
    public int[] BetOnNumber;
    private float Speed = 1.5f;
    public GameObject Coin;
    public Image CoinImage;
    public Sprite CoinSprite;
    public bool doubleZero;
    public string BetSetName;
    public bool IsNotCoin = false;
    private bool IsSelected = false;
    public GameObject Current;
    public GameObject Prefeb;
    public bool AnimationPlay;

    public GameObject targetPoint;
    public bool IsSecondPlace = false;

    #region Unity Callback

    private void Start()
    {
        // Coin is set to this object, so the Destroy in CoinButtomClick removes this chip itself.
        Coin = gameObject;
        CoinImage = gameObject.GetComponent<Image>();

        targetPoint = RouletteMiniGA.Instance.TargetPoint;
        Speed = 7.5f;
    }
    public void CoinButtomClick()
    {
        // Once betting is stopped the chip stays on the table and nothing is refunded.
        if (RouletteMiniGA.Instance.StopBetting)
        {
            return;
        }

        RouletteMiniGA.Instance.totalAmountInTable -= AmountofCoin;
        DataManager.Instance.creditPoint += AmountofCoin;
        RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");
        RouletteMiniGA.Instance.TotalTextUpdate();
        // Taking the chip out of the shared list keeps Betsystem.BetReset from refunding it a
        // second time.
        RouletteMiniGA.Instance.NumberOfBetCoins.Remove(this);

        Destroy(Coin);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!IsNotCoin)
        {
            // The first child is used as the hover highlight, so the chip needs at least one
            // child.
            Coin.transform.GetChild(0).gameObject.SetActive(true);
            IsSelected = true;
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!IsNotCoin)
        {
            Coin.transform.GetChild(0).gameObject.SetActive(false);
            IsSelected = false;
        }
    }
    #endregion
}
