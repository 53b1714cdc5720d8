/*
 * Re-places a stored bet: it selects the stored chip prefab and amount on BetsystemR, with the
 * amount truncated to a whole number. It then runs BetAddclick on the target object's BetButtonsR.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
namespace RoulletGreen
{
    public class ReplaceBetStore : MonoBehaviour
    {
        public GameObject CurrentOBjects;
        public GameObject Prefeb;
        public float Amount;

        public void ReplaceBetClick()
        {
            BetsystemR.Instance.CurrentCoinSelect = Prefeb;
            BetsystemR.Instance.CurrentBetAmount = (int)Amount;

            CurrentOBjects.GetComponent<BetButtonsR>().BetAddclick();

        }

    }
}
