using System.Collections.Generic;
using UnityEngine;

public class Roullate_Mini_LinkNumber : MonoBehaviour
{
    public string MyName;

    // The ring of Ball_Path_List (113..149) is named by the pockets of the wheel at rest; the wheel stops turned by itemNumber pockets.
    public string Link_Json_Data()
    {
        List<GameObject> ring = Roullate_Mini_Ball.Inst.Ball_Path_List.GetRange(113, 37);
        int i = ring.FindIndex(n => n.name == MyName) - Roullate_Mini_Spinner.Inst.itemNumber;
        return ring[(i + 37) % 37].name;
    }
}
