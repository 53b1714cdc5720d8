/*
 * Shows the rule image while the pointer hovers over this UI element and hides it when the pointer
 * leaves; the scene needs an EventSystem for these events to arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RMGameRouls : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
	public Image RuleImage;
    public void OnPointerEnter(PointerEventData eventData)
    {
        RuleImage.gameObject.SetActive(true);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        RuleImage.gameObject.SetActive(false);
    }
}
