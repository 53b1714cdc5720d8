/*
 * Holds Inspector references to green, red and white labels and their objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastWinTestScreen : MonoBehaviour
{
    public Text greenText;
    public Text redtext;
    public Text Whitetext;

    public GameObject Green;
    public GameObject Red;
    public GameObject White;
}
