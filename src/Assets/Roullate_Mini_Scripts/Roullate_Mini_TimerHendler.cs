/*
 * Runs the betting countdown, made of a label counting down whole seconds and a fill bar that
 * grows each frame. StartTimerAnim resets any running timer, sets both parts from the start and
 * end values, and begins a repeating one-second Time_Count. Update advances the bar until
 * Current_Ammount passes End_Ammount, then resets everything. Once the count reaches 10 or below,
 * Time_Count sends the bet if none has been placed, plays a warning sound once and disables the
 * betting buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_TimerHendler : MonoBehaviour
{
    public static Roullate_Mini_TimerHendler Inst;

    public bool Timer_flag;
    public float Current_Ammount, End_Ammount,TimerCountEndAmount;
    internal bool lastTenSoundPlayed;

    [SerializeField] Text TXT_Timer_Counter;
    [SerializeField] Image FillerIMG;


    public float speed = 1;



    private void Start()
    {
        Inst = this;
    }

    internal void  StartTimerAnim(float startTimer,float endTimer,bool rejoin)
    {

        // Cancels any earlier Time_Count repeat first, so two countdowns never decrement together.
        reset_turn_timer();

        if(rejoin)
        {
            // On rejoin startTimer is read as the seconds left. For example, end 30 and start 12
            // shows 12 on the label, and the bar resumes from 18 of 30.
            Current_Ammount = (endTimer - startTimer);
            TimerCountEndAmount = startTimer; 
            FillerIMG.fillAmount = (startTimer / endTimer);
        }
        else
        {
            TimerCountEndAmount =endTimer;
            Current_Ammount = startTimer;
        }

        End_Ammount = endTimer;
        Timer_flag = true;
        lastTenSoundPlayed  = false;
        TXT_Timer_Counter.text = TimerCountEndAmount.ToString();
        InvokeRepeating("Time_Count", 1, 1f);
      
    }


    private void Update()
    {
        if (Timer_flag)
        {
            if (Current_Ammount <= End_Ammount)
            {
                Current_Ammount += speed * Time.deltaTime;
                FillerIMG.fillAmount = (Current_Ammount / End_Ammount);
            }
            else
            {
                reset_turn_timer();
            }
        }

    }





    void Time_Count()
    {
        if(TimerCountEndAmount>0)
        {
            TimerCountEndAmount--;

            TXT_Timer_Counter.text = TimerCountEndAmount.ToString();

            // For example, with end 30 and no rejoin, ticks begin after one second, and this first
            // fires on the 20th tick, when the label shows 10.
            if((TimerCountEndAmount<=10) && Roullate_Mini_Manager.Inst.BetPlaced==false)
            {
                Roullate_Mini_Manager.Inst.BET_SEND();
            }

            if (TimerCountEndAmount<=10)
            {
                if(lastTenSoundPlayed==false)
                {
                    lastTenSoundPlayed = true;
                    Roullate_Mini_SoundManager.Inst.PlaySFX_SPIN(5);
                }
              

                // This is called again on every tick from 10 down to 1.
                Roullate_Mini_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);

            }
        }
        else
        {
            TXT_Timer_Counter.text = (0).ToString();

            CancelInvoke("Time_Count");
        }

      

    }





    public void reset_turn_timer()
    {
        CancelInvoke("Time_Count");
        TXT_Timer_Counter.text = (0).ToString();

        Timer_flag = false;
        lastTenSoundPlayed = false;
        FillerIMG.fillAmount = 0;
        Current_Ammount = 0;
        TimerCountEndAmount = 0;
        End_Ammount = 0;
    }



}
