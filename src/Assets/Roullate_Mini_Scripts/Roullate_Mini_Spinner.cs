/*
 * Spins the wheel image to a randomly chosen pocket with an eased rotation. AutomaticStartSpinner
 * picks the target, starts the ball and runs SpinTheWheel. SpinTheWheel starts the spin sound and
 * the result display, then drives the z angle along the first animation curve until its timer
 * reaches 75, and finally snaps to the exact target angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_Spinner : MonoBehaviour
{

    public static Roullate_Mini_Spinner Inst;

    public List<AnimationCurve> animationCurves;
    public RectTransform Spin_Rect;
    bool spinning;

    float anglePerItem;
    int fullTurns;
    public int itemNumber;

    int[] RandItem = { 0, 10, 20, 35 };


    private void Start()
    {
        Inst = this;
        spinning = false;
        // 37 pockets, so each spans about 9.73 degrees.
        anglePerItem = 360f / 37;

    }


    /// <summary>
    /// Only picks the turn count and target here; nothing is started.
    /// </summary>
    public void REJOIN_SPIN(int time)
    {
        fullTurns = 5;
        itemNumber = RandItem[Random.Range(0, RandItem.Length)];
    }



    public void AutomaticStartSpinner(int time)
    {

        fullTurns = 5;

        itemNumber = RandItem[Random.Range(0, RandItem.Length)];
        // For example, item 10 gives 1800 + 10 × 9.73 ≈ 1897.3 degrees.
        float _MaxAngle = (360 * fullTurns) + ((itemNumber) * anglePerItem);

        Roullate_Mini_Ball.Inst.BALL_START();

        StartCoroutine(SpinTheWheel(75f, _MaxAngle));
    }



    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(1);

        Roullate_Mini_ResultSpinner.Inst.Result_Anim_Start(Roullate_Mini_Manager.Inst.Win_wheel_Number);


        spinning = true;
        float timer = 0.0f;
        float startAngle = Spin_Rect.eulerAngles.z;
        // Made relative to the current angle so the wheel ends at the absolute target however far
        // it had turned before.
        maxAngle = maxAngle - startAngle;

        int animationCurveNumber = 0;

        while (timer < time)
        {

            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);

            Spin_Rect.eulerAngles = new Vector3(58f, 0f, angle + startAngle);

            // The timer gains 9 units per second below 65 and 6 above that, so reaching 75 takes
            // about 65/9 ≈ 7.2 s plus 10/6 ≈ 1.7 s, roughly 8.9 s in all.
            timer += ((timer < 65) ? 0.15f : 0.1f) * 60 * Time.deltaTime; // steps set per frame at the app's 60 fps
            yield return 0;


        }

        Spin_Rect.eulerAngles = new Vector3(58f, 0f, maxAngle + startAngle);


        spinning = false;

        Roullate_Mini_SoundManager.Inst.StopSFX();
    }


}
