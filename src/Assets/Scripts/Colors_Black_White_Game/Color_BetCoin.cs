/*
 * A chip selector: clicking it sets the bet system's current chip amount, scales the CoinsButtons
 * entry at this chip's index to 1.1 and resets every other entry to scale 1. A chip marked
 * isDefault selects itself in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Color_BetCoin : MonoBehaviour
{
    public float Amount;
    public Button Click;
    public int index;
    public bool isDefault;
    // Start is called before the first frame update
    void Start()
    {
        Click.onClick.AddListener(ClickFunction);
        if(isDefault)
        {
            ClickFunction();
        }
    
    }

    void ClickFunction()
    {
        Color_BetSystem.Instance.CurrentCointAmount = Amount;
        SoundManager.Instance.CoinSoundPlay();
        for (int i = 0; Color_BetSystem.Instance.CoinsButtons.Count > i; i++)
        {
            if (i == index)
            {
                Color_BetSystem.Instance.CoinsButtons[i].transform.localScale =
                    new Vector3(1.1f, 1.1f, 1);
            }else
            {
                Color_BetSystem.Instance.CoinsButtons[i].transform.localScale =
                    new Vector3(1, 1, 1);
            }
        }
    }
}
