/*
 * Handles one bet-coin button for whichever bet systems are assigned to it. Start wires the
 * button's click and selects the coin at once if it is the default. A click writes the coin's
 * amount into each assigned system and marks this coin's index as the selected one. The three
 * systems use different markers: scaling buttons, toggling GameObjects, or enabling components.
 */
using RoulletGreen;
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour
{
    public Betsystem betsystem;
    public BetSystemFT betSystemFT;
    public BetsystemR betsystemR;
    public int AmountOfCoins;
    public Button CoinSelect;
    public GameObject CoinPrefer;
    public int CoinIndex;
    public bool isDefault;
    void Start()
    {
        CoinSelect = GetComponent<Button>();
        CoinSelect.onClick.AddListener(IsCoinSelect);
        if (isDefault)
        {
            IsCoinSelect();
        }
    }
    public void IsCoinSelect()
    {
        Debug.Log("Coin Select :: " + AmountOfCoins);
        // Each system is checked on its own, so a coin with several assigned updates every one of
        // them.
        if (betsystem != null)
        {
            betsystem.CurrentBetAmount = AmountOfCoins;
            betsystem.CurrentCoinSelect = CoinPrefer;
            SoundManager.Instance.CoinFTSoundPlay();
            for (int i = 0; i < betsystem.selectButtons.Length; i++)
            {
                // Only the button at CoinIndex is enlarged to 1.2 and every other one is reset to
                // 1. For example, CoinIndex 2 scales just the third button.
                if (CoinIndex == i)
                {
                    betsystem.selectButtons[i].transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                    // This runs only when the loop reaches this coin's index, so a CoinIndex past
                    // the end of selectButtons never triggers the cancel handler.
                    if (RouletteMiniGA.Instance.CancelIsSelect)
                    {
                        RouletteMiniGA.Instance.BetCancelButtonClick();
                    }
                }
                else
                {
                    betsystem.selectButtons[i].transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
        if (betsystemR != null)
        {
            RoulletGreen.SoundManager.Instance.CoinSelectPlay();
            betsystemR.CurrentBetAmount = AmountOfCoins;
            betsystemR.CurrentCoinSelect = CoinPrefer;
            for (int i = 0; i < betsystemR.selectButtons.Length; i++)
            {
                if (CoinIndex == i)
                {
                    betsystemR.selectButtons[i].SetActive(true);
                }
                else
                {
                    betsystemR.selectButtons[i].SetActive(false);
                }
            }
        }
        if (betSystemFT != null)
        {
            betSystemFT.CurrentBetAmount = AmountOfCoins;
            // The Fun Target green variant toggles the markers' enabled flag instead of activating
            // or deactivating their GameObjects.
            if (!betSystemFT.isFunTargetGreen)
            {
                for (int i = 0; i < betSystemFT.SelectObject.Length; i++)
                {
                    if (CoinIndex == i)
                    {
                        betSystemFT.SelectObject[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        betSystemFT.SelectObject[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < betSystemFT.SelectObject.Length; i++)
                {
                    if (CoinIndex == i)
                    {
                        betSystemFT.SelectObject[i].enabled = true;
                    }
                    else
                    {
                        betSystemFT.SelectObject[i].enabled = false;
                    }
                }
            }

        }
    }
}
