using UnityEngine;
using UnityEngine.UI;

public class DemoScripts : MonoBehaviour
{
    public GameObject[] GamePanels;
    public void SlotButtonClick(int Counter)
    {
        for (var i = 0; i < GamePanels.Length; i++)
        {

            GamePanels[i].SetActive(false);
            if (i == Counter)
            {
                GamePanels[i].SetActive(true);
            }
        }

    }
}
