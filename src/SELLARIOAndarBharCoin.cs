/*
 * A selectable bet chip: clicking it sets the bet system's current chip amount and shows only the
 * highlight whose index equals Counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SELLARIOAndarBharCoin : MonoBehaviour
{
    public float Amount;
    public Button Click;
    public int Counter;
    public bool isDefault;
    private void Start()
    {
        Click.onClick.AddListener(ClickFunction);
        // A chip marked as default selects itself on start, so a value is already set before the
        // first click.
        if (isDefault)
        {
            ClickFunction();
        }
    }

    void ClickFunction()
    {
        SELLARIOAndarBaharBetsystem.Instance.CurrentCointAmount = Amount;
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.CoinSelectSoundPlay();
        }
        // Counter must match this chip's position in CoinsHighLights; if it is out of range, every
        // highlight is turned off.
        for (int i = 0; SELLARIOAndarBaharBetsystem.Instance.CoinsHighLights.Count > i; i++)
        {
            if (i == Counter)
            {
                SELLARIOAndarBaharBetsystem.Instance.CoinsHighLights[i].SetActive(true);
            }
            else
            {
                SELLARIOAndarBaharBetsystem.Instance.CoinsHighLights[i].SetActive(false);
            }
        }
    }
}
