/*
 * Publishes itself as Inst in Awake and holds the character set used to strip double quotes.
 */
using UnityEngine;

public class Casino_Config : MonoBehaviour
{
    public static Casino_Config Inst;

    void Awake()
    {
        Inst = this;
    }

    internal char[] trim_char_arry = new char[] { '"' };
}
