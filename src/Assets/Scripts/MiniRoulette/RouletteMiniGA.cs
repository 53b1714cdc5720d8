/*
 * Runs one mini roulette table in Unity, in either a timed mode or a spin-button mode chosen by
 * WithoutTimer. In timed mode, SetCurrentTime seeds the countdown and starts Timer. Timer closes
 * betting at noMoreBetTime, locks any pending chips through OKBetButton, and starts the wheel and
 * ball once the countdown passes zero. In spin-button mode, StartGameSpinClick locks and sends the
 * bet, and SetAmountAndBallPoint starts the spin. Both serialisers turn NumberOfBetCoins into a
 * JSON position array and send it through TestSocketIO. BetSet, StopBetting, totalAmountInTable,
 * timer and the last-15 history are shared by these paths, and AfterCompleteRotation reopens
 * betting after each spin.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RouletteMiniGA : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so each newly awakened table replaces the previous one. Other classes reach
    /// the table through it, and StartSpinAfterCall also uses it to reach AutoPanel.
    /// </summary>
    public static RouletteMiniGA Instance;

    [Header("-------------------Game Objects--------------------")]

    public GameObject Ball;

    /// <summary>
    /// Deactivated in Start and not touched again by this class.
    /// </summary>
    public GameObject WinNumberPrefeb;

    /// <summary>
    /// Pocket number the ball should stop on. SetNextNumber and SetAmountAndBallPoint write it;
    /// this class never reads it back.
    /// </summary>
    public int GetNumberToStop;

    /// <summary>
    /// Parent the ball is moved under when a spin starts. The ball's start positions, (240.9, 38)
    /// and (200.9, 38), and the x thresholds in RotetaBall are all measured in this object's local
    /// space.
    /// </summary>
    public GameObject TargerPointFunRoulette;

    public GameObject[] Numbers;

    public BoxCollider2D[] NumberColliders;

    public BoxCollider2D[] StopNumberColliders;

    /// <summary>
    /// Shows the ScreenshotImage entry for the newest result. It is disabled in Start and on every
    /// frame RotetaBall runs.
    /// </summary>
    public Image CloneImage;

    /// <summary>
    /// Chips on the table. OKBetButton needs at least one entry before it locks a bet.
    /// BetNumberCounter serialises only entries not flagged IsSecondPlace, and LoadDataGets appends
    /// restored chips here.
    /// </summary>
    public List<BetCoins> NumberOfBetCoins = new List<BetCoins>();

    /// <summary>
    /// Indexed by a result number in Last15NumberAddFunction, so it needs an entry for every number
    /// the history can contain.
    /// </summary>
    public Sprite[] ScreenshotImage;

    public Text WinNumber;

    [Header("----------------------Timer Control----------------")]

    public float timer = 0;

    /// <summary>
    /// Full countdown length in seconds, set by SetCurrentTime: 40 in the 40-second mode, otherwise
    /// 60.
    /// </summary>
    public float time;

    public Image timerImage;

    /// <summary>
    /// Timer always reads index 0 and index 1 for the text colour. When isTimerColor is true it
    /// also reads index 2 for the fill image, so that mode needs three entries.
    /// </summary>
    public Color[] TimerTextColor;

    /// <summary>
    /// False shows only the two-digit seconds and recolours the text once betting closes. True
    /// prefixes "Time Left: " and colours the fill image by phase instead.
    /// </summary>
    public bool isTimerColor;

    /// <summary>
    /// Keeps the RotetaBall loop running. StartSpinAfterCall and the end of Timer set it to true;
    /// nothing in this class sets it back to false.
    /// </summary>
    public bool RotateStart = false;

    [Header("-------------------Animations---------------------")]

    public Animator TargetPointAnimation;

    [SerializeField]
    internal bool isFastShow=false;

    [SerializeField]
    internal float Speed =0.11f;

    public JSONObject BetNumbers = new JSONObject();

    /// <summary>
    /// Scratch object reused for every chip in both serialisers. It is filled with a bet-name field
    /// and an amount field, turned into a string, then cleared before the next chip.
    /// </summary>
    public JSONObject TotalBet = new JSONObject();

    [Header("-----------------------Text Control -----------------")]

    public int[] GreenTexts;

    public int[] WhiteText;

    public int[] RedText;

    public Text ScoreText;

    public Text NameText;

    public Text CreditError;

    public Text TimerText;

    public Text TotaleWin;

    public Text CurrntPlay;

    public Button HomeButton;

    public Button BetCansleButton;

    public Button TakeButton;

    public GameObject PopupButton;

    public Button ConfirmButton;

    public Sprite ConfirmSprite;

    public Sprite AcceptSprite;

    /// <summary>
    /// Sum of the chip amounts on the table, shown by TotalTextUpdate. HomeClick returns it to
    /// credit when no bet is locked, and SetDoubleCoin shows the double button only while it is
    /// above zero.
    /// </summary>
    public float totalAmountInTable;

    public Text VersionNumber;

    [Header("------------Win Last 15 Number ---------------------")]

    public LastWinTestScreen[] LastDataStore;

    /// <summary>
    /// Result history with the oldest value first and the newest at index 14. SetCurrentTime
    /// overwrites it from server data; in spin-button mode AfterCompleteRotation shifts it left and
    /// appends lastNumber.
    /// </summary>
    public int[] Last15Numbers;

    /// <summary>
    /// Set to true when the betting window closes or a spin starts, and cleared by
    /// WaitForSecFunction when a fresh countdown begins. This class does not read it.
    /// </summary>
    public bool StopBetting = false;

    /// <summary>
    /// True once the chips are locked for this round, set by OKBetButton, OKBetButton2 or
    /// LoadDataGets, and cleared by AfterCompleteRotation. It stops a second submission and decides
    /// whether HomeClick refunds totalAmountInTable.
    /// </summary>
    public bool BetSet = false;

    [Header("---------------------Replace Bet Control ---------------")]

    public Button ReplaceBetButton;

    public Button DoubleCoinButton;

    /// <summary>
    /// Chips from the last submitted bet that ReplaceBetClick replays. It is rebuilt while a bet is
    /// serialised and emptied after a replay or when a new bet is locked.
    /// </summary>
    public List<ReplaceBetStore> ReplaceBetCoins;

    /// <summary>
    /// Pre-built slots that line up index for index with NumberOfBetCoins. Both serialisers write
    /// slot i for chip i, so it needs at least as many entries as there are chips.
    /// </summary>
    public List<ReplaceBetStore> AllReplaceBetCoins;

    public GameObject TargetPoint;

    public float WinAmount;

    [Space(20)]
    [Header("--------------------- Button Game ---------------")]
    public bool WithoutTimer;

    public Button StartGameSpin;

    public Sprite[] Coins;

    public GameObject popup;

    [HideInInspector]
    public int lastNumber;

    /// <summary>
    /// Handle to the running RotetaBall coroutine, so BallRotation can stop the previous roll
    /// before it starts a new one.
    /// </summary>
    Coroutine ballRotation;
    [Space(20)]
    [Header("--------------- Andriod ----------------")]
   public Button BetCancelButton;

    public Sprite[] CancelSprites;

    public Animator WheelAni;

    public bool TakeAniStart = false;

    /// <summary>
    /// Handle to the running Timer coroutine, so StartGameTimer never leaves two countdowns running
    /// at once.
    /// </summary>
    Coroutine gameTimer;

    /// <summary>
    /// Read at the end of BetNumberCounter; when true, the player leaves the room and returns to
    /// Main right after the bet is sent.
    /// </summary>
    bool HomeButtonClickEvent;

    private void Awake()
    {
        // Awake runs before any Start, so other components can use Instance from their own Start.
        Instance = this;
    }

    /// <summary>
    /// Wires the buttons, fills in the labels and hides the wheel, the ball and the result views
    /// until the first spin. NameText comes from PlayerPrefs while PlayerName comes from
    /// DataManager, so the two can differ.
    /// </summary>
    void Start()
    {
        WinNumberPrefeb.SetActive(false);
        Ball.SetActive(false);
        HomeButton.onClick.AddListener(HomeClick);
        NameText.text = PlayerPrefs.GetString("userName", "");
        PlayerName.text = "Player Name : " + DataManager.Instance.userName;
        ReplaceBetButton.onClick.AddListener(ReplaceBetClick);
        DoubleCoinButton.onClick.AddListener(DoubleCoinClick);
        BetCancelButton.onClick.AddListener(BetCancelButtonClick);
        BetCancelButton.gameObject.SetActive(true);
        // Only one start path gets a listener: spin-button mode answers StartGameSpin, and timed
        // mode answers ConfirmButton.
        if (WithoutTimer)
        {
            StartGameSpin.onClick.AddListener(StartGameSpinClick);
        }
        else
        {
            ConfirmButton.onClick.AddListener(OKBetButton);
        }
        Speed = 0.135f;
        RotationWheel.SetActive(false);
        RotationWheelBall.SetActive(false);
        WinTextGameObject.SetActive(false);
        LastNumberShow.SetActive(false);
        CloneImage.enabled = false;
        VersionNumber.text = Application.version;
        // Hides the win banner and clears WinNumber so no stale result shows before the first
        // round.
        LastWinNumber(false);
    }

    /// <summary>
    /// Syncs the two bet-time controls with the table state. PopupButton shows only while no bet is
    /// locked, and DoubleCoinButton shows only while chips are on the table and not yet locked. For
    /// example, a 20-credit table with BetSet false shows both; after OKBetButton both are hidden.
    /// </summary>
    void SetDoubleCoin()
    {
        if (BetSet) 
        {
            PopupButton.SetActive(false);
        }
        else
        {
            PopupButton.SetActive(true);
        }

        if (totalAmountInTable>0 && !BetSet)
        {
            DoubleCoinButton.gameObject.SetActive(true);
        }
        else
        {
            DoubleCoinButton.gameObject.SetActive(false);
        }
    }

    public void TotalTextUpdate()
    {
        // Appends ".0" to the number, so a table total of 25 shows as 25.0.
        CurrntPlay.text = totalAmountInTable.ToString() + ".0";
    }

    /// <summary>
    /// Shows each history slot's badge by colour group: exactly one of the green, white or red
    /// objects is active. Only the white and red badges get the number text. A number that is in
    /// none of the groups leaves the slot as it was. The newest entry, index 14, then goes to
    /// WinNumber and CloneImage.
    /// </summary>
    public void Last15NumberAddFunction()
    {
        for (int i = 0; i < LastDataStore.Length; i++)
        {
            // Only GreenTexts[0] is checked, so any other value in that array gets no green badge.
            if (Last15Numbers[i] == GreenTexts[0])
            {
                LastDataStore[i].Green.SetActive(true);
                LastDataStore[i].White.SetActive(false);
                LastDataStore[i].Red.SetActive(false);

            }

            for (int j = 0; j < WhiteText.Length; j++)
            {
                if (Last15Numbers[i] == WhiteText[j])
                {
                    LastDataStore[i].Green.SetActive(false);
                    LastDataStore[i].White.SetActive(true);
                    LastDataStore[i].Red.SetActive(false);
                    LastDataStore[i].Whitetext.text = Last15Numbers[i].ToString();
                }
            }

            for (int k = 0; k < RedText.Length; k++)
            {
                if (Last15Numbers[i] == RedText[k])
                {
                    LastDataStore[i].Green.SetActive(false);
                    LastDataStore[i].White.SetActive(false);
                    LastDataStore[i].Red.SetActive(true);
                    LastDataStore[i].redtext.text = Last15Numbers[i].ToString();
                }
            }

        }

        // Index 14 is the newest result, so both arrays must hold at least 15 entries.
        WinNumber.text = Last15Numbers[14].ToString();
        // The result number itself indexes the sprite array.
        CloneImage.sprite = ScreenshotImage[Last15Numbers[14]];
    }

    /// <summary>
    /// Runs after a spin. In spin-button mode it shifts the history left by one and puts lastNumber
    /// at the end; for example, [a, b, …, o] with lastNumber x becomes [b, …, o, x]. It then
    /// unlocks betting and refreshes the bet buttons in both modes.
    /// </summary>
    public void AfterCompleteRotation()
    {
        if (WithoutTimer)
        {
            for (int i = 0; i < Last15Numbers.Length; i++)
            {
                // The last slot takes the new result; every earlier slot copies its right-hand
                // neighbour, which drops the oldest value.
                if (i == Last15Numbers.Length - 1)
                {
                    Last15Numbers[i] = lastNumber;
                }
                else
                {
                    Last15Numbers[i] = Last15Numbers[i + 1];
                }
            }
            Last15NumberAddFunction();
        }

        BetSet = false;
        SetDoubleCoin();
    }

    /// <summary>
    /// Stops any previous roll first, so only one RotetaBall instance moves the ball.
    /// </summary>
    private void BallRotation()
    {
        if (ballRotation != null)
        {
            StopCoroutine(ballRotation);
        }

        ballRotation = StartCoroutine(RotetaBall());
    }

    /// <summary>
    /// Moves the ball left by Speed each frame while RotateStart is true. From 240.9 at 0.135 per
    /// frame it takes about 155 frames to reach 220, then 20 frames at 0.5 to reach 210, then about
    /// 50 frames at 1 until x drops below 160. After that the ball stays put, but the loop keeps
    /// running and keeps hiding CloneImage.
    /// </summary>
    IEnumerator RotetaBall()
    {
        Speed = 0.135f;
        var ballRect = Ball.GetComponent<RectTransform>();
        while (RotateStart)
        {


            // The 210 test comes first, so at x = 215 Speed becomes 0.5 and at x = 205 it becomes
            // 1.
            if (ballRect.localPosition.x <= 210)
            {
                Speed = 1;
            }
            else if (ballRect.localPosition.x <= 220)
            {
                Speed = .5f;
            }
            // Movement stops once x is below 160, which sets the left end of the ball's travel.
            if (ballRect.localPosition.x >= 160)
            {
                ballRect.localPosition = new Vector3(ballRect.localPosition.x - Speed, ballRect.localPosition.y, ballRect.localPosition.z);
            }

            CloneImage.enabled = false;
            yield return null;
        }

    }

    

    /// <summary>
    /// Slows the target animation from speed 1 by 0.021 every 0.125 s until it is no more than
    /// 0.13. That takes 42 steps, about 5.25 s, and ends near 0.118.
    /// </summary>
    IEnumerator SlowDownBall()
    {
        TargetPointAnimation.speed = 1;
        while(TargetPointAnimation.speed>0.13f)
        {
            yield return new WaitForSeconds(.125f);
            TargetPointAnimation.speed -= 0.021f;
            Debug.Log("  Target == "+ TargetPointAnimation.speed.ToString());
        }
        
       
    }

    /// <summary>
    /// Slows the wheel animation from speed 3 by 0.1 every 0.25 s until it is no more than 0.6:
    /// about 24 steps, or roughly 6 seconds.
    /// </summary>
    IEnumerator SlowDownWheel()
    {
        WheelAni.speed = 3;
        while (WheelAni.speed > .6f)
        {
            yield return new WaitForSeconds(.25f);
            WheelAni.speed -= 0.1f;
        }

    }

    /// <summary>
    /// Remaining seconds at which betting closes, set by SetCurrentTime: 5 in the 40-second mode
    /// and 10 in the 60-second mode.
    /// </summary>
    float noMoreBetTime;
    /// <summary>
    /// Random 0, 1 or 2 (Random.Range with int arguments excludes the upper bound), used to pick
    /// one of the three ball animation states.
    /// </summary>
    int ballClipIndex;





    /// <summary>
    /// Does nothing in spin-button mode. It does not reset timer, so callers set timer before or
    /// around this call to choose where the countdown starts.
    /// </summary>
    internal void StartGameTimer()
    {
        if (WithoutTimer) return;
        if (gameTimer != null)
        {
            StopCoroutine(gameTimer);
        }
        gameTimer = StartCoroutine(Timer());
    }

    /// <summary>
    /// Counts down once per frame as CurrentTime = time − timer. For example, time 40 with timer
    /// seeded at 30 leaves 10 s, and the fill image shows 10/40 = 0.25. Below noMoreBetTime it
    /// closes betting; once the value goes negative it starts the spin and the loop ends.
    /// </summary>
    IEnumerator Timer()
    {
        float CurrentTime = time;
        while (CurrentTime > 0)
        {
            timer += Time.deltaTime;         
            CurrentTime = time - timer;
           
            timerImage.fillAmount = CurrentTime / time;
            if (!isTimerColor)
            {
                // Casting to int truncates, so 9.7 s left shows as "09".
                TimerText.text = ((int)CurrentTime).ToString("00");
            }
            else
            {  
                TimerText.text = "Time Left: " + ((int)CurrentTime).ToString("00");
            }
            if (CurrentTime < noMoreBetTime )
            {
                // Runs only while the remaining time is within 0.1 s below noMoreBetTime. At
                // normal frame rates this covers a handful of frames rather than the whole closed
                // window.
                if(CurrentTime>noMoreBetTime-.1f)
                {
                    TitleSpriteCall(2);
                    OtherPart.SetActive(false);
                    NoInternetManager.Instance.alertPopup.SetActive(false);
                    SoundManager.Instance.NoMoreBetSoundPlay();
                    LastWinNumber(false);
                }

           
                StopBetting = true;
                // Auto-locks pending chips when betting closes. OKBetButton sets BetSet when it
                // succeeds, so this fires once. If no chips are on the table it does nothing and
                // is tried again on each later frame.
                if(!BetSet)
                {
                    OKBetButton();
                }

                if(!isTimerColor)
                {
                    TimerText.color = TimerTextColor[1];
                }    
                ConfirmButton.gameObject.SetActive(false);
                if(popup.activeInHierarchy)
                {
                    popup.SetActive(false);
                }

                RotationWheel.SetActive(false);
                WinTextGameObject.SetActive(false);
                LastNumberShow.SetActive(false);
                OtherPartButton.interactable = false;
            }
            else
            {
                
                OtherPartButton.interactable = true;
            }

            // Three phases in the coloured mode. With time 60 and noMoreBetTime 10: more than 30 s
            // left uses colour 0, 10 to 30 s uses colour 1, and under 10 s uses colour 2.
            if (isTimerColor)
            {
                if (CurrentTime < noMoreBetTime)
                    timerImage.color = TimerTextColor[2];
                else if (CurrentTime < time / 2)
                    timerImage.color = TimerTextColor[1];
                else
                    timerImage.color = TimerTextColor[0];
            }

            // True only on the frame where the remaining time goes negative. The while condition
            // then ends the coroutine, so the spin starts once per countdown.
            if (CurrentTime < 0)
            {
                isFastShow = false;
                StartCoroutine(SlowDownBall());
                StartCoroutine(SlowDownWheel());
                RotationWheel.SetActive(true);
                RotationWheelBall.SetActive(true);
                ballClipIndex = Random.Range(0, 3);
                if (ballClipIndex == 0)
                {
                    RotationWheelBall.GetComponent<Animator>().Play("Ball");
                }
                else if (ballClipIndex == 1)
                {
                    RotationWheelBall.GetComponent<Animator>().Play("Ball1");
                }
                else if (ballClipIndex == 2)
                {
                    RotationWheelBall.GetComponent<Animator>().Play("Ball2");
                }
                RotateStart = true;
                BallRotation();
                LastWinNumber(true);
                // Resets elapsed time so the next countdown starts from the full length.
                timer = 0;
                Ball.SetActive(true);
                // The ball is moved under the target object first, so the start position that
                // follows is in that object's local space.
                Ball.transform.parent = TargerPointFunRoulette.transform;
                // 240.9 is to the right of RotetaBall's thresholds, so the roll begins in its slow
                // 0.135 phase.
                Ball.GetComponent<RectTransform>().localPosition = new Vector3(240.9f, 38, 0);
                gameObject.SetActive(true);
                Ball.GetComponent<Ball>().GetStartBool = true;
                TimerText.gameObject.SetActive(false);
                if (!isTimerColor)
                {
                    TimerText.color = TimerTextColor[0];
                }              
                SoundManager.Instance.WheelSoundPlay();
                SoundManager.Instance.clockSoundStop();
            }
            yield return null;
        }
    }

    /// <summary>
    /// Entry point for the spin-button game. It is ignored once a bet is locked, so a bet cannot be
    /// sent twice in one round.
    /// </summary>
    public void StartGameSpinClick()
    {
        if (BetSet)
        {
            return;
        }
        OKBetButton2();
    }

    /// <summary>
    /// Starts a spin in spin-button mode. It turns the ball object off and on, plays a random ball
    /// clip, starts both slow-downs and the ball roll, and closes betting. The ball starts at x =
    /// 200.9, already below 210, so RotetaBall runs at Speed 1 from the first frame and reaches 160
    /// in about 41 frames.
    /// </summary>
    public void StartSpinAfterCall()
    {
        RotationWheelBall.SetActive(false);
        RotationWheel.SetActive(true);
        RotationWheelBall.SetActive(true);
        Instance.AutoPanel.SetActive(true);
        ballClipIndex = Random.Range(0, 3);
        if (ballClipIndex == 0)
        {
            RotationWheelBall.GetComponent<Animator>().Play("Ball");
        }
        else if (ballClipIndex == 1)
        {
            RotationWheelBall.GetComponent<Animator>().Play("Ball1");
        }
        else if (ballClipIndex == 2)
        {
            RotationWheelBall.GetComponent<Animator>().Play("Ball2");
        }
        WinTextGameObject.SetActive(false);
        LastNumberShow.SetActive(false);

        StartCoroutine(SlowDownBall());
        StartCoroutine(SlowDownWheel());
        RotateStart = true;
        BallRotation();
        StopBetting = true;
        Ball.transform.parent = TargerPointFunRoulette.transform;
        Ball.GetComponent<RectTransform>().localPosition = new Vector3(200.9f, 38, 0);
        gameObject.SetActive(true);
        Ball.GetComponent<Ball>().GetStartBool = true;
        SoundManager.Instance.WheelSoundPlay();
    }

    /// <summary>
    /// Returns unlocked table chips to credit, leaves the room and loads Main. Timed mode chooses
    /// the room from the scene name; spin-button mode always uses RouletteMini_3. In timed mode
    /// with any other scene name, only the sound and the refund happen.
    /// </summary>
    public void HomeClick()
    {
        SoundManager.Instance.QuitRoulletSoundPlay();
        // Chips of a locked bet were already sent, so they are not returned.
        if (!BetSet)
        {
            DataManager.Instance.creditPoint += totalAmountInTable;
        }

        if (!WithoutTimer)
        {
            if (SceneManager.GetActiveScene().name == "RouletteMini_Green")
            {
                var data = new JSONObject();
                data.AddField("gameName", DataManager.Instance.RouletteMini);
                data.AddField("userId", DataManager.Instance.id);
                TestSocketIO.Instance.SendData("leaveRoom", data);

                if (JSSceneLoader.Instance != null)
                {
                    // Goes through JSSceneLoader when it exists, and falls back to a direct
                    // SceneManager load otherwise.
                    JSSceneLoader.Instance.LoadScene("manu", "Main");
                }
                else
                {
                    SceneManager.LoadScene("Main");
                }

                return;
            }

            if (SceneManager.GetActiveScene().name == "RouletteMini_Blue")
            {
                var data = new JSONObject();
                data.AddField("gameName", DataManager.Instance.RouletteMini_2);
                data.AddField("userId", DataManager.Instance.id);
                TestSocketIO.Instance.SendData("leaveRoom", data);

                if (JSSceneLoader.Instance != null)
                {
                    JSSceneLoader.Instance.LoadScene("manu", "Main");
                }
                else
                {
                    SceneManager.LoadScene("Main");
                }
                return;
            }
        }
        else
        {
            var data = new JSONObject();
            data.AddField("gameName", DataManager.Instance.RouletteMini_3);
            data.AddField("userId", DataManager.Instance.id);
            TestSocketIO.Instance.SendData("leaveRoom", data);

            if (JSSceneLoader.Instance != null)
            {
                JSSceneLoader.Instance.LoadScene("manu", "Main");
            }
            else
            {
                SceneManager.LoadScene("Main");
            }
        }
    }

    /// <summary>
    /// Locks the timed-mode bet. It returns at once if a bet is already locked, and locks nothing
    /// while the table has no chips. Clearing ReplaceBetCoins first lets BetNumberCounter rebuild
    /// the replay list from this bet alone.
    /// </summary>
    public void OKBetButton()
    {
       

        if (BetSet)
        {
            return;
        }

        if (ReplaceBetCoins.Count != 0)
        {
            ReplaceBetCoins.Clear();
        }

        if (NumberOfBetCoins.Count > 0)
        {
            BetSet = true;
            SetDoubleCoin();
            ConfirmButton.GetComponent<Image>().sprite = AcceptSprite;
            BetCansleButton.gameObject.SetActive(false);
            ReplaceBetButton.gameObject.SetActive(false);
            BetCancelButton.gameObject.SetActive(false);
            CreditError.gameObject.SetActive(false);
            TitleSpriteCall(4);
            StartCoroutine(BetNumberCounter());
        }
    }

    /// <summary>
    /// Serialises the table's chips into one JSON array and sends it as placeBet. A chip with
    /// BetSetName Split, BetOnNumber {1,2} and amount 10 becomes {"Split":"[1,2]","amount":10}, and
    /// the Replace calls turn that into {"Split":[1,2],"amount":10}. Entries are joined by commas
    /// and wrapped in brackets. Restored chips (IsSecondPlace) and chips with a zero amount are
    /// skipped.
    /// </summary>
    IEnumerator BetNumberCounter()
    {
        for (int i = 0; i < NumberOfBetCoins.Count; i++)
        {
            if (!NumberOfBetCoins[i].IsSecondPlace)
            {

                if (NumberOfBetCoins[i].AmountofCoin > 0)
                {
                    // Slot i records chip i's object, prefab and amount so ReplaceBetClick can put
                    // the same chip back later.
                    AllReplaceBetCoins[i].CurrentOBjects = NumberOfBetCoins[i].Current;
                    AllReplaceBetCoins[i].Prefeb = NumberOfBetCoins[i].Prefeb;
                    AllReplaceBetCoins[i].Amount = NumberOfBetCoins[i].AmountofCoin;
                    ReplaceBetCoins.Add(AllReplaceBetCoins[i]);
                    betNumbers += "[";
                    for (int j = 0; j < NumberOfBetCoins[i].BetOnNumber.Length; j++)
                    {
                        betNumbers += NumberOfBetCoins[i].BetOnNumber[j].ToString();
                        if (j != (NumberOfBetCoins[i].BetOnNumber.Length) - 1)
                        {
                            betNumbers += ",";
                        }
                    }
                    betNumbers += "]";
                    totalBet = totalBet + NumberOfBetCoins[i].AmountofCoin;
                    TotalBet.AddField(NumberOfBetCoins[i].BetSetName.ToString(), betNumbers);
                    TotalBet.AddField("amount", NumberOfBetCoins[i].AmountofCoin);
                    string betPosition = TotalBet.ToString();
                    // JSONObject writes the bracketed betNumbers as a quoted string, so stripping
                    // those quotes makes it a real JSON array.
                    betPosition=betPosition.Replace("\"[", "[").Replace("]\"", "]");
                    // betPositions is null for the first chip, so a comma goes in only between
                    // entries. Concatenating a null string yields just the appended text.
                    if (betPositions != null)
                    {
                        betPositions += ",";
                    }
                    betPositions += betPosition;
                    TotalBet.Clear();
                    betNumbers = null;
                }
            }

        }

        // Waits 0.3 s before sending the bet.
        yield return new WaitForSeconds(.3f);

        // Saved so ReplaceBetClick can check credit against the last bet's total.
        TotalAmountInpreBet = totalBet;
        string LastValue = "[" + betPositions + "]";
        if (LastValue != "null")
        {
            JSONObject messageData = new JSONObject();
            messageData.AddField("playerId", DataManager.Instance.id);
            // gameName is chosen by scene; a scene that matches neither name sends the bet without
            // a gameName field.
            if (SceneManager.GetActiveScene().name == "RouletteMini_Green")
            {
                messageData.AddField("gameName", DataManager.Instance.RouletteMini);
            }
            else if (SceneManager.GetActiveScene().name == "RouletteMini_Blue")
            {
                messageData.AddField("gameName", DataManager.Instance.RouletteMini_2);
            }
            messageData.AddField("position", LastValue);
            messageData.AddField("betPoint", totalBet);
            string MessageToSend= messageData.ToString();
            
            string message =MessageToSend.Replace("\"[", "[").Replace("]\"", "]");
            // The unquoted text is parsed again so the socket receives position as a nested array
            // rather than a string.
            JSONObject j =new JSONObject(message);

            TestSocketIO.Instance.SendData("placeBet", j);
        }
        // Clears the accumulators so the next round's bet starts empty.
        betPositions = null;
        totalBet = 0;

        if (HomeButtonClickEvent)
        {
            if (SceneManager.GetActiveScene().name == "RouletteMini_Green")
            {
                var data = new JSONObject();
                data.AddField("gameName", DataManager.Instance.RouletteMini);
                data.AddField("userId", DataManager.Instance.id);
                TestSocketIO.Instance.SendData("leaveRoom", data);
                if (JSSceneLoader.Instance != null)
                {
                    JSSceneLoader.Instance.LoadScene("manu", "Main");
                }
                else
                {
                    SceneManager.LoadScene("Main");
                }
            }
            else if (SceneManager.GetActiveScene().name == "RouletteMini_Blue")
            {
                var data = new JSONObject();
                data.AddField("gameName", DataManager.Instance.RouletteMini_2);
                data.AddField("userId", DataManager.Instance.id);
                TestSocketIO.Instance.SendData("leaveRoom", data);

                if (JSSceneLoader.Instance != null)
                {
                    JSSceneLoader.Instance.LoadScene("manu", "Main");
                }
                else
                {
                    SceneManager.LoadScene("Main");
                }
            }
        }
    }

    /// <summary>
    /// Server results after parsing and reversing, copied into Last15Numbers by SetCurrentTime.
    /// </summary>
    private int[] pastNumbers = new int[15];
    private int[] hotNumbers = new int[5];
    private int[] coolNumbers = new int[5];

    /// <summary>
    /// Stores the pocket number for the coming spin without starting anything.
    /// </summary>
    public void SetNextNumber(int Number)
    {
        GetNumberToStop = Number;
    }

    /// <summary>
    /// Syncs the countdown with the server. TimeLeft − 13 becomes the elapsed time inside a (13,
    /// 53) window for 40 s, or a (13, 73) window for 60 s. For example, 40 s with TimeLeft 20 gives
    /// timer 7 and 33 s left. At or below 13 it waits 13 − TimeLeft seconds (TimeLeft 5 waits 8 s)
    /// before a full countdown. It then loads the history and the hot and cool numbers.
    /// </summary>
    public void SetCurrentTime(float TimeLeft, string Numbers, bool is40Seconds, string hot, string cool)
    {
        Debug.Log("CurrentTime = "+TimeLeft.ToString());
        if (is40Seconds == true)
        {
            time = 40;
            noMoreBetTime = 5;
            if (TimeLeft < 53 && TimeLeft > 13)
            {
                if (TimeLeft > 48)
                {
                    timer = TimeLeft - 13;
                    SoundManager.Instance.clockSoundPlay();
                    StartGameTimer();
                    TimerText.gameObject.SetActive(true);
                }
                else
                {
                    timer = TimeLeft - 13;
                    StartGameTimer();
                    SoundManager.Instance.clockSoundPlay();
                    TimerText.gameObject.SetActive(true);
                }
            }
            else
            {
                StopBetting = true;
                float DealyCoolDown = 13 - TimeLeft;
                TitleSpriteCall(3);
                // The cooldown path shows title 3 and defers the countdown by name until the
                // server's cycle restarts.
                Invoke("WaitForSecFunction", DealyCoolDown);
            }
        }
        else
        {

            time = 60;
            noMoreBetTime = 10;
            if (TimeLeft < 73 && TimeLeft > 13)
            {
                // In the 60-second mode, a TimeLeft above 63 also closes betting straight away
                // while the countdown still runs.
                if (TimeLeft > 63)
                {
                    timer = TimeLeft - 13;
                    StartGameTimer();
                    StopBetting = true;
                    SoundManager.Instance.clockSoundPlay();
                    TimerText.gameObject.SetActive(true);
                }
                else
                {
                    timer = TimeLeft - 13;
                    StartGameTimer();
                    SoundManager.Instance.clockSoundPlay();
                    TimerText.gameObject.SetActive(true);
                }
            }
            else
            {
                StopBetting = true;
                float DealyCoolDown = 13 - TimeLeft;
                TitleSpriteCall(3);
                Invoke("WaitForSecFunction", DealyCoolDown);
            }
        }
        // Strips brackets and quotes, then splits on commas, so "[\"3\",\"17\",\"0\"]" becomes {3,
        // 17, 0} and after reversal {0, 17, 3}. int.Parse throws on any entry that is not an
        // integer, which stops the method here.
        Numbers = Numbers.Replace("[", "").Replace("]", "").Replace("\"", "");
        pastNumbers = System.Array.ConvertAll(Numbers.Split(','), int.Parse);
        // After the reversal, the first value the server listed lands at the highest index, which
        // Last15NumberAddFunction treats as the newest.
        System.Array.Reverse(pastNumbers);

        // Copies as many entries as the server sent, so Last15Numbers must be at least that long.
        for (int i = 0; i < pastNumbers.Length; i++)
        {
            Last15Numbers[i] = pastNumbers[i];
        }

        Last15NumberAddFunction();
        hots = hot.Replace("[", "").Replace("]", "").Replace("\"", "");
        cools = cool.Replace("[", "").Replace("]", "").Replace("\"", "");
        hotNumbers = System.Array.ConvertAll(hots.Split(','), int.Parse);
        coolNumbers = System.Array.ConvertAll(cools.Split(','), int.Parse);
        // The loops run over the label counts, so the server must send at least as many hot and
        // cool values as there are labels.
        for (int i = 0; i < Hot.Length; i++)
        {
            Hot[i].text = hotNumbers[i].ToString();
        }
        for (int i = 0; i < Cool.Length; i++)
        {
            Cool[i].text = coolNumbers[i].ToString();
        }
    }


    /// <summary>
    /// Called through Invoke after the cooldown. It starts a full countdown, shows the timer and
    /// reopens betting.
    /// </summary>
    void WaitForSecFunction()
    {
        StartGameTimer();
        SoundManager.Instance.clockSoundPlay();
        timer = 0;
        TimerText.gameObject.SetActive(true);
        StopBetting = false;
    }

    /// <summary>
    /// Replays the last submitted bet by asking each stored ReplaceBetStore to place its chip
    /// again. It is ignored while TakeAniStart is true. If the last bet's total is more than the
    /// current credit, it shows the credit error instead and hides the replay button.
    /// </summary>
    public void ReplaceBetClick()
    {

        if (TakeAniStart)
        {
            return;
        }

        if (TotalAmountInpreBet > DataManager.Instance.creditPoint)
        {
            ReplaceBetButton.gameObject.SetActive(false);
            CreditError.text = "Not Enough Credit Points !!";
            CreditError.gameObject.SetActive(true);
            return;
        }
        for (int j = 0; j < ReplaceBetCoins.Count; j++)
        {
            // MINI is set before each replay call so the store handles it as a mini-table chip.
            ReplaceBetCoins[j].GetComponent<ReplaceBetStore>().MINI = true;
            ReplaceBetCoins[j].GetComponent<ReplaceBetStore>().ReplaceBetClick();
        }

        // Emptied after replaying, so a second press cannot place the same chips again.
        ReplaceBetCoins.Clear();
        ReplaceBetButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Amount of the chip currently being checked in DoubleCoinClick.
    /// </summary>
    float AmountCheck = 0;

    /// <summary>
    /// Doubles every chip on the table. Each chip's current amount is taken from credit and added
    /// to the table. For example, a 300 chip with 1000 credit leaves credit at 700, the chip at 600
    /// and the table 300 higher. The first chip that fails the credit check or the cap stops the
    /// loop, and chips already doubled stay doubled.
    /// </summary>
    public void DoubleCoinClick()
    {
        SoundManager.Instance.ButtonPlay();
        for (int i = 0; i < NumberOfBetCoins.Count; i++)
        {
            AmountCheck = NumberOfBetCoins[i].AmountofCoin;

            if (AmountCheck > DataManager.Instance.creditPoint)
            {
                CreditError.text = "Not Enough Credit Points !!";
                CreditError.gameObject.SetActive(true);
                return;
            }


            // Chips on "other" or new-position buttons may reach 50000 after doubling; all other
            // chips are capped at 5000. A 3000 straight chip is refused because 6000 is over 5000.
            if (NumberOfBetCoins[i].Current.GetComponent<BetButtons>().IsOtherButton || NumberOfBetCoins[i].Current.GetComponent<BetButtons>().ISNewPositionButton)
            {
                if (AmountCheck * 2 > 50000)
                {
                    NoInternetManager.Instance.AlertPopupActives("Minimum Limit 50000.");
                    return;
                }
            }
            else
            {
                if (AmountCheck * 2 > 5000)
                {
                    NoInternetManager.Instance.AlertPopupActives("Minimum Limit 5000.");
                    return;
                }
            }

            totalAmountInTable += NumberOfBetCoins[i].AmountofCoin;

            TotalTextUpdate();

            DataManager.Instance.creditPoint -= NumberOfBetCoins[i].AmountofCoin;
            NumberOfBetCoins[i].AmountofCoin += NumberOfBetCoins[i].AmountofCoin;

            // Updates the bet button's amount before refreshing its coin image, possible win and
            // amount text, so all three show the doubled value.
            NumberOfBetCoins[i].Current.GetComponent<BetButtons>().Amount = NumberOfBetCoins[i].AmountofCoin;
            NumberOfBetCoins[i].Current.GetComponent<BetButtons>().DecideCoinImage();
            NumberOfBetCoins[i].Current.GetComponent<BetButtons>().ShowPossibleWin();
            NumberOfBetCoins[i].Current.GetComponent<BetButtons>().ShowBetAmount();

            ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");
        }
    }


    /// <summary>
    /// Spin-button version of the lock. It has no BetSet guard of its own, because
    /// StartGameSpinClick checks BetSet before calling it. It hides the spin button once the bet is
    /// sent.
    /// </summary>
    public void OKBetButton2()
    {
       

        if (ReplaceBetCoins.Count != 0)
        {
            ReplaceBetCoins.Clear();
        }

        if (NumberOfBetCoins.Count > 0)
        {
            BetSet = true;
            SetDoubleCoin();
            BetCansleButton.gameObject.SetActive(false);
            ReplaceBetButton.gameObject.SetActive(false);
            CreditError.gameObject.SetActive(false);
            StartCoroutine(BetNumberCounter2());
            StartGameSpin.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same serialisation as BetNumberCounter, but every chip is included with no IsSecondPlace or
    /// amount filter. The comma is added by index, and the result is sent as placeBetRoulette to
    /// the RouletteMini_3 room.
    /// </summary>
    IEnumerator BetNumberCounter2()
    {
        for (int i = 0; i < NumberOfBetCoins.Count; i++)
        {
            AllReplaceBetCoins[i].CurrentOBjects = NumberOfBetCoins[i].Current;
            AllReplaceBetCoins[i].Prefeb = NumberOfBetCoins[i].Prefeb;
            AllReplaceBetCoins[i].Amount = NumberOfBetCoins[i].AmountofCoin;
            ReplaceBetCoins.Add(AllReplaceBetCoins[i]);
            betNumbers += "[";
            for (int j = 0; j < NumberOfBetCoins[i].BetOnNumber.Length; j++)
            {
                betNumbers += NumberOfBetCoins[i].BetOnNumber[j].ToString();
                if (j != (NumberOfBetCoins[i].BetOnNumber.Length) - 1)
                {
                    betNumbers += ",";
                }
            }
            betNumbers += "]";
            totalBet = totalBet + NumberOfBetCoins[i].AmountofCoin;
            TotalBet.AddField(NumberOfBetCoins[i].BetSetName.ToString(), betNumbers);
            TotalBet.AddField("amount", NumberOfBetCoins[i].AmountofCoin);
            string betPosition = TotalBet.ToString();
            betPosition = betPosition.Replace("\"[", "[").Replace("]\"", "]");
            betPositions += betPosition;
            // A comma follows every entry except the last, so the wrapped array has no trailing
            // comma.
            if (i != NumberOfBetCoins.Count - 1)
            {
                betPositions += ",";
            }



            TotalBet.Clear();
            betNumbers = null;
        }

        yield return new WaitForSeconds(.3f);
        string LastValue = "[" + betPositions + "]";
        TotalAmountInpreBet = totalBet;
        if (LastValue != "null")
        {
            JSONObject messageData = new JSONObject();
            messageData.AddField("playerId", DataManager.Instance.id);
            messageData.AddField("gameName", DataManager.Instance.RouletteMini_3);
            messageData.AddField("position", LastValue);
            messageData.AddField("betPoint", totalBet);
            string MessageToSend= messageData.ToString();
            
            string message =MessageToSend.Replace("\"[", "[").Replace("]\"", "]");
            JSONObject j =new JSONObject(message);
            TestSocketIO.Instance.SendData("placeBetRoulette", j);
            
        }
        betPositions = null;
        totalBet = 0;
    }

    /// <summary>
    /// Handles a spin-button result: it stores the stop number, uses up one auto spin if any
    /// remain, and starts the spin.
    /// </summary>
    public void SetAmountAndBallPoint(int Number)
    {
        GetNumberToStop = Number;
        if (AutoCouner > 0)
        {
            AutoCouner--;
            CurrentCount.text = AutoCouner.ToString();
        }
        Ball.SetActive(true);
        StartSpinAfterCall();
    }

    #region Bet Management

    /// <summary>
    /// Total of the last submitted bet; ReplaceBetClick compares it with the current credit.
    /// </summary>
    public int TotalAmountInpreBet = 0;

    /// <summary>
    /// One saved chip for LoadDataGets: a bet-type name, one or two position indices and an amount.
    /// </summary>
    [System.Serializable]
    public class UserDataWheelGame
    {
        public string CoinPostionName;

        public int CoinPostionPlace1, CoinPostionPlace2, Amount;


    }
    [Header("------------------------Bet Management--------------------------")]

    public List<UserDataWheelGame> StoreDataQuitTime;
    /// <summary>
    /// Number of StoreDataQuitTime entries that LoadDataGets reads; it must not exceed the list
    /// length.
    /// </summary>
    public int TotalBetsGets;

    /// <summary>
    /// Anchor objects for each bet area. LoadDataGets indexes them with the saved positions and
    /// parents chips under each anchor's "Text" child.
    /// </summary>
    public GameObject[] Number, Others, Side, Down, Center, Row, SixLine, Zeros;

    /// <summary>
    /// Chip prefabs ordered by amount tier, with indices 0–7 chosen in LoadDataGets.
    /// </summary>
    public GameObject[] CloneCoinPrefeb;
    /// <summary>
    /// Starts at 2. A saved amount below 1 matches no tier and reuses the previous iteration's
    /// value.
    /// </summary>
    private int CurrentCoinSelect = 2;

    /// <summary>
    /// Chip created in the current iteration. It stays null when the saved position matches no
    /// case, so nothing is added to NumberOfBetCoins.
    /// </summary>
    GameObject PoistionObj;

    /// <summary>
    /// Rebuilds saved chips on the table, picks a prefab by amount tier, adds each amount to
    /// totalAmountInTable and then locks the table. Tiers run 1–4, 5–9, 10–49, 50–99, 100–499,
    /// 500–999, 1000–4999 and 5000 or more; for example, 75 uses prefab 3 and 1200 uses prefab 6.
    /// </summary>
    public void LoadDataGets()
    {
        for (int i = 0; i < TotalBetsGets; i++)
        {

            if (StoreDataQuitTime[i].Amount >= 1 && StoreDataQuitTime[i].Amount < 5)
            {
                CurrentCoinSelect = 0;
            }
            else if (StoreDataQuitTime[i].Amount >= 5 && StoreDataQuitTime[i].Amount < 10)
            {
                CurrentCoinSelect = 1;
            }
            else if (StoreDataQuitTime[i].Amount >= 10 && StoreDataQuitTime[i].Amount < 50)
            {
                CurrentCoinSelect = 2;
            }
            else if (StoreDataQuitTime[i].Amount >= 50 && StoreDataQuitTime[i].Amount < 100)
            {
                CurrentCoinSelect = 3;
            }
            else if (StoreDataQuitTime[i].Amount >= 100 && StoreDataQuitTime[i].Amount < 500)
            {
                CurrentCoinSelect = 4;
            }
            else if (StoreDataQuitTime[i].Amount >= 500 && StoreDataQuitTime[i].Amount < 1000)
            {
                CurrentCoinSelect = 5;
            }
            else if (StoreDataQuitTime[i].Amount >= 1000 && StoreDataQuitTime[i].Amount < 5000)
            {
                CurrentCoinSelect = 6;
            }
            else if (StoreDataQuitTime[i].Amount >= 5000)
            {
                CurrentCoinSelect = 7;
            }

            switch (StoreDataQuitTime[i].CoinPostionName)
            {
                case "Split":
                    // A split of neighbours differing by 1 goes on Side[first]; one differing by 3
                    // goes on Down[first]. For example, 4/5 uses Side[4] and 4/7 uses Down[4]; any
                    // other pair places no chip.
                    if (StoreDataQuitTime[i].CoinPostionPlace2 == StoreDataQuitTime[i].CoinPostionPlace1 + 1)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Side[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Side[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        // Writes the saved amount into the chip's label at child 0 of child 0, the
                        // layout every chip prefab needs.
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        // Flagged so BetNumberCounter does not send restored chips again.
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace2 == StoreDataQuitTime[i].CoinPostionPlace1 + 3)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Down[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Down[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }

                    break;
                // Only the pairs (0,1) and (0,2) are placed, on Zeros[0] and Zeros[1]; other pairs
                // place no chip.
                case "Tiro":
                    if (StoreDataQuitTime[i].CoinPostionPlace1 == 0 && StoreDataQuitTime[i].CoinPostionPlace2 == 1)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Zeros[0].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Zeros[0].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 0 && StoreDataQuitTime[i].CoinPostionPlace2 == 2)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Zeros[1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Zeros[1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                // Always placed on Zeros[2], whatever the saved positions are.
                case "Basker":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Zeros[2].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Zeros[2].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "StraightUp":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Number[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Number[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Corner":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Center[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Center[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Street":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Row[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Row[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "SixLine":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], SixLine[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = SixLine[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                // Columns 1–3 map to Others[0]–Others[2]; any other value places no chip.
                case "Column":
                    if (StoreDataQuitTime[i].CoinPostionPlace1 == 1)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[0].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[0].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 2)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[1].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[1].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 3)
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[2].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[2].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                // The dozens, Low, High, Odd, Even, Red and Black use fixed slots Others[3]
                // through Others[11], in that order.
                case "1-12":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[3].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[3].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "13-24":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[4].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[4].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "25-36":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[5].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[5].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Low":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[6].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[6].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "High":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[7].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[7].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Odd":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[8].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[8].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Even":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[9].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[9].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Red":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[10].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[10].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
                case "Black":
                    {
                        GameObject ChipObj = Instantiate(CloneCoinPrefeb[CurrentCoinSelect], Others[11].transform.position, Quaternion.identity);
                        ChipObj.transform.parent = Others[11].transform.Find("Text");
                        PoistionObj = ChipObj;
                        ChipObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                        ChipObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount.ToString();
                        totalAmountInTable += StoreDataQuitTime[i].Amount;
                        ChipObj.GetComponent<BetCoins>().IsSecondPlace = true;
                        TotalTextUpdate();
                    }
                    break;
            }
            // Only chips actually created are added, and PoistionObj is reset so a later unmatched
            // entry does not add this chip a second time.
            if (PoistionObj != null) NumberOfBetCoins.Add(PoistionObj.GetComponent<BetCoins>());
            PoistionObj = null;



        }

        BetCansleButton.gameObject.SetActive(false);
        // Restored bets are treated as already placed, so the table locks and the double button
        // hides.
        BetSet =true;
        SetDoubleCoin();
    }


    #endregion

    #region Android Call

    public bool CancelIsSelect;

    /// <summary>
    /// Toggles cancel mode. Entering it shows CancelSprites[0] and deselects every coin through
    /// Betsystem; leaving it only restores CancelSprites[1].
    /// </summary>
    public void BetCancelButtonClick()
    {
        Debug.Log("Bet Cancel" + CancelIsSelect.ToString());
        SoundManager.Instance.ButtonPlay();
        if (!CancelIsSelect)
        {
            BetCancelButton.GetComponent<Image>().sprite = CancelSprites[0];
            CancelIsSelect = true;
            Betsystem.Instance.deselecetdAllcoin();
            
        }
        else
        {
            BetCancelButton.GetComponent<Image>().sprite = CancelSprites[1];
            CancelIsSelect = false;
        }
    }

   


    #endregion

    #region Title Call

    [Header("-------------------------------- Title Call -----------------")]

    public Image TitleImage;

    public Sprite[] TitleSprite;
    /// <summary>
    /// Shows the title sprite at the given index and hides it one second later. The callers here
    /// use 2, 3 and 4, so TitleSprite needs at least five entries. A second call within that second
    /// does not extend the earlier pending hide.
    /// </summary>
    public void TitleSpriteCall(int load)
    {
        TitleImage.sprite = TitleSprite[load];
        TitleImage.gameObject.SetActive(true);
        Invoke("DisbleTitel", 1f);
    }

    void DisbleTitel()
    {
        TitleImage.gameObject.SetActive(false);
    }

    #endregion




    #region Game History Call

    [Header("--------------- Game History --------------")]

    public GameObject PositionHistory;
    public GameObject HistoryPrefeb;

    public string handId;

    public Text PlayerName;

    public Text Gameid;

    float TotaleWinCount, TotalePlayCount;

    /// <summary>
    /// Row number for history entries; it goes up by one for each LoadNewHistory call and is never
    /// reset here.
    /// </summary>
    int Counter = 0;

    public Text BetId, TotalWinText, TotalPlayText;

    /// <summary>
    /// Sends join with a bearer token, choosing the room from the scene name. A scene matching none
    /// of the three names sends nothing.
    /// </summary>
    public void JoinCall()
    {
        if (SceneManager.GetActiveScene().name == "RouletteMini_Green")
        {
            var data = new JSONObject();          
            data.AddField("token", "Bearer " + DataManager.Instance.token);
            data.AddField("gameName", DataManager.Instance.RouletteMini);
            TestSocketIO.Instance.SendData("join", data);
        }
        if (SceneManager.GetActiveScene().name == "RouletteMini_Blue")
        {
            var data = new JSONObject();
            data.AddField("token", "Bearer " + DataManager.Instance.token);
            data.AddField("gameName", DataManager.Instance.RouletteMini_2);
            TestSocketIO.Instance.SendData("join", data);
        }
        if (SceneManager.GetActiveScene().name == "RouletteMini_Spin")
        {
            var data = new JSONObject();
            data.AddField("token", "Bearer " + DataManager.Instance.token);
            data.AddField("gameName", DataManager.Instance.RouletteMini_3);
            TestSocketIO.Instance.SendData("join", data);
        }
    }



    /// <summary>
    /// Adds a history row at the top of PositionHistory. Children 0–4 get the round counter,
    /// handId, the result, the total bet and the total win. Timed mode also fills children 5 and 6
    /// with the first two space-separated parts of the current culture's date-time string.
    /// </summary>
    public void LoadNewHistory(float TotalAmount, float TotalWin, float LastPostion)
    {
        GameObject RoundHistory = Instantiate(HistoryPrefeb);
        RoundHistory.transform.parent = PositionHistory.transform;
        // Placing the row as first sibling keeps the newest round at the top.
        RoundHistory.transform.SetAsFirstSibling();
        RoundHistory.transform.localScale = new Vector3(1, 1, 1);
        Counter = Counter + 1;
        RoundHistory.transform.GetChild(0).GetComponent<Text>().text = Counter.ToString();
        RoundHistory.transform.GetChild(1).GetComponent<Text>().text = handId;
        RoundHistory.transform.GetChild(2).GetComponent<Text>().text = LastPostion.ToString();
        RoundHistory.transform.GetChild(3).GetComponent<Text>().text = TotalAmount.ToString();
        RoundHistory.transform.GetChild(4).GetComponent<Text>().text = TotalWin.ToString();
        if (!WithoutTimer)
        {
            string[] TimeArray = System.DateTime.Now.ToString().Split(' ');
            RoundHistory.transform.GetChild(5).GetComponent<Text>().text = TimeArray[0];
            RoundHistory.transform.GetChild(6).GetComponent<Text>().text = TimeArray[1];
        }
    }

    /// <summary>
    /// Writes local wall-clock time as HH:MM:SS using the 24-hour Hour value; it does nothing in
    /// spin-button mode.
    /// </summary>
    public void CurrentClock()
    {
        if (WithoutTimer) 
            return;
        int h = System.DateTime.Now.Hour;
        int m = System.DateTime.Now.Minute;
        int s = System.DateTime.Now.Second;
        Gameid.text = "Time : " + h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");

    }

    #endregion

    #region Auto Spin Without Timer
    [Header("---------- Auto Spin Without Timer --------------")]
    public int AutoCouner;

    public Text CurrentCount;

    public GameObject AutoPanel;

    /// <summary>
    /// Ends auto play by zeroing the counter and hiding AutoPanel.
    /// </summary>
    private void StopSpinClick()
    {
        AutoCouner = 0;
        CurrentCount.text = AutoCouner.ToString();
        AutoPanel.SetActive(false);
    }

    public void LoaderCounterAdd()
    {
        AutoCouner++;
        CurrentCount.text = AutoCouner.ToString();
    }

    public void LoaderCounterminus()
    {

        // Keeps the counter from going below zero.
        if (AutoCouner == 0)
        {
            return;
        }
        AutoCouner--;
        CurrentCount.text = AutoCouner.ToString();
    }

    #endregion

    #region Screen Manage

    [Header("------------------- Rotation Time Change --------------")]

    public GameObject RotationWheel;

    public GameObject RotationWheelBall;

    /// <summary>
    /// Result views hidden at the start of a spin and while betting is closed.
    /// </summary>
    public GameObject WinTextGameObject,LastNumberShow;

    [Header("------------------- Andriod Call ------------------------------")]

    public GameObject OtherPart;

    /// <summary>
    /// Enabled while betting is open and disabled once the remaining time drops below
    /// noMoreBetTime.
    /// </summary>
    public Button OtherPartButton;

    [Header("-------------------Number Colors --------------------------------")]

    public Color[] NumbersColors;

    [Header("------------------- Win Popup --------------------------------")]

    public GameObject winPopup;

    public Text winText;

    /// <summary>
    /// String builders shared by the two serialisers; both are null between submissions.
    /// </summary>
    string betNumbers, betPositions;

    /// <summary>
    /// Running total of the chips being serialised; reset to 0 after each send.
    /// </summary>
    int totalBet;

    [Header("hot and cool")]
    public Text[] Hot;
    [Header("hot and cool")]
    public Text[] Cool;
    /// <summary>
    /// Hot and cool lists with brackets and quotes stripped, kept between parse steps in
    /// SetCurrentTime.
    /// </summary>
    string cools, hots;

    [Header("------------------- Last Win Number --------------------------------")]
    [SerializeField]
    internal GameObject winNumberScreen;

    /// <summary>
    /// Switches the Unity window between full-screen and windowed.
    /// </summary>
    public void FullScreen(bool isFull)
    {
        Debug.Log("FullScreen ==> " + isFull);
        Screen.fullScreen = isFull;
    }

    /// <summary>
    /// Shows or hides the win banner, the win number and the win text together. Hiding also clears
    /// WinNumber, so the next showing is empty until Last15NumberAddFunction writes a result.
    /// </summary>
    internal void LastWinNumber(bool isAction)
    {
        winNumberScreen.SetActive(isAction);
        WinNumber.gameObject.SetActive(isAction);
        winText.gameObject.SetActive(isAction);
        if (!isAction)
            WinNumber.text = "";
    }
    #endregion
}
