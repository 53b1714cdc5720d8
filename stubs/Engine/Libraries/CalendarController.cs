// Stands in for the calendar asset on the 3D zero roulette's info screen (the CalendarController object): the user types the
// picked date (d/M/yyyy) into its InputField, and it goes into the date Text it stands beside, the one nearest to it in x.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CalendarController : MonoBehaviour
{
    [SerializeField] Text[] Dates;

    void Update()
    {
        var picked = GetComponent<InputField>();
        if (picked.text == "") return;
        Dates.OrderBy(t => Math.Abs(t.transform.localPosition.x - transform.localPosition.x)).First().text = picked.text;
        picked.text = "";
    }
}
