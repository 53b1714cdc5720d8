/*
 * A chip placed on the roulette table, which the player removes by right-clicking while the
 * pointer is over it. Pointer enter and exit set a hover flag only when IsNotCoin is true. Update
 * polls the right mouse button against that flag. CoinButtomClick then clears the linked bet
 * button's amount, refunds the chip's amount to DataManager's credit, and lowers RouletteGM's
 * table total before destroying the chip.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace RoulletGreen
{
    public class BetCoinsR : MonoBehaviour , IPointerEnterHandler , IPointerExitHandler
    {
        public float AmountofCoin;
        public int[] BetOnNumber;
        public GameObject Coin;
        public Button CoinButton;
        public string BetSetName;
        public bool IsNotCoin;
        private bool IsSelected;
        public GameObject Current, Prefeb;
        internal BetButtonsR betButton;

        internal bool isLastBet;
        internal float lastBetAmout;

        // Start is called before the first frame update
        void Start()
        {
            // Start overwrites any Inspector values, so Coin becomes this chip's own GameObject,
            // which is what the removal destroys.
            Coin          = this.gameObject;
            CoinButton    = this.gameObject.GetComponent<Button>();
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(1) && IsSelected)
            {
                CoinButtomClick();
            }
        }
       
        public void CoinButtomClick()
        {
            // Once betting is closed, the chip stays and no credit moves.
            if (RouletteGM.Instance.closeBetTime) { return; }
            betButton.Amount = 0;

            
            //Delete the Other Bet and Add That amount On Main Point
            RouletteGM.Instance.TotalAountOfBet -= AmountofCoin;
            DataManager.Instance.creditPoint += (int)AmountofCoin;
            RouletteGM.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
           

            RouletteGM.Instance.TotalUpdate();

            // Removing the last chip stops the confirm-bet animation.
            if (RouletteGM.Instance.TotalAountOfBet == 0)
            {
                RouletteGM.Instance.OkBetAniStart = false;
                RouletteGM.Instance.OkBetCancleAnimation();

            }

            Destroy(Coin);
        }
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (IsNotCoin)
            {
                IsSelected = true;
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (IsNotCoin)
            {
                IsSelected = false;
            }
        }

    }
}
