/*
 * Sets a GameObject's scale to one at once, or shrinks it to zero over time in a coroutine; Inst
 * holds the last-awoken instance.
 */
using System.Collections;
using UnityEngine;

public class GS : MonoBehaviour
{
    public static GS Inst;

    void Awake()
    {
        Inst = this;
    }

    public void iTwin_Open(GameObject obj)
    {
        obj.transform.localScale = Vector3.one;
    }

    public void iTwin_Close(GameObject obj, float time)
    {
        StartCoroutine(iTwin_Scale(obj.transform, obj.transform.localScale, time));
    }

    IEnumerator iTwin_Scale(Transform obj, Vector3 from, float time)
    {
        // t / time falls from 1 toward 0, and a time of 0 skips the loop.
        for (float t = time; t > 0; t -= Time.deltaTime)
        {
            obj.localScale = Vector3.Lerp(Vector3.zero, from, t / time);
            yield return null;
        }
        obj.localScale = Vector3.zero;
    }
}
