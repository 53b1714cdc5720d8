/*
 * Runs the client side of a wheel game. The player stakes on number buttons held by BetSystemFT,
 * and OK Bet sends those stakes in a placeBet request. SetNextNumber spins the wheel to a given
 * number. A coroutine counts the round clock and closes betting in the last ten seconds,
 * confirming any unsent stake. When the spin ends, a win makes the Take button blink, and its
 * click asks the server to pay and counts the win into the shown credit; a loss clears the table,
 * and either way a join request follows. Flags such as OKBETCLICK, TakeAniStart, BetTimeClose and
 * RestoreButtonAnimation are shared by the clock, the buttons and the blink coroutines.
 */
using System;
using System.Collections;
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FunTargetGM : MonoBehaviour
{
    public static FunTargetGM Instance;
    [SerializeField] internal string currentHandId;

    [Header("-------------------Wheel----------------")]
    public int GetNumberToStop;
    public int XValue;
    public Transform Wheel;
    /// <summary>
    /// Z angle in degrees for each number, indexed by the number itself.
    /// </summary>
    public float[] WheelPostions;

    [Header("------------------Timer Control-----------------")]
    public float time;
    public float timer;
    public bool TimerControl;
    public bool BetTimeClose;
    public Text TimerText;
    Coroutine timerCoroutine;

    [Header("---------------Text & Buttons ---------------------")]
    public Text PriceText;
    public Text CreditError;
    public Text TotalBetText;
    public Text WinText;
    public Text XText;
    public Text HandIdText;
    public Text[] LastDataStore;
    public float TotalBetAmount;
    public int WinAmounts;
    public int TotalWinAmount;
    public Button QuitButton;
    public Button OkBet;
    public Button TakeButton;
    public Button RestoreButton;
    public Sprite NormalOkBet;
    public Sprite SelectOkBet;
    public Sprite NormalTake;
    public Sprite SelectTake;

    [Header("---------------State ---------------------")]
    public bool OKBETCLICK;
    public bool TakeAniStart;
    public bool isHoldActive;
    public bool IsClearClick;
    public bool BetAddInTable;
    public bool RestoreButtonAnimation;
    /// <summary>
    /// Each button's stake at the last confirm, indexed like numberButtons, for Restore; with 10
    /// slots, more than 10 buttons would make BetNumberCounter throw.
    /// </summary>
    float[] ReplacAmount = new float[10];
    int[] pastNumbers;
    Coroutine takeCoroution, takeAnimation, okAniamtoinCoroutine, resetAnimation;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        QuitButton.onClick.AddListener(QuitClick);
        OkBet.onClick.AddListener(OKBetButton);
        TakeButton.onClick.AddListener(TakeBetButton);
        RestoreButton.onClick.AddListener(RestoreClick);
        BetSystemFT.Instance.ClearBetButton.onClick.AddListener(ClearClick);
        CreditError.text = HintManager.Instance.Minimum;
        PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
        // Replays the join payload, time and past numbers that TestSocketIO stored before this
        // scene loaded.
        joinGame(TestSocketIO.Instance.JSonGamedata);
        SetCurrentTime(TestSocketIO.Instance.TLeft, TestSocketIO.Instance.Number, 0);
    }

    /// <summary>
    /// Rebuilds the round from a join payload, but only while no win is waiting to be taken. An
    /// empty gameData array means nothing was staked. Otherwise the first entry's position object
    /// maps button index keys to amounts, which are put back on the buttons. Its won value decides
    /// between the blinking Take button and the bet-accepted hint.
    /// </summary>
    internal void joinGame(JSONObject data)
    {
        if (!TakeAniStart)
        {
            // An empty JSON array prints as "[]".
            if (data.GetField("gameData").ToString() == "[]")
            {
                OKBETCLICK = false;
            }
            else
            {
                OKBETCLICK = true;
                JSONObject position = data.GetField("gameData")[0].GetField("position");
                for (int i = 0; i < position.keys.Count; i++)
                {
                    float amount = float.Parse(position.GetField(position.keys[i]).ToString(), CultureInfo.InvariantCulture);
                    // Keys are button indices as text, so key "3" with 20 adds 20 to
                    // numberButtons[3].
                    BetSystemFT.Instance.numberButtons[int.Parse(position.keys[i])].BetAddClicks(amount);
                }
                currentHandId = data.GetField("gameData")[0].GetField("_id").ToString().Replace("\"", "");
                HandIdText.text = currentHandId;

                int won = int.Parse(data.GetField("gameData")[0].GetField("won").ToString());
                if (won > 0)
                {
                    TakeAniStart = true;
                    TakeAnimationPlay();
                    WinAmounts = won;
                    TotalWinAmount = won;
                    WinText.text = WinAmounts.ToString();
                    CreditError.text = HintManager.Instance.takeMsg;
                }
                else
                {
                    CreditError.text = HintManager.Instance.BetAccepted;
                }
            }
        }
    }

    public void SetCurrentTime(float TimeLeft, string Numbers, int ind)
    {
        timer = TimeLeft;
        TimerControl = false;
        StartTimer();
        // The argument is stored as elapsed time, so with time 60 and TimeLeft 52 only 8 seconds
        // remain: 52 > 50 closes betting at once, as does a bet already confirmed.
        BetTimeClose = OKBETCLICK || TimeLeft > time - 10;

        // Turns JSON array text such as ["4","7"] into 4,7 and then {4, 7}. Every entry must parse
        // as an int, and there must be at least as many entries as LastDataStore texts.
        Numbers = Numbers.Replace("[", "").Replace("]", "").Replace("\"", "");
        pastNumbers = Array.ConvertAll(Numbers.Split(','), int.Parse);
        for (int i = 0; i < LastDataStore.Length; i++)
        {
            LastDataStore[i].text = pastNumbers[i].ToString();
        }
        // ind picks the past number the wheel rests on; Start passes 0, the first entry.
        GetNumberToStop = pastNumbers[ind];
        SetWheelMovemet(GetNumberToStop);
    }

    public void StartTimer()
    {
        if (timerCoroutine != null)
            StopCoroutine(timerCoroutine);

        timerCoroutine = StartCoroutine(Timer());
    }

    /// <summary>
    /// Each frame adds deltaTime to timer and shows the whole seconds left, until TimerControl is
    /// set or the time runs out.
    /// </summary>
    IEnumerator Timer()
    {
        while (!TimerControl)
        {
            if (TakeAniStart)
            {
                BetTimeClose = true;
            }
            timer += Time.deltaTime;
            float time_left = time - timer;
            TimerText.text = ((int)time_left).ToString("00");

            // Fires on frames just inside the last 10.1 seconds whose previous frame was still
            // above 10, so at about 60 fps both 10.05 and 10.02 show the hint.
            if (time_left < 10.1 && time_left + Time.deltaTime > 10f)
            {
                CreditError.text = HintManager.Instance.BetTimeOver;
            }
            // Runs every frame in the last 10 seconds; OKBetButton sets OKBETCLICK, so an
            // unconfirmed stake is sent only once.
            if (time_left < 10)
            {
                BetTimeClose = true;
                if (!OKBETCLICK && TotalBetAmount > 0)
                {
                    OKBetButton();
                }
            }
            if (time_left < 0)
            {
                TimerControl = true;
                timer = 0;
            }
            yield return null;
        }
    }

    private void SetWheelMovemet(int number)
    {
        Wheel.localRotation = Quaternion.Euler(0, 0, WheelPostions[number]);
    }

    public void SetNextNumber(int Number, int x)
    {
        GetNumberToStop = Number;
        XValue = x;
        timer = 0;
        TimerControl = false;
        StartTimer();
        CreditError.text = HintManager.Instance.ForAmusement;

        SoundManager.Instance.WheelFTSoundPlay();
        // Snapping to 0 gives the tween a known start, so FastBeyond360 turns the full 2520°,
        // seven turns, plus the number's angle: for an angle of 90 that is 2610°, resting at 90°
        // after 4.9 s.
        Wheel.localRotation = Quaternion.Euler(0f, 0f, 0);
        Wheel.DOLocalRotate(new Vector3(0f, 0f, 2520f + WheelPostions[GetNumberToStop]), 4.9f, RotateMode.FastBeyond360).SetEase(Ease.OutSine).OnComplete(AfterCompleteRotation);
    }

    /// <summary>
    /// Called when the spin tween ends. It reads TotalWinAmount and WinAmounts as they stand at
    /// that moment to choose between the win and loss paths.
    /// </summary>
    void AfterCompleteRotation()
    {
        BetSystemFT.Instance.ResultAnimationAnimation(GetNumberToStop);
        XText.text = XValue + "X";
        if (TotalBetAmount > 0)
        {
            RestoreButtonAnimation = true;
            ResetAnimationPlay();
        }
        if (TotalWinAmount > 0)
        {
            SoundManager.Instance.FunTargetWinSound();
            TakeAniStart = true;
            TakeAnimationPlay();
            WinText.text = WinAmounts.ToString();
            CreditError.text = HintManager.Instance.winMsg;
        }
        else
        {
            SoundManager.Instance.FunTargetLossSound();
            OKBETCLICK = false;
            BetSystemFT.Instance.BetReset(false);
            TotalBetAmount = 0;
            TextUpdate();
            CreditError.text = HintManager.Instance.Minimum;
        }
        // Betting stays closed only while a win waits to be taken.
        BetTimeClose = TakeAniStart;

        // A join request follows every spin, win or loss.
        JSONObject sendData = new JSONObject();
        sendData.AddField("token", "Bearer " + DataManager.Instance.token);
        sendData.AddField("gameName", DataManager.Instance.funTarget);
        TestSocketIO.Instance.SendData("join", sendData);
    }

    /// <summary>
    /// Does nothing with no stake. Only the first confirm in a round sends placeBet; later calls
    /// just keep betting closed.
    /// </summary>
    public void OKBetButton()
    {
        if (TotalBetAmount > 0)
        {
            if (!OKBETCLICK)
            {
                BetNumberCounter();
                BetAddInTable = false;
                OkBetCancleAnimation();
            }
            BetTimeClose = true;
            OKBETCLICK = true;
        }
    }

    /// <summary>
    /// Sends only non-zero stakes, keyed by each button's Index, but stores every amount, zeros
    /// included, for Restore. For example, 10 on button 2 and 5 on button 7 give position
    /// {"2":10,"7":5} and betPoint 15.
    /// </summary>
    void BetNumberCounter()
    {
        JSONObject BetNumbers = new JSONObject();
        float totalBet = 0;
        for (int i = 0; i < BetSystemFT.Instance.numberButtons.Length; i++)
        {
            float amount = BetSystemFT.Instance.numberButtons[i].Amount;
            if (amount != 0)
            {
                BetNumbers.AddField(BetSystemFT.Instance.numberButtons[i].Index.ToString(), amount);
                totalBet += amount;
            }
            ReplacAmount[i] = amount;
        }

        JSONObject sendData = new JSONObject();
        sendData.AddField("playerId", DataManager.Instance.id);
        sendData.AddField("gameName", DataManager.Instance.funTarget);
        sendData.AddField("position", BetNumbers);
        sendData.AddField("betPoint", totalBet);
        TestSocketIO.Instance.SendData("placeBet", sendData);
    }

    internal void BetPlaceSuccessfully(string HandID)
    {
        CreditError.text = HintManager.Instance.BetAccepted;
        currentHandId = HandID;
        HandIdText.text = HandID;
    }

    public void TextUpdate()
    {
        TotalBetText.text = TotalBetAmount.ToString();

        if (TotalBetAmount > 0 && OKBETCLICK == false)
        {
            CreditError.text = HintManager.Instance.okBetClickMsg;
        }
    }

    public void ClearClick()
    {
        if (!OKBETCLICK)
        {
            BetSystemFT.Instance.BetReset(true);
            TotalBetAmount = 0;
            TextUpdate();
            BetAddInTable = false;
            OkBetCancleAnimation();
        }
    }

    /// <summary>
    /// Puts back the last confirmed stakes, but only while the restore button blinks and betting is
    /// open. Clearing the blink then stops the stakes from being restored twice.
    /// </summary>
    public void RestoreClick()
    {
        if (RestoreButtonAnimation && !BetTimeClose)
        {
            for (int i = 0; i < ReplacAmount.Length; i++)
            {
                if (ReplacAmount[i] != 0)
                {
                    BetSystemFT.Instance.numberButtons[i].BetRestoreClick(ReplacAmount[i]);
                }
            }
            ResetPreviesBet();
        }
    }

    public void ResetPreviesBet()
    {
        RestoreButtonAnimation = false;
        ResetBetCancleAnimation();
    }

    /// <summary>
    /// Needs both a pending win and the blinking Take button. TakeAniStart is cleared first so the
    /// repeated click does nothing. TotalWinAmount is zeroed, but WinAmounts is left for
    /// coinTakingOnWin to count down.
    /// </summary>
    public void TakeBetButton()
    {
        if (TotalWinAmount > 0 && TakeAniStart)
        {
            TakeAniStart = false;
            JSONObject sendData = new JSONObject();
            sendData.AddField("playerId", DataManager.Instance.id);
            sendData.AddField("gameName", DataManager.Instance.funTarget);
            sendData.AddField("betid", currentHandId);
            TestSocketIO.Instance.SendData("takeMoney", sendData);

            if (takeCoroution != null)
                StopCoroutine(takeCoroution);
            takeCoroution = StartCoroutine(coinTakingOnWin());

            currentHandId = "";
            TakeBetCancleAnimation();
            BetTimeClose = false;
            TotalWinAmount = 0;
            OKBETCLICK = false;
            BetSystemFT.Instance.BetReset(false);
            TotalBetAmount = 0;
            TextUpdate();
            CreditError.text = HintManager.Instance.Minimum;
        }
    }

    // the server credits the win on takeMoney: count it into the balance
    public IEnumerator coinTakingOnWin()
    {
        while (WinAmounts > 0)
        {
            yield return new WaitForSeconds(0.075f);
            // Each 0.075 s tick moves a third of the rest, by integer division, until 3 or less
            // remain, then moves all of it: 100 moves 33, 22, 15, 10, 6, 4, 3, 2, 1, 1, 3.
            int amount = WinAmounts > 3 ? WinAmounts / 3 : WinAmounts;
            DataManager.Instance.creditPoint += amount;
            WinAmounts -= amount;
            SoundManager.Instance.takeSound();
            WinText.text = WinAmounts.ToString();
            PriceText.text = DataManager.Instance.creditPoint.ToString("0.00");
        }
    }

    /// <summary>
    /// Only an unconfirmed stake is added back to the local credit before leaving the room.
    /// </summary>
    public void QuitClick()
    {
        if (!OKBETCLICK)
        {
            DataManager.Instance.creditPoint += TotalBetAmount;
        }
        JSONObject sendData = new JSONObject();
        sendData.AddField("gameName", DataManager.Instance.funTarget);
        sendData.AddField("userId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("leaveRoom", sendData);

        if (JSSceneLoader.Instance != null)
            JSSceneLoader.Instance.LoadScene("manu", "Main");
        else
            SceneManager.LoadScene("Main");
    }

    public void BetAnimation()
    {
        OkBetCancleAnimation();
        okAniamtoinCoroutine = StartCoroutine(ButtonsAnimation(OkBet, NormalOkBet, SelectOkBet, () => BetAddInTable));
    }
    public void OkBetCancleAnimation()
    {
        if (okAniamtoinCoroutine != null)
            StopCoroutine(okAniamtoinCoroutine);

        OkBet.GetComponent<Image>().sprite = NormalOkBet;
    }
    public void TakeAnimationPlay()
    {
        TakeBetCancleAnimation();
        takeAnimation = StartCoroutine(ButtonsAnimation(TakeButton, NormalTake, SelectTake, () => TakeAniStart));
    }
    public void TakeBetCancleAnimation()
    {
        if (takeAnimation != null)
            StopCoroutine(takeAnimation);

        TakeButton.GetComponent<Image>().sprite = NormalTake;
    }
    public void ResetAnimationPlay()
    {
        ResetBetCancleAnimation();
        resetAnimation = StartCoroutine(ButtonsAnimation(RestoreButton, NormalOkBet, SelectOkBet, () => RestoreButtonAnimation));
    }
    public void ResetBetCancleAnimation()
    {
        if (resetAnimation != null)
            StopCoroutine(resetAnimation);

        RestoreButton.GetComponent<Image>().sprite = NormalOkBet;
    }

    /// <summary>
    /// Swaps between select and normal every 0.8 s while isPlay is true. The flag is checked once
    /// per 1.6 s cycle, so each Cancel method stops the coroutine and resets the sprite at once.
    /// </summary>
    IEnumerator ButtonsAnimation(Button button, Sprite normal, Sprite select, Func<bool> isPlay)
    {
        Image image = button.GetComponent<Image>();
        while (isPlay())
        {
            image.sprite = select;
            yield return new WaitForSeconds(0.8f);
            image.sprite = normal;
            yield return new WaitForSeconds(0.8f);
        }
    }
}
