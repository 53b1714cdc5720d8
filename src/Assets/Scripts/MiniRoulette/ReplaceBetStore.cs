/*
 * Stores one earlier bet as a button object, a chip prefab and an amount, and places it again on
 * click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReplaceBetStore : MonoBehaviour
{

    public GameObject CurrentOBjects = null;
    public GameObject Prefeb = null;
    public float Amount;
    //Roullet
    public bool MINI;
    public bool FUN;
    public bool ROULLET;
    public bool isReplaceBetAdd;
    public void ReplaceBetClick()
    {
        // Only the MINI mode does anything here.
        if (MINI)
        {
            Betsystem.Instance.CurrentCoinSelect = Prefeb;
            // Amount is cut to an int, so 2.9 places a bet of 2.
            Betsystem.Instance.CurrentBetAmount = (int)Amount;
            CurrentOBjects.GetComponent<BetButtons>().BetAddclick();
            // The selection is cleared after the replay, so the next table click needs a newly
            // chosen chip.
            Betsystem.Instance.CurrentCoinSelect = null;
            Betsystem.Instance.CurrentBetAmount = 0;
        }
    }
}
