/*
 * Shows one game panel at a time: the panel at the given index stays active and every other panel
 * is hidden, so an out-of-range index hides them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoScripts : MonoBehaviour
{
    public GameObject[] GamePanels;
    public void SlotButtonClick(int panelIndex)
    {
        for (var i = 0; i < GamePanels.Length; i++)
        {

            GamePanels[i].SetActive(false);
            if (i == panelIndex)
            {
                GamePanels[i].SetActive(true);
            }
        }

    }
}
