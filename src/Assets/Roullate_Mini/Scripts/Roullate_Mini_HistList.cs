/*
 * Runs one entry in the results list. Awake takes the Text on this object and the Image two levels
 * under child 0. OPEN_X_IMAGE shows child 0 with the given sprite, and HIDE_X_IMAGE hides it by
 * scaling it to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_HistList : MonoBehaviour
{
    public static Roullate_Mini_HistList Inst;

    public Text TxtMyNumber;
    [SerializeField] Image MyXImage;
    private void Awake()
    {
        Inst = this;
        TxtMyNumber = this.GetComponent<Text>();
        MyXImage = this.transform.GetChild(0).GetChild(0).GetComponent<Image>();
    }
    public void OPEN_X_IMAGE(Sprite sprite_IMG)
    {
        this.transform.GetChild(0).localScale = Vector3.one;

        MyXImage.sprite = sprite_IMG;

    }

    public void HIDE_X_IMAGE()
    {
        this.transform.GetChild(0).localScale = Vector3.zero;
    }
}
