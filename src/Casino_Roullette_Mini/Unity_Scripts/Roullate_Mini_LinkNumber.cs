using UnityEngine;

public class Roullate_Mini_LinkNumber : MonoBehaviour
{
    public string MyName;
    public string LinkName;

    public string Link_Json_Data()
    {
        return LinkName;
    }
}
