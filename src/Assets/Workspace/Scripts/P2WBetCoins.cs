/*
 * Selects a coin value by storing this coin's Amount as the stake that bet spots charge, playing a
 * selection sound and highlighting the coin among P2WGM's coin buttons. The coin marked as default
 * selects itself at start, so a stake value exists before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class P2WBetCoins : MonoBehaviour
{
    public float Amount;
    public Button Click;
    public int Counter;
    public bool isDefault;
    void Start()
    {
        Click = gameObject.GetComponent<Button>();
        Click.onClick.AddListener(ClickFunction);
        if (isDefault)
        {
            ClickFunction();
        }
    }

    private void ClickFunction()
    {
        P2WBetsystemPW.Instance.CurrentCointAmount = Amount;
        SoundManager.Instance.CoinSelectSoundPlay();
        // Counter is this coin's index in CoinsButtons. The matching entry is enlarged to 1.1 with
        // its first child shrunk to 0.9, and every other coin is reset to scale 1, so only one
        // coin appears selected.
        for (int i = 0; P2WGM.Instance.CoinsButtons.Length > i; i++)
        {
            if (i == Counter)
            {
                P2WGM.Instance.CoinsButtons[i].transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                P2WGM.Instance.CoinsButtons[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            }
            else
            {
                P2WGM.Instance.CoinsButtons[i].transform.localScale = new Vector3(1f, 1f, 1f);
                P2WGM.Instance.CoinsButtons[i].transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }
}
