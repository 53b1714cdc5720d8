/*
 * Scales the background once at start by the ratio of the canvas's real size to 1920×1080, each
 * axis separately; a 2560×1080 canvas gives x 1.333 and y 1.
 */
using UnityEngine;

public class SWCanvasSizeHandler : MonoBehaviour
{
    public RectTransform mainCanvasRect;
    [SerializeField]
    private RectTransform bgObj;
    public Vector2 DefaultsizeCanvas = new Vector2(1920f, 1080f);

    private void Start()
    {
        SetAllObject();
    }

    private void SetAllObject()
    {
        float scaleX = mainCanvasRect.rect.width / DefaultsizeCanvas.x;
        float scaleY = mainCanvasRect.rect.height / DefaultsizeCanvas.y;
        bgObj.localScale = new Vector3(scaleX, scaleY, 1f);
    }
}
