/*
 * Finishes a roulette spin once the ball stops: it plays the stop sound, halts the center
 * animations, starts the result display and updates the message line. A second later it prepares
 * the table for the next round and sends a "join" message over the socket. SetBallStop schedules
 * WaitForNextSpin through Invoke by its name. Both methods read and write shared round state on
 * the RouletteGM singleton.
 */
using UnityEngine;

namespace RoulletGreen
{
    public class BallRoulette : MonoBehaviour
    {

        public void SetBallStop()
        {
            SoundManager.Instance.BallSoundPlay();
            RouletteGM.Instance.dimondAmimation.SetActive(false);
            RouletteGM.Instance.CenterImage.GetComponent<Animator>().enabled = false;
            BetsystemR.Instance.ResultAnimationStart(RouletteGM.Instance.GetNumberToStop);
            // The delayed call is scheduled before any branch, and the early return below does not
            // cancel it, so each call leads to one WaitForNextSpin a second later.
            Invoke("WaitForNextSpin",1f);
            // This is the default message; a win replaces it with the win or take message.
            RouletteGM.Instance.CreditError.text = HintManager.Instance.Minimum;
            // TakeAniStart stops the win flow from running twice, so WinAmountUpdate runs only for
            // the first win of the round. After that, a win only shows the take message.
            if (!RouletteGM.Instance.TakeAniStart)
            {
                if (RouletteGM.Instance.WinAmount > 0)
                {
                    RouletteGM.Instance.TakeAniStart = true;
                    RouletteGM.Instance.TakeAnimationPlay();
                    RouletteGM.Instance.closeBetTime = true;
                    RouletteGM.Instance.WinAmountUpdate();
                    SoundManager.Instance.WinSoundRoullet();
                    RouletteGM.Instance.CreditError.text = HintManager.Instance.winMsg;
                }
                else
                {
                    SoundManager.Instance.FunTargetLossSound();
                }

            }
            else
            {
                if (RouletteGM.Instance.WinAmount > 0)
                {
                    RouletteGM.Instance.CreditError.text = HintManager.Instance.takeMsg;
                    return;
                }
            }

        }

        public void WaitForNextSpin()
        {
            RouletteGM.Instance.AfterCompleteRotation();
            RouletteGM.Instance.closeBetTime = false;
            // Replace-bet controls change only when earlier coins were kept. If coins exist but
            // the total bet is 0, the list is emptied and the OK button is shown again.
            if (RouletteGM.Instance.ReplaceBetCoins.Length != 0)
            {
                if (RouletteGM.Instance.TotalAountOfBet > 0)
                {
                    RouletteGM.Instance.ReplaceBetButton.transform.parent.gameObject.SetActive(true);
                    RouletteGM.Instance.OkBet.gameObject.SetActive(false);
                    RouletteGM.Instance.replaceAniStart = true;
                    RouletteGM.Instance.ResetAnimationPlay();

                }
                else
                {
                    RouletteGM.Instance.ReplaceBetCoins = new GameObject[0];
                    RouletteGM.Instance.ReplaceBetButton.transform.parent.gameObject.SetActive(false);
                    RouletteGM.Instance.OkBet.gameObject.SetActive(true);
                }
            }
            // Bets are cleared only after a loss with no take animation pending; a win leaves them
            // on the table.
            if(RouletteGM.Instance.WinAmount == 0 && !RouletteGM.Instance.TakeAniStart)
            {
                RouletteGM.Instance.OKBETCLICK = false;
                BetsystemR.Instance.BetReset(false);
                RouletteGM.Instance.TotalAountOfBet = 0;
                RouletteGM.Instance.TotalUpdate();
            }
            SoundManager.Instance.clock.volume = 1f;
            if (PlayerPrefs.GetString("ZoomAnimation") == "on")
            {
                RouletteGM.Instance.TableAnimation.Play("CameraZoomOut");
            }
            JSONObject sendData = new JSONObject();
            sendData.AddField("token", "Bearer " + DataManager.Instance.token);
            sendData.AddField("gameName", DataManager.Instance.roulette);
            TestSocketIO.Instance.SendData("join", sendData);
        }
    }
}
