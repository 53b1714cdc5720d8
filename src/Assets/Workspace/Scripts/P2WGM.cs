/*
 * Runs one player's side of a timed number-wheel round. It counts down the betting window, sends
 * join and bet requests over the socket, spins the wheel to the result the server sends, and
 * records history and running totals. P2WManualSocketResponse sets WinAmount and calls
 * WinTimeCall. P2WBetsystemPW holds the per-number stakes that this class reads, clears, repeats
 * and doubles. A round goes from countdown to bet sent, then result and wheel spin, after which
 * WinJoinCall restarts the countdown. OKBETCLICK marks a round's bet as sent and blocks quitting
 * and, with PlayWithOutOk, bet edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class P2WGM : MonoBehaviour
{ 
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened instance.
    /// </summary>
    public static P2WGM Instance;
    public JSONObject BetNumbers = new JSONObject();
    /// <summary>
    /// Indexed by multiplier minus one: a server multiplier of 1 shows "N" and 3 shows "3X".
    /// </summary>
    string[] xvalue = new string[] { "N", "2X", "3X", "4X" };
    [Header("------------------ Manual ------------------------")]
    [SerializeField]
    internal bool isManualSpinToWin = false;
    [SerializeField]
    Button manualSpinBtn;
    [SerializeField]
    Button plusSpinBtn;
    [SerializeField]
    Button minusSpinBtn;
    [SerializeField]
    Text SpinCount;
    [SerializeField]
    bool isAutoSpinActive;
    [SerializeField]
    GameObject autoSpinObject;
    /// <summary>
    /// Spins left in auto mode; ManualAutoSpinBetPlace takes one off per placed spin and stops auto
    /// mode at zero.
    /// </summary>
    [SerializeField]
    int AutoCouner;
    [SerializeField]
    internal string gameName;

    [Header("--------------------------------------------------")]
    [Space(20)]
    public Text TotalAmount;
    /// <summary>
    /// Sum of the stakes on the board this round; TotalUpdataCall adds to it and
    /// CancleBetButtonFalse zeroes it.
    /// </summary>
    public float TotalAmountCounter = 0;
    public GameObject[] CoinsButtons;
    public Text CreditError;
    public Text CreditText;
    public Text HandIdText;
    
    [Header("---------------Timer Controls------------")]
    public float time;
    public float timer;
    /// <summary>
    /// False while the countdown runs; Timer's loop ends once it becomes true again.
    /// </summary>
    public bool TimerControl;
    public bool RotateStart;
    public bool BetTimeClose;
    /// <summary>
    /// True once this round's bet has been sent; cleared when the wheel stops.
    /// </summary>
    public bool OKBETCLICK;
    public Color[] TimerTextColor;
    float CurrentTime;
    public Text TimerText;
    public int GetNumberToStop = 0;
    public int CenterAmount;
    [Header("---------------------- OK Bet System -------------")]
    public Button OkBetButton;
    /// <summary>
    /// When true, a staked but unsent bet is sent automatically as the countdown crosses nine
    /// seconds, and Replace, Clear and Double are ignored once a bet is sent.
    /// </summary>
    public bool PlayWithOutOk;

    [Header("---------------------- Win Amount ----------------")]
    public Text WinAmountText;
    private Coroutine timerCoroutine;
    private Coroutine glowCoroutine;
    /// <summary>
    /// Lets the five-second join go out once per round; WinJoinCall resets it.
    /// </summary>
    bool isJoinCall;
    /// <summary>
    /// Sum of the winner events for the round; the join response sets it to zero and the wheel
    /// shows it when it stops.
    /// </summary>
    public float WinAmount;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        QuitButton.onClick.AddListener(QuitClick);
        Quit2Button.onClick.AddListener(QuitClick);
        ReplaceBet.onClick.AddListener(ReplaceClick);
        ClearBet.onClick.AddListener(ClearClick);
        DoubleBet.onClick.AddListener(DoubleClick);
        ClearClickBet.onClick.AddListener(ClearClickBetFunction);
        CreditText.text = DataManager.Instance.creditPoint.ToString();
        TimerControl = true;

        if (isManualSpinToWin)
        {
            manualSpinBtn.onClick.AddListener(ManualSpinBetPlace);
            plusSpinBtn.onClick.AddListener(LoaderCounterAdd);
            minusSpinBtn.onClick.AddListener(LoaderCounterminus);
        }
        // The scene name picks the game name sent in every request; in any other scene gameName
        // keeps its inspector value.
        if (SceneManager.GetActiveScene().name == "PLay2WIn")
            gameName = DataManager.Instance.Play2Win;
        else if (SceneManager.GetActiveScene().name == "PLay2WInSpin")
            gameName = DataManager.Instance.Play2WinManual;
    }
    /// <summary>
    /// Places the next automatic spin. Unlike the first manual spin, credit is deducted locally
    /// here before sending, and AutoCouner drops by one per spin; at zero auto mode stops instead.
    /// </summary>
    void ManualAutoSpinBetPlace()
    {
        if (AutoCouner == 0)
        {
            StopSpinClick();
        }
        else
        {
            // Because of the totalBet check, a credit shortage is only reported once a previous
            // bet has been sent.
            if (TotalAmountCounter > DataManager.Instance.creditPoint && totalBet != 0)
            {
                CreditError.text = "Not Enough Credit Points !!";
                CreditError.gameObject.SetActive(true);
                StopSpinClick();
                return;
            }
            else if (TotalAmountCounter > 0)
            {
                DataManager.Instance.creditPoint -= TotalAmountCounter;
                CreditText.text = DataManager.Instance.creditPoint.ToString();
                if (!OKBETCLICK)
                    StartCoroutine(BetPlaceManual());
                CreditError.text = HintManager.Instance.BetAccepted;
                autoSpinObject.SetActive(true);
                OKBETCLICK = true;
                AutoCouner--;
                SpinCount.text = AutoCouner.ToString();
            }
        }
    }
    /// <summary>
    /// Ends auto mode and clears the board stakes and the shown total.
    /// </summary>
    void StopSpinClick()
    {
        AutoCouner = 0;
        SpinCount.text = AutoCouner.ToString();
        autoSpinObject.SetActive(false);
        CancleBetButtonFalse();
    }
    public void LoaderCounterAdd()
    {
        AutoCouner++;
        SpinCount.text = AutoCouner.ToString();
    }
    public void LoaderCounterminus()
    {
        // Keeps the counter from going below zero.
        if (AutoCouner == 0)
            return;
        AutoCouner--;
        SpinCount.text = AutoCouner.ToString();
    }
    private void OnApplicationPause(bool pause)
    {
        Debug.Log("Bet Accepted");
        // Pausing the app acts like pressing quit.
        if (pause)
            QuitClick();
    }
    private void StartGameTimer()
    {
        // Stops any running countdown first so only one coroutine advances timer.
        if (timerCoroutine != null)
            StopCoroutine(timerCoroutine);
        timerCoroutine = StartCoroutine(Timer());
    }
    // Call For Timer
    IEnumerator Timer()
    {
        // Runs once per frame until CurrentTime drops below zero. Each threshold test checks
        // whether this frame's step crossed the mark, so its action fires once. For example, with
        // CurrentTime 4.98 and a 0.03 step, 4.98 + 0.03 > 5 sends the join.
        while (TimerControl == false)
        {
            timer += Time.deltaTime;
            CurrentTime = time - timer;
            RotateStart = false;
            // Only seconds modulo 60 are shown: 72.4 remaining shows 12.
            int m = (int)CurrentTime % 60;
            TimerText.text = m.ToString("00");

            if (CurrentTime < 5.1 && CurrentTime + Time.deltaTime > 5)
            {
                JoinCall();
            }
            if (CurrentTime < 10.1 && CurrentTime + Time.deltaTime > 10)
            {
                TitleSpriteCall(1);
                SoundManager.Instance.NoMoreBetSoundPlay();
            }

            // With PlayWithOutOk, an unsent stake is submitted automatically at nine seconds.
            if (CurrentTime < 9.1 && CurrentTime + Time.deltaTime > 9f && !OKBETCLICK && TotalAmountCounter > 0 && PlayWithOutOk)
            {
                OKBetButtonTimer();
            }
            // From ten seconds down, betting is closed and quitting is hidden until the wheel
            // stops.
            if (CurrentTime < 10)
            {
                CreditError.text = HintManager.Instance.BetTimeOver;
                BetTimeClose = true;
                QuitButton.gameObject.SetActive(false);
                TimerText.color = TimerTextColor[2];
            }
            if (CurrentTime >= 10)
            {
                TimerText.color = TimerTextColor[1];
            }
            if (CurrentTime < 0)
            {
                TimerText.color = TimerTextColor[0];
                TimerControl = true;
            }
            yield return null;
        }
    }
    void JoinCall()
    {
        if (!isJoinCall)
        {
            JSONObject obj = new JSONObject();
            obj.AddField("token", "Bearer " + DataManager.Instance.token);
            obj.AddField("gameName", gameName);
            TestSocketIO.Instance.SendData("join", obj);
            isJoinCall = true;
        }
    }
    public Vector3 Position;
    DG.Tweening.Tween WheelTween;
    // Play Rotating wheel

    public Image CenterImage;
    public Sprite[] CenterSpr;
    public bool CenterAni;
    public Sprite[] GlowSprite;

    public Image GlowImage;
    public void WheelAnimationPlay()
    {
        Debug.Log("result WheelAnimationPlay");
        SoundManager.Instance.Spin2winWheelSound();
        // Resetting to zero first makes every spin start from the same angle, so the stop angle
        // depends only on the result.
        Wheel.transform.rotation = Quaternion.Euler(0f, 0f, 0);
        // 2520 degrees is seven full turns, added to the angle stored for the result: result 4
        // with a stored angle of 108 ends at 2628.
        Position = new Vector3(0f, 0f, 2520f + WheelPostions[GetNumberToStop]);
        CenterAni = true;
        StartCoroutine(CenterAnimation());
        if (glowCoroutine != null)
            StopCoroutine(glowCoroutine);
        if (WheelTween != null)
            WheelTween = null;
        // FastBeyond360 makes the tween travel the full angle rather than the shortest path,
        // easing out to a stop over 4.9 seconds.
        WheelTween = Wheel.DOLocalRotate(Position, 4.9f, RotateMode.FastBeyond360).SetEase(Ease.OutSine).OnComplete(() =>
        {
            CenterAni = false;
            BetTimeClose = false;
            OKBETCLICK = false;
            // CenterAmount is the multiplier minus one, so the stopped centre shows that
            // multiplier's sprite.
            CenterImage.sprite = CenterSpr[CenterAmount];
            QuitButton.gameObject.SetActive(true);
            StopCoroutine(CenterAnimation());
            glowCoroutine = StartCoroutine(BGGlow());
            WinAmountText.text = WinAmount.ToString();

            // Only winning rounds are added to the history list.
            if (WinAmount != 0)
            {
                LoadNewHistory(totalBet, WinAmount, GetNumberToStop);
            }
            WinJoinCall();
            // In the manual spin scene, the next auto spin is checked 1.5 seconds after the wheel
            // stops.
            if (SceneManager.GetActiveScene().name == "PLay2WInSpin")
                Invoke("ChackForNextSpin", 1.5f);
        });

    }
    void ChackForNextSpin()
    {
        if (AutoCouner != 0)
        {
            ManualAutoSpinBetPlace();
        }
        else
        {
            CancleBetButtonFalse();
            autoSpinObject.SetActive(false);
        }
    }
    // Play sprite animation using center image
    internal IEnumerator CenterAnimation()
    {
        // Every 0.15 seconds of accumulated time it shows the next centre sprite, wrapping to the
        // first, until the wheel's completion sets CenterAni false.
        int i = 0;
        float LoaderTimer = .15f;
        float currentValue = 0f;
        while (CenterAni)
        {
            currentValue += Time.deltaTime;
            if (currentValue > LoaderTimer)
            {
                CenterImage.sprite = CenterSpr[i];
                i++;
                LoaderTimer += .15f;
                if (i == CenterSpr.Length)
                {
                    i = 0;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    // Play sprite animation using main Bg backround Image
    internal IEnumerator BGGlow()
    {
        // Cycles glow sprites every 0.1 seconds for about three seconds, then shows the first glow
        // sprite again and clears the hand id text.
        int i = 0;
        float LoaderTimer = .1f;
        float currentValue = 0f;
        while (currentValue < 3)
        {
            currentValue += Time.deltaTime;
            if (currentValue > LoaderTimer)
            {
                if (GlowImage != null)
                    GlowImage.sprite = GlowSprite[i];
                i++;
                LoaderTimer += .1f;
                if (i == GlowSprite.Length)
                {
                    i = 0;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        if (GlowImage != null)
            GlowImage.sprite = GlowSprite[0];

        HandIdText.text = "";
    }
    /// <summary>
    /// The value passed on is the delay before the board is cleared: 0.1 seconds here, against 15
    /// seconds when the countdown sends the bet.
    /// </summary>
    public void OKBetClick()
    {

        if (TotalAmountCounter > 0)
        {
            if (!OKBETCLICK)
                StartCoroutine(BetNumberCounter(.1f));
            CreditError.text = HintManager.Instance.BetAccepted;
            OKBETCLICK = true;
        }
    }
    public void OKBetButtonTimer()
    {
        if (TotalAmountCounter > 0)
        {
            if (!OKBETCLICK)
                StartCoroutine(BetNumberCounter(15f));
            CreditError.text = HintManager.Instance.BetAccepted;
            OKBETCLICK = true;
        }
    }
    float totalBet = 0;
    /// <summary>
    /// Collects nonzero stakes from the ten number buttons into BetNumbers keyed by index, and
    /// copies all ten into ReplacAmount for the repeat button.
    /// </summary>
    IEnumerator BetNumberCounter(float time)
    {
        totalBet = 0;
        for (int i = 0; i < 10; i++)
        {
            if (P2WBetsystemPW.Instance.numberButtons[i].ButtonBetAmount != 0)
            {
                float amount = P2WBetsystemPW.Instance.numberButtons[i].ButtonBetAmount;
                BetNumbers.AddField(i.ToString(), amount);

                totalBet += amount;
            }
            ReplacAmount[i] = P2WBetsystemPW.Instance.numberButtons[i].ButtonBetAmount;
        }
        yield return new WaitForSeconds(.3f);
        string jsonString = BetNumbers.ToString();
        if (jsonString != "null")
        {
            JSONObject data = new JSONObject();
            data.AddField("playerId", DataManager.Instance.id);
            data.AddField("gameName", gameName);
            data.AddField("position", jsonString.Trim());
            data.AddField("betPoint", totalBet);
            // The nested object is added as a string, so these replacements unquote it:
            // "position":"{...}" becomes "position":{...}.
            string jstr = data.ToString().Replace("\"{", "{").Replace("}\"", "}");
            Debug.Log(jstr);
            JSONObject obj = new JSONObject(jstr);
            TestSocketIO.Instance.SendData("placeBet", obj);
        }
        // Cleared after each send so the next round does not carry over keys.
        BetNumbers.Clear();
        TitleSpriteCall(2);
        // The normal game clears the board after the given delay; the manual game keeps the stakes
        // for the next auto spin.
        if (!isManualSpinToWin)
            Invoke("CancleBetButtonFalse", time);
    }

    // ManualFunctionCall
    void ManualSpinBetPlace()
    {
        if (TotalAmountCounter > DataManager.Instance.creditPoint && totalBet != 0)
        {
            CreditError.text = "Not Enough Credit Points !!";
            CreditError.gameObject.SetActive(true);
            StopSpinClick();
            return;
        }
        else if (TotalAmountCounter > 0)
        {
            if (!OKBETCLICK)
                StartCoroutine(BetPlaceManual());
            CreditError.text = HintManager.Instance.BetAccepted;
            autoSpinObject.SetActive(true);
            OKBETCLICK = true;
        }
    }
    string betPositions;
    /// <summary>
    /// Unlike BetNumberCounter, this sends all ten numbers, zero stakes included, as one-field
    /// objects in a JSON array. A single stake of 5 on number 0 gives [{"0":5},{"1":0},...].
    /// BetNumbers is serialized and then cleared for each index.
    /// </summary>
    IEnumerator BetPlaceManual()
    {
        totalBet = 0;
        betPositions = "";
        for (int i = 0; i < 10; i++)
        {
            float amount = P2WBetsystemPW.Instance.numberButtons[i].ButtonBetAmount;
            BetNumbers.AddField(i.ToString(), amount);
            betPositions += BetNumbers?.ToString();
            if (i != 9)
                betPositions += ",";
            totalBet += amount;
            BetNumbers.Clear();
            ReplacAmount[i] = P2WBetsystemPW.Instance.numberButtons[i].ButtonBetAmount;
        }
        yield return new WaitForSeconds(.3f);

        string jsonString = "[" + betPositions + "]";
        if (jsonString != "null")
        {
            JSONObject data = new JSONObject();
            data.AddField("playerId", DataManager.Instance.id);
            data.AddField("gameName", gameName);
            data.AddField("position", jsonString.Trim());
            data.AddField("betPoint", totalBet);
            // Also unquotes the array so position goes out as a JSON array rather than a string.
            string jstr = data.ToString().Replace("\"{", "{").Replace("}\"", "}").Replace("\"[", "[").Replace("]\"", "]");
            Debug.Log(jstr);
            JSONObject obj = new JSONObject(jstr);
            TestSocketIO.Instance.SendData("placeBetManualSpin", obj);
        }
        BetNumbers.Clear();
        TitleSpriteCall(2);

    }
    /// <summary>
    /// Clears the stakes on the bet buttons and resets the local total.
    /// </summary>
    void CancleBetButtonFalse()
    {
        P2WBetsystemPW.Instance.ClearBetCall(false);
        TotalAmountCounter = 0;
        TotalAmount.text = TotalAmountCounter.ToString();
    }

    public void TotalUpdataCall(float Amount)
    {
        TotalAmountCounter += Amount;
        TotalAmount.text = TotalAmountCounter.ToString();
    }
    /// <summary>
    /// Stakes not yet sent are returned to local credit before leaving. Once a bet is sent this
    /// does nothing, so leaving waits until the wheel stops.
    /// </summary>
    public void QuitClick()
    {
        if (!OKBETCLICK)
            DataManager.Instance.creditPoint += TotalAmountCounter;

        if (!OKBETCLICK)
        {
            JSONObject obj = new JSONObject();
            obj.AddField("gameName", gameName);
            obj.AddField("userId", DataManager.Instance.id);
            TestSocketIO.Instance.SendData("leaveRoom", obj);
            if (JSSceneLoader.Instance != null)
                JSSceneLoader.Instance.LoadScene("manu", "Main");
            else
                SceneManager.LoadScene("Main");

        }
    }
    /// <summary>
    /// Last sent stake per number, indexed like numberButtons; ReplaceClick replays it and then
    /// zeroes it.
    /// </summary>
    public float[] ReplacAmount;
    public void ReplaceClick()
    {
        if (OKBETCLICK && PlayWithOutOk)
            return;
        float ReplaceCount = 0;
        // Sums last round's stakes so credit can be checked before any stake is replayed.
        for (int i = 0; i < ReplacAmount.Length; i++)
        {
            ReplaceCount += ReplacAmount[i];
        }
        if (ReplaceCount > DataManager.Instance.creditPoint)
        {
            Instance.CreditError.text = "Not Enough Credit Points !!";
            Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        else if (ReplaceCount <= DataManager.Instance.creditPoint)
        {
            for (int i = 0; i < ReplacAmount.Length; i++)
            {
                if (ReplacAmount[i] != 0)
                {
                    P2WBetsystemPW.Instance.numberButtons[i].ReplaceAddBet(ReplacAmount[i]);
                }
            }
            // Zeroed so the same bet is repeated at most once.
            for (int i = 0; i < ReplacAmount.Length; i++)
            {
                ReplacAmount[i] = 0;
            }
        }
    }
    public void ClearClick()
    {
        if (OKBETCLICK && PlayWithOutOk)
            return;
        P2WBetsystemPW.Instance.EvenRemove();
        P2WBetsystemPW.Instance.OddRemove();
    }
    /// <summary>
    /// Doubling adds another TotalAmountCounter, so it needs credit at least equal to the current
    /// total.
    /// </summary>
    public void DoubleClick()
    {
        if (OKBETCLICK && PlayWithOutOk)
            return;
        if (TotalAmountCounter > DataManager.Instance.creditPoint)
        {
            Instance.CreditError.text = "Not Enough Credit Points !!";
            Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        else if (P2WBetsystemPW.Instance.CurrentCointAmount > DataManager.Instance.creditPoint)
        {
            return;
        }
        else
        {
            for (int i = 0; i < ReplacAmount.Length; i++)
            {
                P2WBetsystemPW.Instance.numberButtons[i].DoubleBet();
            }
        }
    }


    [Header("-------------- Last 10 Numbers -----------------")]
    public int[] LastNumbers;
    public int[] LastMiltis;
    public Text[] DataLoaderPoint;
    public Text[] Miltis;
    public Color[] NumbersColor;
    public void LastDataLoaderFunction()
    {
        Debug.Log("111111111111111111");
        int k = 0;
        // Fills seven slots in reverse: slot 0 gets LastNumbers[6] and slot 6 gets LastNumbers[0],
        // the entry DataLoaderCall sets the wheel to. Colours are indexed by the number itself.
        for (int i = 6; i >= 0; i--)
        {
            DataLoaderPoint[k].text = LastNumbers[i].ToString();
            Miltis[k].text = xvalue[LastMiltis[i]];
            DataLoaderPoint[k].color = NumbersColor[LastNumbers[i]];
            Miltis[k].color = NumbersColor[LastNumbers[i]];
            k++;
        }
    }


    [Header("------------- Load Data from Join --------------")]
    public RectTransform Wheel;
    public float[] WheelPostions;
    bool IsStart;
    float NextMin, NextSec, NextHour;
    int[] pastNumbers = new int[15];
    int[] pastMultipliers = new int[15];
    int[] Hot = new int[5];
    int[] Cold = new int[5];
    public void DataLoaderCall(float CurrentTime, string LastNumber, string LastX, string hot, string cold)
    {
        
        {
            Debug.Log("CurrentTime ==> " + CurrentTime.ToString());
            // A server time of 60 or more leaves the countdown stopped; otherwise it resumes from
            // that elapsed time, and the opening title shows only below 50.
            if (CurrentTime < 60)
            {
                timer = CurrentTime;
                TimerControl = false;
                StartGameTimer();

                if (timer < 50)
                    TitleSpriteCall(0);
            }
            int hours = System.DateTime.Now.Hour;
            int min = System.DateTime.Now.Minute;
            int Sec = System.DateTime.Now.Second;

            // Strips brackets and quotes so each list parses as comma-separated ints: ["3","7"]
            // becomes 3,7 and then {3, 7}.
            LastNumber = LastNumber.Replace("[", "").Replace("]", "").Replace("\"", "");
            LastX = LastX.Replace("[", "").Replace("]", "").Replace("\"", "");
            hot = hot.Replace("[", "").Replace("]", "").Replace("\"", "");
            cold = cold.Replace("[", "").Replace("]", "").Replace("\"", "");
            pastNumbers = Array.ConvertAll(LastNumber.Split(','), int.Parse);
            pastMultipliers = Array.ConvertAll(LastX.Split(','), int.Parse);
            Hot = Array.ConvertAll(hot.Split(','), int.Parse);
            Cold = Array.ConvertAll(cold.Split(','), int.Parse);
            Debug.Log("Numebr -- " + LastNumber.ToString());
            Debug.Log("Xhist -- " + LastX.ToString());
            for (int i = 0; i < LastNumbers.Length; i++)
            {
                LastNumbers[i] = pastNumbers[i];
                // Stored minus one so it indexes xvalue directly.
                LastMiltis[i] = pastMultipliers[i] - 1;
            }
            Wheel.transform.localRotation = Quaternion.Euler(0f, 0f, WheelPostions[LastNumbers[0]]);
            // Only the first four hot and cold values are shown.
            for (int i = 0; i < 4; i++)
            {
                HotObj[i].text = Hot[i].ToString();
                ColdObj[i].text = Cold[i].ToString();
            }
            LastDataLoaderFunction();
        }
    }


    [Header("------------- Load Data from Win --------------")]
    public bool DataGetfromResult;
    public void WinTimeCall(int Number, int Multi)
    {
        {
            Debug.Log("result" + Number.ToString());
            GetNumberToStop = Number;
            // Server multipliers start at 1, so 2 selects CenterSpr[1].
            CenterAmount = Multi - 1;
            timer = 0;
            // The countdown itself is restarted by WinJoinCall once the wheel stops.
            TimerControl = false;
            WheelAnimationPlay();
        }
    }
    /// <summary>
    /// Rejoins for the next round and clears isJoinCall so the next five-second join can fire. It
    /// then restarts the countdown from the timer value that WinTimeCall reset to zero.
    /// </summary>
    void WinJoinCall()
    {
        JSONObject obj = new JSONObject();
        obj.AddField("token", "Bearer " + DataManager.Instance.token);
        obj.AddField("gameName", gameName);
        TestSocketIO.Instance.SendData("join", obj);

        isJoinCall = false;

        StartGameTimer();
    }
    [Header("---------------- Buttons ---------------")]
    public Button QuitButton;
    public Button Quit2Button;
    public Button ReplaceBet;
    public Button ClearBet;
    public Button DoubleBet;
    public Button ClearClickBet;
    public bool IsClearClick;
    public Sprite ClearClickBetOn;
    public Sprite ClearClickBetOFF;
    /// <summary>
    /// Toggles the flag and swaps the button sprite to match.
    /// </summary>
    void ClearClickBetFunction()
    {
        if (IsClearClick == true)
        {
            ClearClickBet.GetComponent<Image>().sprite = ClearClickBetOFF;
            IsClearClick = false;
        }
        else
        {
            ClearClickBet.GetComponent<Image>().sprite = ClearClickBetOn;
            IsClearClick = true;
        }
    }
    // Title Screen
    public Image TitleImage;
    public Sprite[] TitleSprite;
    public void TitleSpriteCall(int load)
    {
        // Turning the image off before changing the sprite and back on shows the title fresh.
        // DisbleTitel hides it a second later. Index 0 marks the opening, 1 ten seconds left and 2
        // a sent bet.
        TitleImage.gameObject.SetActive(false);
        TitleImage.sprite = TitleSprite[load];
        TitleImage.gameObject.SetActive(true);
        Invoke("DisbleTitel", 1f);
    }
    void DisbleTitel()
    {
        TitleImage.gameObject.SetActive(false);
    }
    #region HotCold value
    public Text[] HotObj;
    public Text[] ColdObj;

    #endregion

    #region History
    [Header("--------------- Game History --------------")]
    public GameObject PositionHistory;
    public GameObject HistoryPrefeb;
    public string handId;
    public void LoadNewHistory(float TotalAmount, float TotalWin, float LastPostion)
    {
        // The newest row goes first. The prefab's first five children must be Text, in order:
        // count, hand id, result, stake, win.
        GameObject _newRow = Instantiate(HistoryPrefeb);
        _newRow.transform.parent = PositionHistory.transform;
        _newRow.transform.SetAsFirstSibling();
        _newRow.transform.localScale = new Vector3(1, 1, 1);
        Counter = Counter + 1;
        _newRow.transform.GetChild(0).GetComponent<Text>().text = Counter.ToString();
        _newRow.transform.GetChild(1).GetComponent<Text>().text = handId;
        _newRow.transform.GetChild(2).GetComponent<Text>().text = LastPostion.ToString();
        _newRow.transform.GetChild(3).GetComponent<Text>().text = TotalAmount.ToString();
        _newRow.transform.GetChild(4).GetComponent<Text>().text = TotalWin.ToString();
        // Running totals across the session, shown beside the history.
        TotaleWinCount += TotalWin;
        TotalePlayCount += TotalAmount;
        TotalWinText.text = TotaleWinCount.ToString();
        TotalPlayText.text = TotalePlayCount.ToString();
    }
    float TotaleWinCount;
    float TotalePlayCount;
    int Counter;
    public Text TotalWinText;
    public Text TotalPlayText;
    #endregion
    /// <summary>
    /// Fisher–Yates shuffle of 0 to 9. The first four go to hot and the next four to cold, so all
    /// eight shown digits differ.
    /// </summary>
    internal void GetRandom()
    {
        List<int> numbers = new List<int>();
        //Add any numbers you want to shuffle
        for (int i = 0; i < 10; i++)
        {
            numbers.Add(i);
        }
        {
            //Loop through the list from the end
            for (int i = numbers.Count - 1; i > 0; i--)
            {
                int rnd = UnityEngine.Random.Range(0, i + 1);
                var temp = numbers[i];
                numbers[i] = numbers[rnd];
                numbers[rnd] = temp;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            HotObj[i].text = numbers[i].ToString();
            Debug.Log(numbers[i]);
        }
        for (int i = 4; i < 8; i++)
        {
            ColdObj[i - 4].text = numbers[i].ToString();
            Debug.Log(numbers[i]);
        }
    }
}
