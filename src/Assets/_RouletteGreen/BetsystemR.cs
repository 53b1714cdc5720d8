/*
 * Singleton table controller for the result highlight animations and for clearing placed chips.
 * ResultAnimationStart enables the animator at the result number's index in SelectObjectAnimation,
 * so that list must be ordered by number. For example, result 17 enables element 17.
 * ResultAnimationClose disables every animator, hides every SelectObject and sets isResetAnimation
 * back to true. BetReset finds every BetCoinsR in the scene, zeroes each chip's linked bet button,
 * destroys it, and resets the table total.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;

namespace RoulletGreen
{
    public class BetsystemR : MonoBehaviour
    {
        public static BetsystemR Instance;

        public GameObject[] SelectObject;
        public GameObject[] selectObjectZero;
        public GameObject[] selectButtons;
        public GameObject CurrentCoinSelect;
        public float CurrentBetAmount;
        public float TotalAmoutOnTable;
        public BetCoinsR[] NumberOfBetCoins;
        private int Number;
        public bool Betconfirm;
        public bool isResetAnimation = true;
        public List<Animator> SelectObjectAnimation;
        void Start()
        {
            // Instance is assigned in Start, so other scripts must not use it before this
            // component's Start has run.
            Instance = this;
        }

        internal void ResultAnimationClose()
        {
            foreach (var item in SelectObjectAnimation)
            {
                item.enabled = false;
            }

            foreach (var item in SelectObject)
            {
                item.SetActive(false);
            }

            isResetAnimation = true;
        }

        internal void ResultAnimationStart(int resultNumber)
        {
            SelectObjectAnimation[resultNumber].enabled = true;
            isResetAnimation = false;
        }

        public void BetReset(bool isBetCancle)
        {
            //Delete the bet coins on screen
            NumberOfBetCoins = FindObjectsOfType<BetCoinsR>();
            for (int a = 0; a < NumberOfBetCoins.Length; a++)
            {
                // Credit is refunded only on a cancel; a plain reset just removes the chips.
                if (isBetCancle)
                {
                    DataManager.Instance.creditPoint += NumberOfBetCoins[a].AmountofCoin;
                    RouletteGM.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
                }

                // Chips with no linked bet button are still destroyed.
                if (NumberOfBetCoins[a].betButton != null)
                {
                    NumberOfBetCoins[a].betButton.Amount = 0;
                }

                Destroy(NumberOfBetCoins[a].Coin);
            }

            RouletteGM.Instance.TotalAountOfBet = 0;
            RouletteGM.Instance.TotalUpdate();

        }

    }

}
