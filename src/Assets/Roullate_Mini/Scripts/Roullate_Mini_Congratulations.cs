/*
 * Shows the win popup. OPEN_CONGRATS writes the amount, then opens the popup through
 * GS.Inst.iTwin_Open after a one-second Invoke delay. CLOSE_CONGRATS empties the text and closes
 * it over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Roullate_Mini_Congratulations : MonoBehaviour
{
    public static Roullate_Mini_Congratulations Inst;

    [SerializeField] Text TXT_WON_AMOUNT;
    void Start()
    {
        Inst = this;
    }

    public void OPEN_CONGRATS(string amount)
    {
     
        TXT_WON_AMOUNT.text = amount ;

        // Invoke looks the method up by its string name, so renaming OPEN_CONGO stops the popup
        // from opening without a compile error.
        Invoke("OPEN_CONGO",1f);
    }

    void OPEN_CONGO()
    {
        GS.Inst.iTwin_Open(this.gameObject);
    }

    public void CLOSE_CONGRATS()
    {
        TXT_WON_AMOUNT.text = "";

        GS.Inst.iTwin_Close(this.gameObject,0.3f);
    }
}
