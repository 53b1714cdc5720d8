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
        obj.SetActive(true);
        obj.transform.localScale = Vector3.one;
    }

    public void iTwin_Close(GameObject obj, float time)
    {
        StartCoroutine(iTwin_Scale(obj, time));
    }

    IEnumerator iTwin_Scale(GameObject obj, float time)
    {
        for (float t = time; t > 0; t -= Time.deltaTime)
        {
            obj.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, t / time);
            yield return null;
        }
        obj.transform.localScale = Vector3.zero;
    }
}
