/*
 * Animates a roulette ball along a chain of path points until it rests on the point named for the
 * winning number. BALL_START resets state, picks a starting lerp rate from a table keyed by
 * Roullate_Mini_Manager.Inst.Win_wheel_Number and Roullate_Mini_Spinner.Inst.itemNumber, and
 * resolves the stop point's name through LinkNumber_List. It then sets Ball_Ratation so Update
 * starts stepping. Update eases the ball toward one point at a time, advances when it is close,
 * loops the tail of the path and slows down after passing the point named "0". Both singletons
 * must hold the round's values before BALL_START runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class Roullate_Mini_Ball : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake wins.
    /// </summary>
    public static Roullate_Mini_Ball Inst;
    /// <summary>
    /// Ordered path the ball follows. Update indexes up to entry 149, so the list needs at least
    /// 150 points, and entries 113 through 149 form the repeating loop. Point names are compared
    /// with the stop location and with "0".
    /// </summary>
    public List<GameObject> Ball_Path_List;
    /// <summary>
    /// Index of the path point the ball is currently heading toward.
    /// </summary>
    int entryIndex;
    /// <summary>
    /// Gates Update. It stays true even after the ball parks on its stop point, because only
    /// Reset_Ball clears it.
    /// </summary>
    public bool Ball_Ratation;
    /// <summary>
    /// Lerp rate per second for every leg after the first; it drops by 0.5 per point once
    /// ballspeed_low is set.
    /// </summary>
    float bollSpeed;
    /// <summary>
    /// Set when the ball reaches the point named "0". It stays set until Reset_Ball, so every later
    /// point slows the ball further.
    /// </summary>
    bool ballspeed_low;
    public List<Roullate_Mini_LinkNumber> LinkNumber_List;
    /// <summary>
    /// Name of the path point where the ball parks, filled by BALL_START from Ball_Stop_Location.
    /// </summary>
    public string MyMoingLocation;
    public List<string> lastList;
    void Awake()
    {
        // Applies the same defaults as Reset_Ball and also publishes Inst.
        Inst = this;
        Ball_Ratation = false;
        ballspeed_low = false;
        entryIndex = 0;
        bollSpeed = 20f;
        MyMoingLocation = "";
    }

    void Update()
    {
        // Nothing moves until BALL_START sets the flag.
        if (!Ball_Ratation)
            return;

        // Only the target's x and y are used; z is pinned to -4 in both lerps and in the distance
        // check.
        Vector3 targetPos = Ball_Path_List[entryIndex].transform.localPosition;

         // The first leg uses rate 100: at 60 fps t is about 1.67, which Vector3.Lerp clamps to 1,
         // so the ball jumps straight onto the entry point.
         if (entryIndex == 0)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(targetPos.x, targetPos.y, -4f), Time.deltaTime * 100);
        }
        else
        {
            // Later legs close a fraction of the gap each frame: bollSpeed 20 at 60 fps gives t of
            // about 0.33, so roughly a third of the remaining distance per frame. Because Lerp
            // clamps t, a bollSpeed of zero or less leaves the ball where it is.
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(targetPos.x, targetPos.y, -4f), Time.deltaTime * (bollSpeed));
        }
        // A point counts as reached within 10 units, so the ball moves on before fully arriving
        // and the motion stays continuous.
        if (Vector3.Distance(transform.localPosition, new Vector3(targetPos.x, targetPos.y, -4f)) < 10f)
        {
            // Reaching the stop point ends advancement: entryIndex stops changing, the lerp keeps
            // pulling the ball onto that point every frame, and no slowdown is applied for it.
            if (MyMoingLocation.Equals(Ball_Path_List[entryIndex].name))
                return;
            // Passing the point named "0" turns on deceleration for the rest of the spin,
            // including this point's own step.
            if (Ball_Path_List[entryIndex].name.Equals("0"))
                ballspeed_low = true;


            // Slowdown is per point advanced, not per frame. Starting from 12, twenty-four more
            // points bring bollSpeed to 0.
            if (ballspeed_low)
            {
                bollSpeed -= 0.5f;
            }
            entryIndex++;

            // After the last point (index 149) the ball returns to index 113, so points 113 to 149
            // repeat until the stop point is found.
            if (entryIndex >= 150)
            {
                entryIndex = 113;
            }
        }

    }

    /// <summary>
    /// Starts one spin. Order matters: Reset_Ball restores speed 20 and clears the stop name, so
    /// running it after the other steps would undo them.
    /// </summary>
    public void BALL_START()
    {
        Reset_Ball();
        // Reads the win number and itemNumber, so both must already hold this round's values.
        Defin_Ball_Speed();
        MyMoingLocation = Ball_Stop_Location();
        Debug.Log("MY LOCATION :" + MyMoingLocation);
        // Set last so Update never runs with a stale speed or stop name.
        Ball_Ratation = true;
    }

    /// <summary>
    /// Picks the starting bollSpeed from a fixed table. The outer switch matches the winning number
    /// as text "0" to "36", and the inner one matches itemNumber 0, 10, 20 or 35. Example: win "5"
    /// with itemNumber 20 gives 19. Every table value lies between 9.5 and 19, below the default of
    /// 20. An itemNumber outside the four cases matches no inner case and leaves bollSpeed
    /// unchanged, which is 20 when called from BALL_START.
    /// </summary>
    void Defin_Ball_Speed()
    {
        switch (Roullate_Mini_Manager.Inst.Win_wheel_Number)
        {
            // Win "0" holds the slowest entries in the table: 9.5 for itemNumber 0 and for 35.
            case "0":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 9.5f; break;
                    case 10: bollSpeed = 14.5f; break;
                    case 20: bollSpeed = 11.5f; break;
                    case 35: bollSpeed = 9.5f; break;
                }
                break;
            case "1":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 13f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 13.5f; break;
                }
                break;
            case "2":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11f; break;
                    case 10: bollSpeed = 18f; break;
                    case 20: bollSpeed = 13.5f; break;
                    case 35: bollSpeed = 10.5f; break;
                }
                break;
            case "3":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 18.5f; break;
                    case 10: bollSpeed = 14f; break;
                    case 20: bollSpeed = 11.5f; break;
                    case 35: bollSpeed = 10f; break;
                }
                break;
            // Here itemNumber 0 and 35 share 10.5, as they share a value for several other
            // numbers.
            case "4":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10.5f; break;
                    case 10: bollSpeed = 18f; break;
                    case 20: bollSpeed = 13.5f; break;
                    case 35: bollSpeed = 10.5f; break;
                }
                break;
            // With itemNumber 20 this gives 19, one of the fastest starts in the table.
            case "5":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12.5f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 19f; break;
                    case 35: bollSpeed = 12.5f; break;
                }
                break;
            case "6":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11f; break;
                    case 10: bollSpeed = 10f; break;
                    case 20: bollSpeed = 14.5f; break;
                    case 35: bollSpeed = 11.5f; break;
                }
                break;
            case "7":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 17.5f; break;
                    case 10: bollSpeed = 12.5f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 17.5f; break;
                }
                break;
            case "8":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11.5f; break;
                    case 10: bollSpeed = 10.5f; break;
                    case 20: bollSpeed = 18f; break;
                    case 35: bollSpeed = 11.5f; break;
                }
                break;
            case "9":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 15.5f; break;
                    case 10: bollSpeed = 12f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 16f; break;
                }
                break;
            case "10":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12.5f; break;
                    case 10: bollSpeed = 10.5f; break;
                    case 20: bollSpeed = 18.3f; break;
                    case 35: bollSpeed = 12.5f; break;
                }
                break;
            case "11":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12f; break;
                    case 10: bollSpeed = 10.5f; break;
                    case 20: bollSpeed = 17f; break;
                    case 35: bollSpeed = 14f; break;
                }
                break;
            case "12":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 17.5f; break;
                    case 10: bollSpeed = 13.5f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 18.5f; break;
                }
                break;
            case "13":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11.5f; break;
                    case 10: bollSpeed = 10f; break;
                    case 20: bollSpeed = 16.5f; break;
                    case 35: bollSpeed = 11.5f; break;
                }
                break;
            case "14":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 15f; break;
                    case 10: bollSpeed = 11.5f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 15f; break;
                }
                break;
            case "15":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10.5f; break;
                    case 10: bollSpeed = 16f; break;
                    case 20: bollSpeed = 12.5f; break;
                    case 35: bollSpeed = 10f; break;
                }
                break;
            case "16":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12.5f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 14f; break;
                }
                break;
            case "17":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11f; break;
                    case 10: bollSpeed = 19f; break;
                    case 20: bollSpeed = 14.5f; break;
                    case 35: bollSpeed = 11f; break;
                }
                break;
            case "18":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 16f; break;
                    case 10: bollSpeed = 12.5f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 17f; break;
                }
                break;
            case "19":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10f; break;
                    case 10: bollSpeed = 17f; break;
                    case 20: bollSpeed = 12.5f; break;
                    case 35: bollSpeed = 10.5f; break;
                }
                break;
            // With itemNumber 35 this gives 15, so after "0" the ball can pass 30 more points
            // before bollSpeed reaches zero.
            case "20":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 14f; break;
                    case 10: bollSpeed = 11.5f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 15f; break;
                }
                break;
            case "21":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10f; break;
                    case 10: bollSpeed = 17.5f; break;
                    case 20: bollSpeed = 12.5f; break;
                    case 35: bollSpeed = 10.5f; break;
                }
                break;
            case "22":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 15.5f; break;
                    case 10: bollSpeed = 12f; break;
                    case 20: bollSpeed = 10.5f; break;
                    case 35: bollSpeed = 16.5f; break;
                }
                break;
            case "23":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 18f; break;
                    case 35: bollSpeed = 12.5f; break;
                }
                break;
            case "24":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 12.5f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 13f; break;
                }
                break;
            case "25":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10.5f; break;
                    case 10: bollSpeed = 18f; break;
                    case 20: bollSpeed = 14f; break;
                    case 35: bollSpeed = 11f; break;
                }
                break;
            // Win "26" starts at 19 for itemNumber 0 but at 11.7 for itemNumber 20.
            case "26":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 19f; break;
                    case 10: bollSpeed = 14.5f; break;
                    case 20: bollSpeed = 11.7f; break;
                    case 35: bollSpeed = 13.5f; break;
                }
                break;
            case "27":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11.5f; break;
                    case 10: bollSpeed = 10f; break;
                    case 20: bollSpeed = 15.5f; break;
                    case 35: bollSpeed = 11.5f; break;
                }
                break;
            case "28":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 18f; break;
                    case 10: bollSpeed = 12.7f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 18.3f; break;
                }
                break;
            case "29":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 16.5f; break;
                    case 10: bollSpeed = 12.5f; break;
                    case 20: bollSpeed = 11f; break;
                    case 35: bollSpeed = 17.3f; break;
                }
                break;
            case "30":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11f; break;
                    case 10: bollSpeed = 10.5f; break;
                    case 20: bollSpeed = 17.5f; break;
                    case 35: bollSpeed = 12f; break;
                }
                break;
            case "31":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 15f; break;
                    case 10: bollSpeed = 11.5f; break;
                    case 20: bollSpeed = 10.5f; break;
                    case 35: bollSpeed = 15.5f; break;
                }
                break;
            case "32":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 10.3f; break;
                    case 10: bollSpeed = 15.5f; break;
                    case 20: bollSpeed = 12f; break;
                    case 35: bollSpeed = 10f; break;
                }
                break;
            case "33":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 13.5f; break;
                    case 10: bollSpeed = 11f; break;
                    case 20: bollSpeed = 10f; break;
                    case 35: bollSpeed = 14f; break;
                }
                break;
            case "34":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11f; break;
                    case 10: bollSpeed = 19f; break;
                    case 20: bollSpeed = 14.5f; break;
                    case 35: bollSpeed = 11f; break;
                }
                break;
            case "35":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 18f; break;
                    case 10: bollSpeed = 14.5f; break;
                    case 20: bollSpeed = 11.5f; break;
                    case 35: bollSpeed = 18.7f; break;
                }
                break;
            case "36":
                switch (Roullate_Mini_Spinner.Inst.itemNumber)
                {
                    case 0: bollSpeed = 11.5f; break;
                    case 10: bollSpeed = 10.5f; break;
                    case 20: bollSpeed = 16.5f; break;
                    case 35: bollSpeed = 11.5f; break;
                }
                break;
            // Any other text, including "00", lands here and keeps the default rate of 20; a null
            // Win_wheel_Number also lands here, because a switch on a null string matches no case.
            default:
                bollSpeed = 20;
                break;
        }
    }


    /// <summary>
    /// Returns every movement field to its idle value. It does not move the ball, so the ball stays
    /// where the last spin left it until SET_BALL_ON_START or the next spin's first leg repositions
    /// it.
    /// </summary>
    public void Reset_Ball()
    {
        Ball_Ratation = false;
        ballspeed_low = false;
        entryIndex = 0;
        bollSpeed = 20f;
        MyMoingLocation = "";
    }

    /// <summary>
    /// Snaps the ball onto the path point whose name equals ballNo and keeps the ball's own z. With
    /// duplicate names the last match wins; with no match the ball does not move. No spin state
    /// changes, so this can place the ball between spins.
    /// </summary>
    public void SET_BALL_ON_START(string ballNo)
    {
        for (int i = 0; i < Ball_Path_List.Count; i++)
        {
            if (ballNo.Equals(Ball_Path_List[i].name))
            {
                base.transform.localPosition = new Vector3(Ball_Path_List[i].transform.localPosition.x,
                       Ball_Path_List[i].transform.localPosition.y, base.transform.localPosition.z);
            }

        }
    }

    /// <summary>
    /// Looks up the winning number in LinkNumber_List by MyName and returns that entry's
    /// Link_Json_Data result, which Update compares with path point names. The scan does not stop
    /// early, so the last match wins; with no match the result is an empty string.
    /// </summary>
    public string Ball_Stop_Location()
    {
        Debug.Log("WheelNumber :::" + Roullate_Mini_Manager.Inst.Win_wheel_Number);
        string stopLocation = "";
        for (int i = 0; i < LinkNumber_List.Count; i++)
        {
            if (LinkNumber_List[i].MyName.Equals(Roullate_Mini_Manager.Inst.Win_wheel_Number))
            {
                stopLocation = LinkNumber_List[i].Link_Json_Data();
            }
        }
        return stopLocation;
    }


}
