/*
 * Fills one row of either the round-result history or the player's own bet history. A drawn number
 * below 5 is labelled Small, otherwise Big; 0 and 5 use the two-image display and all other
 * numbers the single image, tinted from the colors list, which needs at least three entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Color_GameHistory : MonoBehaviour
{
    [Header("------------Game History-----------")]
    [SerializeField] private Text gameIdTxt;
    [SerializeField] private Text wonTxt;
    [SerializeField] private Text size;
    [SerializeField] private Image singleImage;
    [SerializeField] private Image double_1_Image;
    [SerializeField] private Image double_2_Image;

    [SerializeField] private GameObject singleObject;
    [SerializeField] private GameObject doubleObjcet;

    [SerializeField] List<Color> colors;

    [Header("------------My History-----------")]
    [SerializeField] private Text userIdTxt;
    [SerializeField] private Text gIdTxt;
    [SerializeField] private Text betTxt;
    [SerializeField] private Text winTxt;

    internal void SetGameHistoryObject(string gameId, int wonNumber)
    {
        gameIdTxt.text = gameId;
        wonTxt.text = wonNumber.ToString();

        if(wonNumber < 5)
        {
            size.text = "Small";
        }else
        {
            size.text = "Big";
        }

        // 0 pairs colors[2] with colors[1], and 5 pairs colors[0] with colors[1].
        if(wonNumber == 0 || wonNumber == 5)
        {
            singleObject.SetActive(false);
            doubleObjcet.SetActive(true);

            if(wonNumber == 0)
            {
                double_1_Image.color = colors[2];
                double_2_Image.color = colors[1];
            }
            else
            {
                double_1_Image.color = colors[0];
                double_2_Image.color = colors[1];
            }
        }
        else
        {
            doubleObjcet.SetActive(false);
            singleObject.SetActive(true);

            // Odd numbers 1, 3, 7 and 9 get colors[0]; the rest (2, 4, 6, 8, or anything outside 0
            // to 9) get colors[2]. Example: 7 shows Big with a single colors[0] image.
            switch (wonNumber)
            {
                case 1:
                case 3:
                case 7:
                case 9:
                    singleImage.color = colors[0];
                    break;
                default:
                    singleImage.color = colors[2];
                    break;
            }
        }
    }

    /// <summary>
    /// The user column always shows the current player's name from DataManager, whatever row is
    /// passed in.
    /// </summary>
    internal void SetMyHistoryObject(string gameId, string bet, string won)
    {
        userIdTxt.text = DataManager.Instance.userName;
        gIdTxt.text = gameId;
        betTxt.text = bet;
        winTxt.text = won;
    }
}
