/*
 * Runs the roulette ball's landing and the hand-off to the next round, reading and writing nearly
 * all shared round state through the RouletteMiniGA.Instance singleton. While GetStartBool is set,
 * Update adds frame time into timer. Trigger contacts count only while RotateStart is set and the
 * wheel animation speed is at or below 0.25. Touching the target's stop collider slows the wheel
 * further, and touching its number collider lands the ball, shows the result, records history and
 * schedules WaitForNextSpin. WaitForNextSpin then resets the table, and in auto mode it rebuys the
 * previous bet and starts the next spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
    /// <summary>
    /// Delay before WaitForNextSpin, computed on landing as 13 minus the seconds counted in timer.
    /// </summary>
    float RemaningTime;
    /// <summary>
    /// Lets Update add frame time to timer; it is cleared when the ball lands.
    /// </summary>
    public bool GetStartBool = false;
    /// <summary>
    /// Seconds counted since GetStartBool was set; zeroed again in WaitForNextSpin.
    /// </summary>
    float timer;
    /// <summary>
    /// Points at the shared WinNumberPrefeb marker once the ball lands; WaitForNextSpin later hides
    /// it through this field.
    /// </summary>
    GameObject Prefeb;
    void Start()
    {

    }


    void Update()
    {
        if (GetStartBool)
            Timer();
    }

    public void Timer()
    {
        timer += Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Contacts while the wheel spins faster than 0.25 are ignored, so the ball can only settle
        // once the wheel has slowed.
        if (RouletteMiniGA.Instance.RotateStart && RouletteMiniGA.Instance.TargetPointAnimation.speed <= 0.25f)
        {
            // Colliders are matched by GameObject name, and both collider arrays are indexed by
            // the target number. Setting the speed to 0.1 makes the wheel creep the last stretch
            // into the number collider.
            if (collision.gameObject.name == RouletteMiniGA.Instance.StopNumberColliders[RouletteMiniGA.Instance.GetNumberToStop].gameObject.name)
            {
                RouletteMiniGA.Instance.TargetPointAnimation.speed = 0.1f;
                Debug.Log(RouletteMiniGA.Instance.TargetPointAnimation.speed);

            }

            if (collision.gameObject.name == RouletteMiniGA.Instance.NumberColliders[RouletteMiniGA.Instance.GetNumberToStop].gameObject.name)
            {
                SoundManager.Instance.BallSoundPlay();
                // Clearing both flags stops the timer and makes later trigger contacts fail the
                // RotateStart check, so the landing runs once per spin.
                GetStartBool = false;
                RouletteMiniGA.Instance.RotateStart = false;
                int getCurrentIndex = RouletteMiniGA.Instance.GetNumberToStop;
                // Parenting the ball to the winning number's collider at zero local offset keeps
                // it seated in that pocket as the wheel moves.
                gameObject.transform.parent = RouletteMiniGA.Instance.NumberColliders[getCurrentIndex].transform;
                gameObject.transform.localPosition = new Vector3(0, 0, 0);
                RouletteMiniGA.Instance.CloneImage.sprite = RouletteMiniGA.Instance.ScreenshotImage[getCurrentIndex];
                RouletteMiniGA.Instance.CloneImage.enabled = true;
                RouletteMiniGA.Instance.LastWinNumber(true);
                // The single win marker is moved under the winning number, with a fixed scale and
                // an offset of (15, 85, 0) in that number's local space.
                Prefeb = RouletteMiniGA.Instance.WinNumberPrefeb;
                Prefeb.transform.parent = RouletteMiniGA.Instance.Numbers[getCurrentIndex].transform;
                Prefeb.transform.localScale = new Vector3(1, 1, 1);
                Prefeb.transform.localPosition = new Vector3(15, 85, 0);
                Prefeb.gameObject.SetActive(true);
                SoundManager.Instance.WinSoundPlay(getCurrentIndex);
                SoundManager.Instance.Wheel2SoundPlay();
                if (RouletteMiniGA.Instance.WinAmount > 0)
                {
                    RouletteMiniGA.Instance.TotaleWin.color = Color.green;
                }
                else
                {
                    RouletteMiniGA.Instance.TotaleWin.color = Color.white;
                }

                // The colour comes from membership in RedText or WhiteText, and 0 uses the third
                // colour. A number found in neither list and not 0 leaves WinNumber unchanged.
                for (int i = 0; i < RouletteMiniGA.Instance.RedText.Length; i++)
                {
                    if (RouletteMiniGA.Instance.RedText[i] == getCurrentIndex)
                    {
                        RouletteMiniGA.Instance.WinNumber.color = RouletteMiniGA.Instance.NumbersColors[0];
                        RouletteMiniGA.Instance.WinNumber.text = getCurrentIndex.ToString();
                    }
                }
                for (int i = 0; i < RouletteMiniGA.Instance.WhiteText.Length; i++)
                {
                    if (RouletteMiniGA.Instance.WhiteText[i] == getCurrentIndex)
                    {
                        RouletteMiniGA.Instance.WinNumber.color = RouletteMiniGA.Instance.NumbersColors[1];
                        RouletteMiniGA.Instance.WinNumber.text = getCurrentIndex.ToString();
                    }
                }
                if (getCurrentIndex == 0)
                {
                    RouletteMiniGA.Instance.WinNumber.color = RouletteMiniGA.Instance.NumbersColors[2];
                    RouletteMiniGA.Instance.WinNumber.text = getCurrentIndex.ToString();
                }
                Debug.Log("wwwwwwwwwwwww  " + RouletteMiniGA.Instance.WinAmount.ToString());
                RouletteMiniGA.Instance.TotaleWin.text = RouletteMiniGA.Instance.WinAmount.ToString();
                Debug.Log("wwwwwwwwwwwww  " + RouletteMiniGA.Instance.WinAmount.ToString());
                RouletteMiniGA.Instance.RotationWheelBall.SetActive(true);
                RouletteMiniGA.Instance.WinTextGameObject.SetActive(true);
                RouletteMiniGA.Instance.LastNumberShow.SetActive(true);
                // For example, if the ball lands 9.5 seconds after the timer started, the next
                // round is invoked 3.5 seconds later, so rounds stay about 13 seconds apart.
                RemaningTime = (13 - timer);
                // History is written only when a hand id exists, and the id is then emptied so the
                // same hand is not recorded twice.
                if (RouletteMiniGA.Instance.handId.Length > 0)
                {
                    RouletteMiniGA.Instance.LoadNewHistory(RouletteMiniGA.Instance.totalAmountInTable, RouletteMiniGA.Instance.WinAmount, getCurrentIndex);
                    RouletteMiniGA.Instance.handId = "";
                }
                RouletteMiniGA.Instance.lastNumber = getCurrentIndex;
                RouletteMiniGA.Instance.AfterCompleteRotation();
                Invoke("WaitForNextSpin", RemaningTime);
                Betsystem.Instance.WinBetReset();

            }
        }
    }

    /// <summary>
    /// Reopens betting for a new round: it restarts the game timer, restores the wheel speed to 1,
    /// shows the controls, empties the table total and zeroes timer. Win or lose sound is chosen
    /// from WinAmount before WinAmount is reset to 0.
    /// </summary>
    public void WaitForNextSpin()
    {
        RouletteMiniGA.Instance.TitleSpriteCall(0);
        RouletteMiniGA.Instance.StartGameTimer();
        RouletteMiniGA.Instance.TimerText.gameObject.SetActive(true);
        RouletteMiniGA.Instance.TargetPointAnimation.speed = 1;
        RouletteMiniGA.Instance.HomeButton.gameObject.SetActive(true);
        RouletteMiniGA.Instance.BetCansleButton.gameObject.SetActive(true);
        RouletteMiniGA.Instance.BetCancelButton.gameObject.SetActive(true);
        RouletteMiniGA.Instance.totalAmountInTable = 0;
        RouletteMiniGA.Instance.TotalTextUpdate();
        timer = 0;
        RouletteMiniGA.Instance.JoinCall();
        if (!RouletteMiniGA.Instance.WithoutTimer)
        {
            SoundManager.Instance.clockSoundPlay();
            RouletteMiniGA.Instance.ConfirmButton.GetComponent<Image>().sprite = RouletteMiniGA.Instance.ConfirmSprite;
            RouletteMiniGA.Instance.ConfirmButton.gameObject.SetActive(true);
            RouletteMiniGA.Instance.StopBetting = false;
            if (RouletteMiniGA.Instance.WinAmount == 0)
            {
                RouletteMiniGA.Instance.WinAmount = 0;
                SoundManager.Instance.LoseRoulletSoundPlay();
            }
            else
            {
                RouletteMiniGA.Instance.WinAmount = 0;
                SoundManager.Instance.WInRoulletSoundPlay();
            }
        }
        // Without the round timer, a positive AutoCouner drives auto play. The previous bet is
        // replaced and a spin is started one second later through CallBetAuto.
        if (RouletteMiniGA.Instance.WithoutTimer)
        {
            RouletteMiniGA.Instance.StopBetting = false;
            if (RouletteMiniGA.Instance.WinAmount != 0)
            {
                SoundManager.Instance.WInRoulletSoundPlay();
            }
            else
            {
                SoundManager.Instance.LoseRoulletSoundPlay();
            }
            RouletteMiniGA.Instance.WinAmount = 0;
            if (RouletteMiniGA.Instance.AutoCouner > 0)
            {
                RouletteMiniGA.Instance.AutoPanel.SetActive(true);

                // When credit cannot cover the previous bet, auto play is cancelled and the spin
                // button is restored. The early return skips the ReplaceBetButton check below.
                if (RouletteMiniGA.Instance.TotalAmountInpreBet > DataManager.Instance.creditPoint)
                {
                    RouletteMiniGA.Instance.ReplaceBetButton.gameObject.SetActive(false);
                    RouletteMiniGA.Instance.CreditError.text = "Not Enough Credit Points !!";
                    RouletteMiniGA.Instance.CreditError.gameObject.SetActive(true);
                    RouletteMiniGA.Instance.AutoCouner = 0;
                    RouletteMiniGA.Instance.CurrentCount.text = RouletteMiniGA.Instance.AutoCouner.ToString();
                    RouletteMiniGA.Instance.AutoPanel.SetActive(false);
                    Prefeb.gameObject.SetActive(false);
                    RouletteMiniGA.Instance.StartGameSpin.gameObject.SetActive(true);
                    return;
                }
                RouletteMiniGA.Instance.ReplaceBetClick();
                Invoke("CallBetAuto", 1);
            }
            else
            {
                RouletteMiniGA.Instance.StartGameSpin.gameObject.SetActive(true);
                RouletteMiniGA.Instance.AutoPanel.SetActive(false);
            }
        }
        // The replace-bet button appears only when coins from a previous bet are stored.
        if (RouletteMiniGA.Instance.ReplaceBetCoins.Count > 0)
        {
            RouletteMiniGA.Instance.ReplaceBetButton.gameObject.SetActive(true);
        }
        Prefeb.gameObject.SetActive(false);
    }

    /// <summary>
    /// Target of the delayed Invoke in auto mode; it starts the spin as if the player pressed the
    /// button.
    /// </summary>
    public void CallBetAuto()
    {
        RouletteMiniGA.Instance.StartGameSpinClick();
    }
}
