/*
 * While a pointer is held down on this object, OnHoldClicked first fires after half a second and
 * then every 0.2 seconds until release cancels the repeat.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class HoldClickableButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public event Action OnHoldClicked;

    public void OnPointerDown(PointerEventData eventData)
    {
        InvokeRepeating(nameof(HoldClick), 0.5f, 0.2f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CancelInvoke(nameof(HoldClick));
    }

    void HoldClick()
    {
        OnHoldClicked?.Invoke();
    }
}
