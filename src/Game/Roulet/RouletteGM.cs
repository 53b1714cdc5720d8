/*
 * Runs one roulette table on the client: a per-frame countdown that warns at 15 seconds, locks the
 * board and auto-submits pending bets under 10 seconds, a wheel that is turned to a number set
 * from outside through SetNextNumber, a colour-coded strip of the last 15 results, and a stepped
 * transfer of wins into the player's credit. Bets on the board (BetCoinsR objects) are serialised
 * into a "placeBet" socket message, and a rejoin payload's "gameData" is parsed into
 * StoreDataQuitTime and redrawn as coins by LoadDataGets. The methods share a handful of flags:
 * OKBETCLICK (bets already sent), closeBetTime (board locked), TakeAniStart (a win waiting to be
 * taken) and TimerControl (true ends the timer loop). Start reads TestSocketIO, HintManager,
 * DataManager and SoundManager through their Instance fields, so those must already exist when
 * this scene starts.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace RoulletGreen
{
    /// <summary>
    /// Scene controller for the table; Awake publishes it through Instance, and the button
    /// listeners wired in Start are the entry points for player actions.
    /// </summary>
    public class RouletteGM : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so whichever RouletteGM wakes last is the one every Instance call
        /// reaches.
        /// </summary>
        public static RouletteGM Instance;
        public JSONObject BetNumbers = new JSONObject();
        /// <summary>
        /// Scratch JSON reused for each coin in BetNumberCounter; it is cleared after every coin so
        /// each object holds one bet type and its amount.
        /// </summary>
        public JSONObject TotalBet = new JSONObject();

        /// <summary>
        /// Id of the submitted hand, taken from BetPlaceSuccessfully or the rejoin data with quotes
        /// stripped; sent with "takeMoney" and cleared to "" afterwards.
        /// </summary>
        [SerializeField] internal string currentHandId;

        [Header("-------------------Game Objects----------------")]
        public GameObject Ball;
        /// <summary>
        /// Target number for the wheel; also used as the index into WheelPostions, so it must stay
        /// within that array's bounds.
        /// </summary>
        public int GetNumberToStop;
        public GameObject TargerPointFunRoulette;
        public BoxCollider2D[] NumberColliders;

        [Header("------------------Timer Control-----------------")]
        public float time;
        public Image timerImage;
        /// <summary>
        /// Seconds counted by Timer; SetCurrentTime writes the server's TimeLeft value straight
        /// into it, and Timer adds Time.deltaTime each frame.
        /// </summary>
        public float timer;
        public bool TextTime;
        /// <summary>
        /// While false, the Timer coroutine keeps looping; setting it true makes the loop exit on
        /// its next check.
        /// </summary>
        public bool TimerControl;
        public bool RotateStart;
        public GameObject timerAnimation;

        [Header("--------------------Animations---------------------")]
        public GameObject dimondAmimation;
        public Animation TableAnimation;
        public Animation WheelAni;
        public Animation BallAni;

        [Header("---------------Text & Buttons ---------------------")]
        public Text TimerText;
        public Text WinNumber;
        /// <summary>
        /// Amount of the current win still waiting to move into credit; coinTakingOnWin drains it
        /// to zero.
        /// </summary>
        public int WinAmount;
        /// <summary>
        /// Whole win of the round; stays above zero until TakeBetButton so the Take button accepts
        /// a press, and Timer keeps showing it.
        /// </summary>
        public int TotalWinAmount;
        public Text TotalBetText;
        public Text ScoreText;
        public Text CreditError;
        /// <summary>
        /// Running sum of coins on the board; LoadDataGets adds restored bets,
        /// SpacificBetCancleClicked subtracts refunded ones, and OKBetButton refuses to send while
        /// it is zero.
        /// </summary>
        public float TotalAountOfBet;
        /// <summary>
        /// Colour tables for the history strip: only GreenTexts[0] is compared, while every entry
        /// of WhiteText and RedText is checked.
        /// </summary>
        public int[] GreenTexts;
        public int[] WhiteText;
        public int[] RedText;

        public Button QuitButton;
        public Button CancleBet;
        public Button OkBet;
        public Button TakeButton;
        /// <summary>
        /// These three flags keep the blinking coroutines for Take, OK/Cancel and Replace alive;
        /// clearing one ends its loop after the current 0.8-second phase.
        /// </summary>
        public bool TakeAniStart;
        public bool OkBetAniStart;
        public bool replaceAniStart;

        [Header("------------Win Last 15 Number ---------------------")]
        public Text[] LastDataStore;
        /// <summary>
        /// Result history with the oldest at index 0 and the newest at the last index, which is why
        /// AfterCompleteRotation shifts left and writes at the end.
        /// </summary>
        public int[] Last15Numbers;

        [Header("------------------Center Animation ------------------")]
        public GameObject CenterImage;
        /// <summary>
        /// Coroutine handles kept so StartTimer and SetNextNumber can stop the running copy before
        /// starting a new one; two Timer loops would add deltaTime twice per frame.
        /// </summary>
        Coroutine timerCoroutine;
        Coroutine wheelAnimation;
        /// <summary>
        /// True once bets are sent or restored from rejoin data; it blocks Cancel, stops the refund
        /// in QuitClick and keeps Timer from auto-submitting again.
        /// </summary>
        public bool OKBETCLICK;
        /// <summary>
        /// Board lock: set under 10 seconds, on submit and on rejoin; cleared by TakeBetButton, by
        /// SetCurrentTime when TimeLeft is below 50, and by WaitForSecFunction.
        /// </summary>
        public bool closeBetTime;
        /// <summary>
        /// Parsed and reversed history from the server; index 14 is read as the newest result, so
        /// the server list needs at least 15 entries.
        /// </summary>
        private int[] pastNumbers = new int[15];
        /// <summary>
        /// Result of the spin in progress, stored by SetNextNumber and appended to the history by
        /// AfterCompleteRotation.
        /// </summary>
        private int lastNumber;
        public BetCoinsR[] NumberOfBetCoins;
        /// <summary>
        /// String builders for BetNumberCounter: betNumbers holds one coin's number list,
        /// betPositions the comma-joined bet objects, totalBet their summed amounts; all three are
        /// reset after each use.
        /// </summary>
        private string betNumbers;
        private string betPositions;
        private float totalBet;
        private float Speed = 0.1f;

        [Header("---------------------Replace Bet Control ---------------")]
        public Button ReplaceBetButton;
        public GameObject Prefeb;
        /// <summary>
        /// Snapshots of the last submitted bet, one ReplaceBetStore object per coin;
        /// ReplaceBetClick replays and destroys them.
        /// </summary>
        public GameObject[] ReplaceBetCoins;

        [Header("----------------------------- Wheels Position ----------------")]
        public Transform Wheel;
        public Transform rouletteWheel;
        /// <summary>
        /// Z rotation for each number on the wheel, indexed by the number itself, so it must hold
        /// an entry for every value the server can send, 37 included.
        /// </summary>
        public float[] WheelPostions;

        public GameObject LoadingObject;
        private Coroutine takeCoroution;


        public Sprite NormalTake;
        public Sprite SelectTake;
        public Sprite NormalOkBet;
        public Sprite SelectOkBet;

        public Sprite Normalcancle;
        public Sprite Selectcancle;

        Coroutine takeAnimation;
        Coroutine okAniamtoinCoroutine;
        Coroutine resetAnimation;

        [Header("------------------------Bet Management--------------------------")]
        public List<RouletteMiniGA.UserDataWheelGame> StoreDataQuitTime;
        public int TotalBetsGets;
        /// <summary>
        /// Anchor objects for restored coins; LoadDataGets picks an array by bet type and an index
        /// by number, and each anchor needs a child named "Text" to hold the coin.
        /// </summary>
        public GameObject[] Numbers, Others, Side, Down, Center, Row, SixLine, Zeros;
        public GameObject CloneCoinPrefeb;
        /// <summary>
        /// Most recently spawned restored coin, used only to set its amount label.
        /// </summary>
        private GameObject PoistionObj;

        [Header("----------- Animation ------------")]
        public Animator gamePlayAnimation;
        public Text zoomButtonTxt;
        /// <summary>
        /// True while the board zoom animation is open; the close paths check it before calling
        /// BettingAnimation(true).
        /// </summary>
        internal bool isAnimationTrigger;
        Coroutine betAnimation;
        private BetCoinsR[] NumberOfBetCoinsSpacific;
        /// <summary>
        /// Instance is set here rather than in Start so that other objects' Start methods can
        /// already use it.
        /// </summary>
        private void Awake()
        {
            Debug.Log("Roulette Awake");
            Instance = this;
        }
        /// <summary>
        /// Order matters: the timer is seeded from the socket's TLeft before GameJoinData, so a
        /// restored bet can set closeBetTime back to true after SetCurrentTime may have cleared it.
        /// </summary>
        private void Start()
        {
            Debug.Log("Roulette Start");
            QuitButton.onClick.AddListener(QuitClick);
            CancleBet.onClick.AddListener(CancleBetButton);
            OkBet.onClick.AddListener(OKBetButton);
            TakeButton.onClick.AddListener(TakeBetButton);
            ReplaceBetButton.onClick.AddListener(ReplaceBetClick);
            CreditError.text = HintManager.Instance.Minimum;
            TimerControl = true;
            // isStart is true, so the wheel is snapped to the newest past number without comparing
            // it to GetNumberToStop.
            SetCurrentTime(TestSocketIO.Instance.TLeft, TestSocketIO.Instance.Number, true);
            GameJoinData(TestSocketIO.Instance.JSonGamedata);
            Last15NumberAddFunction();
            // The centre animator's speed is set to half, then the animator is left disabled until
            // something enables it.
            CenterImage.GetComponent<Animator>().speed = .5f;
            CenterImage.GetComponent<Animator>().enabled = false;
            ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
            // Normalises the zoom preference and sets the zoom button label before any spin reads
            // it.
            LoadZoomData();
            SoundManager.Instance.clockSoundPlay();
            SoundManager.Instance.clock.volume = 1f;
        }

        /// <summary>
        /// Restores a bet already made this round after a rejoin; ignored while a win is waiting to
        /// be taken, so a pending payout is not overwritten.
        /// </summary>
        internal void GameJoinData(JSONObject data)
        {
            if (!TakeAniStart)
            {
                // An empty array string means the player has no bet in this round, so betting
                // stays open.
                if (data.GetField("gameData").ToString() == "[]")
                {
                    OKBETCLICK = false;
                }
                else
                {
                    // A restored bet counts as already submitted, so the board is locked and the
                    // 10-second auto-submit will not send it again.
                    OKBETCLICK = true;
                    closeBetTime = true;

                    TotalBetsGets = 0;
                    // Each position is an object whose first key is the bet type and whose value
                    // is the number list, plus an "amount" field; for example
                    // {"Split":[4,5],"amount":10} gives name "Split", Amount 10, Place1 4 and
                    // Place2 5.
                    for (int i = 0; i < data.GetField("gameData")[0].GetField("position").Count; i++)
                    {
                        StoreDataQuitTime[i].CoinPostionName = data.GetField("gameData")[0].GetField("position")[i].keys[0];
                        string betAmout = data.GetField("gameData")[0].GetField("position")[i].GetField("amount").ToString();
                        string betPosition = data.GetField("gameData")[0].GetField("position")[i].GetField(data.GetField("gameData")[0].GetField("position")[i].keys[0]).ToString();
                        StoreDataQuitTime[i].Amount = int.Parse(betAmout);
                        TotalBetsGets++;
                        // Brackets and quotes are stripped before splitting, so both [4,5] and
                        // ["4","5"] become 4 and 5; any non-numeric part makes int.Parse throw.
                        int[] array = Array.ConvertAll(betPosition.Replace("[", "").Replace("]", "").Replace("\"", "").Split(','), int.Parse);
                        StoreDataQuitTime[i].CoinPostionPlace1 = array[0];
                        // Only Split reads a second number; every other bet type is placed from
                        // CoinPostionPlace1 alone.
                        if (data.GetField("gameData")[0].GetField("position")[i].keys[0] == "Split")
                        {
                            StoreDataQuitTime[i].CoinPostionPlace2 = array[1];
                        }
                        
                    }

                    // The id arrives as a quoted JSON string, so the quotes are removed before it
                    // is stored for the later "takeMoney" call.
                    currentHandId = data.GetField("gameData")[0].GetField("_id").ToString().Replace("\"", "");

                    int won = int.Parse(data.GetField("gameData")[0].GetField("won").ToString());

                    // A positive "won" means this round already produced a win that has not been
                    // taken, so the Take button blinks and the amount is shown.
                    if (won > 0)
                    {
                        TakeAniStart = true;
                        TakeAnimationPlay();
                        closeBetTime = true;
                        WinAmount = won;
                        TotalWinAmount = won;
                        WinAmountUpdate();
                        CreditError.text = HintManager.Instance.takeMsg;
                    }
                    else
                    {
                        CreditError.text = HintManager.Instance.BetAccepted;
                    }
                    // Runs after TotalBetsGets is final, because LoadDataGets loops only over that
                    // many entries.
                    LoadDataGets();
                }
            }
        }

        /// <summary>
        /// Refreshes the total label and, if coins are on the board but nothing has been sent yet,
        /// shows the hint to press OK.
        /// </summary>
        public void TotalUpdate()
        {
            TotalBetText.text = TotalAountOfBet.ToString();

            if (TotalAountOfBet > 0 && OKBETCLICK == false)
            {
                CreditError.text = HintManager.Instance.okBetClickMsg;
            }
        }
        public void WinAmountUpdate()
        {
            WinNumber.text = WinAmount.ToString();
        }
        /// <summary>
        /// Colours each history label by checking green, white, red and then 37 in that order, so a
        /// later match overrides an earlier one; 37 is shown as "00" in green, and a number in none
        /// of the tables keeps its old text and colour.
        /// </summary>
        public void Last15NumberAddFunction()
        {
            // Loops over LastDataStore.Length, so Last15Numbers must be at least as long as the
            // label array.
            for (int i = 0; i < LastDataStore.Length; i++)
            {
                if (Last15Numbers[i] == GreenTexts[0])
                {
                    LastDataStore[i].text = Last15Numbers[i].ToString();
                    LastDataStore[i].color = Color.green;

                }

                for (int ii = 0; ii < WhiteText.Length; ii++)
                {
                    if (Last15Numbers[i] == WhiteText[ii])
                    {
                        LastDataStore[i].text = Last15Numbers[i].ToString();
                        LastDataStore[i].color = Color.white;
                    }
                }

                for (int ii = 0; ii < RedText.Length; ii++)
                {
                    if (Last15Numbers[i] == RedText[ii])
                    {
                        LastDataStore[i].text = Last15Numbers[i].ToString();
                        LastDataStore[i].color = Color.red;
                    }
                }

                if (Last15Numbers[i] == 37)
                {
                    LastDataStore[i].text = "00";
                    LastDataStore[i].color = Color.green;
                }

            }
        }
        /// <summary>
        /// Stops any running copy first, so only one Timer loop counts time at a time.
        /// </summary>
        public void StartTimer() // Timer Start Function
        {
            if (timerCoroutine != null)
                StopCoroutine(timerCoroutine);

            timerCoroutine = StartCoroutine(Timer());

        }
        /// <summary>
        /// Per-frame countdown that runs until TimerControl becomes true; with time 60 and timer
        /// 52.5, time_left is 7.5 and the text shows "0 : 07".
        /// </summary>
        IEnumerator Timer()
        {
            while (!TimerControl)
            {
                // While a win waits to be taken the board stays locked and the win label is kept
                // at the full amount on every frame.
                if (TakeAniStart)
                {
                    closeBetTime = true;
                    WinNumber.text = TotalWinAmount.ToString();
                }
                timer += Time.deltaTime;
                float time_left = time - timer;
                // Unity's object-to-bool test: with a text assigned the countdown is written as
                // minutes and seconds, otherwise the image fills up, e.g. 45 of 60 seconds left
                // gives 1 - 0.75 = 0.25.
                if (TimerText)
                {
                    string minute = ((int)time_left / 60).ToString("0"); ;
                    string second = ((int)time_left % 60).ToString("00");
                    TimerText.text = minute + " : " + second;
                }
                else
                {
                    float fillamount = 1f - (time_left / time);
                    timerImage.fillAmount = fillamount;
                }


                if(time_left < 16)
                {
                    // Fires only on the frame where time_left drops past 15, since time_left plus
                    // this frame's deltaTime approximates the previous value; from 15.02 to 14.99
                    // it triggers, and on the next frame 14.97 + 0.02 stays below 15.
                    if (time_left < 15.1  && time_left + Time.deltaTime > 15f)
                    {
                        timerAnimation.SetActive(true);
                    }
                    // Same one-frame crossing test at 10 seconds: it hides the Replace panel,
                    // shows OK again, stops the warning animation and shows the bet-time-over
                    // hint.
                    if (time_left < 10.1  && time_left + Time.deltaTime > 10f)
                    {
                        ReplaceBetButton.transform.parent.gameObject.SetActive(false);
                        OkBet.gameObject.SetActive(true);
                        timerAnimation.SetActive(false);

                        CreditError.text = HintManager.Instance.BetTimeOver;
                    }
                       
                    // Repeats on every frame below 10 seconds; the auto-submit runs once because
                    // OKBetButton sets OKBETCLICK, and the result animation is closed unless
                    // BetsystemR reports a reset animation.
                    if(time_left < 10 )
                    {
                        RotateStart = false;
                        closeBetTime = true;

                        if (isAnimationTrigger) { BettingAnimation(true); }
                       

                        if (!OKBETCLICK && TotalAountOfBet > 0)
                        {
                            OKBetButton();
                        }

                        if (!BetsystemR.Instance.isResetAnimation)
                        {
                            BetsystemR.Instance.ResultAnimationClose();
                        }
                    }
                   

                    // Once time runs out the loop is told to stop and the counter returns to zero
                    // for the next round.
                    if (time_left < 0)
                    {
                        TimerControl = true;
                        timer = 0;
                        gameObject.SetActive(true);
                        
                    }
                }
                yield return null;
            }
        }
        /// <summary>
        /// Optionally zooms the camera and waits 0.7 seconds, then starts the wheel sound, mutes
        /// the clock, snaps the wheel to GetNumberToStop and plays the wheel and ball animations;
        /// the preference check uses lowercase "on".
        /// </summary>
        IEnumerator WheelAmimationFuction()
        {

            if (PlayerPrefs.GetString("ZoomAnimation") == "on")
            {
                TableAnimation.Play("CameraZoomIn");
                yield return new WaitForSeconds(.7f);
            }

            SoundManager.Instance.WheelSoundPlay();
            SoundManager.Instance.clock.volume = 0f;
            // The wheel is turned to the target angle before the spin animations start.
            SetWheelMovemet(GetNumberToStop);
            WheelAni.Play("WheelAntiClockWise");
            BallAni.Play("WheelClockWise");
            dimondAmimation.SetActive(true);
        }
        /// <summary>
        /// Shifts the history one slot toward index 0, dropping the oldest, and writes lastNumber
        /// at the end; [a, b, …, o] becomes [b, …, o, lastNumber] before the labels are recoloured.
        /// </summary>
        public void AfterCompleteRotation()
        {
            for (int i = 0; i < Last15Numbers.Length; i++)
            {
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
        /// <summary>
        /// On pause the socket is closed and the loading overlay is shown; on resume a reconnect is
        /// made only while that overlay is still active, and SetCurrentTime hides it again once the
        /// server resyncs the round.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            Debug.Log(pause);
            if (pause)
            {
                TestSocketIO.Instance.ForceSocketClose(false);
                LoadingObject.SetActive(true);
            }
            else
            {
                if (LoadingObject.activeInHierarchy)
                    TestSocketIO.Instance.SocketConnection();

            }
        }
        /// <summary>
        /// Quitting the application goes through the same leave path as the Quit button.
        /// </summary>
        public void OnApplicationQuit()
        {
            QuitClick();
        }

        /// <summary>
        /// Bets not yet submitted are added back to the local credit before the "leaveRoom" message
        /// is sent and the main scene is loaded.
        /// </summary>
        public void QuitClick()
        {
            if (!OKBETCLICK)
            {
                DataManager.Instance.creditPoint += TotalAountOfBet;
            }
            JSONObject sendData = new JSONObject();
            sendData.AddField("gameName", DataManager.Instance.roulette);
            sendData.AddField("userId", DataManager.Instance.id);
            TestSocketIO.Instance.SendData("leaveRoom", sendData);

            SceneManager.LoadScene("Main");
        }

        /// <summary>
        /// Does nothing while the board total is zero; the first press with coins on the board
        /// replaces the previous replay snapshots and starts serialising, and later presses only
        /// set the lock flags again.
        /// </summary>
        public void OKBetButton()
        {

            if (TotalAountOfBet > 0)
            {
                if (!OKBETCLICK)
                {
                    // Old snapshots are destroyed first because BetNumberCounter allocates a fresh
                    // array for the coins now on the board.
                    if (ReplaceBetCoins.Length != 0)
                    {
                        for (int j = 0; j < ReplaceBetCoins.Length; j++)
                        {
                            Destroy(ReplaceBetCoins[j]);
                        }
                        ReplaceBetCoins = new GameObject[0];
                    }


                    StartCoroutine(BetNumberCounter());
                    OkBetAniStart = false;
                    OkBetCancleAnimation();

                }
                closeBetTime = true;
                OKBETCLICK = true;
                
            }
        }

        /// <summary>
        /// Collects every BetCoinsR in the scene, saves a ReplaceBetStore snapshot per coin, builds
        /// one JSON object per coin and sends them as one "placeBet" message after a 0.3-second
        /// wait.
        /// </summary>
        IEnumerator BetNumberCounter()
        {
            if (isAnimationTrigger) { BettingAnimation(true); }

            NumberOfBetCoins = FindObjectsOfType<BetCoinsR>();
            ReplaceBetCoins = new GameObject[NumberOfBetCoins.Length];

            string betPositionsJson;

            for (int i = 0; i < NumberOfBetCoins.Length; i++)
            {
                GameObject ReplaceObject = Instantiate(Prefeb, gameObject.transform.position, Quaternion.identity);
                ReplaceObject.GetComponent<ReplaceBetStore>().CurrentOBjects = NumberOfBetCoins[i].Current;
                ReplaceObject.GetComponent<ReplaceBetStore>().Prefeb = NumberOfBetCoins[i].Prefeb;
                ReplaceObject.GetComponent<ReplaceBetStore>().Amount = NumberOfBetCoins[i].AmountofCoin;
                ReplaceBetCoins[i] = ReplaceObject;
                // Builds the coin's number list by hand, e.g. BetOnNumber {4, 5} becomes "[4,5]".
                betNumbers += "[";

                for (int k = 0; k < NumberOfBetCoins[i].BetOnNumber.Length; k++)
                {
                    betNumbers += NumberOfBetCoins[i].BetOnNumber[k];
                    if (k != NumberOfBetCoins[i].BetOnNumber.Length - 1)
                    {
                        betNumbers += ",";
                    }
                }
                betNumbers += "]";


                totalBet += NumberOfBetCoins[i].AmountofCoin;
                // JSONObject stores the list as a quoted string, so the replaces below turn
                // "\"[4,5]\"" back into an array: a Split coin of 10 yields
                // {"Split":[4,5],"amount":10}.
                TotalBet.AddField(NumberOfBetCoins[i].BetSetName.ToString(), betNumbers);
                TotalBet.AddField("amount", NumberOfBetCoins[i].AmountofCoin);

                string replaceData = TotalBet.ToString();
                replaceData = replaceData.Replace("\"[", "[");
                replaceData = replaceData.Replace("]\"", "]");



                betPositions += replaceData;
                if (i != NumberOfBetCoins.Length - 1)
                {
                    betPositions += ",";
                }

                // Cleared so the next coin's fields do not pile up in the same object.
                TotalBet.Clear();


                betNumbers = null;

            }

            yield return new WaitForSeconds(0.3f);
            // With no coins on the board betPositions is null and this gives "[]", which is still
            // sent.
            betPositionsJson = "[" + betPositions + "]";

            if (betPositionsJson != "null")
            {
                JSONObject sendData = new JSONObject();
                sendData.AddField("playerId", DataManager.Instance.id);
                sendData.AddField("gameName", DataManager.Instance.roulette);
                sendData.AddField("position", betPositionsJson);
                sendData.AddField("betPoint", totalBet);

                // The whole position list was added as a string, so its surrounding quotes are
                // stripped and the text is parsed again into a real JSON array before sending.
                string replaceData = sendData.ToString().Replace("\"[", "[");
                replaceData = replaceData.Replace("]\"", "]");

                Debug.Log(replaceData);
                JSONObject passData = new JSONObject(replaceData);
                TestSocketIO.Instance.SendData("placeBet", passData);
            }
            // Resets the accumulators so the next submission starts from empty.
            betPositions = null;
            totalBet = 0;
        }

        /// <summary>
        /// Records the hand id confirmed for this bet and shows the accepted hint; the id is needed
        /// later by TakeBetButton.
        /// </summary>
        internal void BetPlaceSuccessfully(string HandID)
        {
            CreditError.text = HintManager.Instance.BetAccepted;
            currentHandId = HandID;
        }

        /// <summary>
        /// Clearing is allowed only before submission; BetsystemR performs the reset, OK/Cancel
        /// blinking stops, and the insufficient-score hint appears if the total is then zero.
        /// </summary>
        public void CancleBetButton()
        {
            if (!OKBETCLICK)
            {
                BetsystemR.Instance.BetReset(true);
                OkBetAniStart = false;
                Instance.OkBetCancleAnimation();

                if (TotalAountOfBet == 0)
                {
                    CreditError.text = HintManager.Instance.ScoreInsufficient;
                }
            }


        }

        /// <summary>
        /// Works only while a positive win is pending: it sends "takeMoney" with the hand id,
        /// starts the stepped credit transfer and reopens the board for a new round of bets.
        /// </summary>
        public void TakeBetButton()
        {
            if (TotalWinAmount > 0 && TakeAniStart)
            {
                TakeAniStart = false;
                SoundManager.Instance.TakeRoulletSoundPlay();
                JSONObject sendData = new JSONObject();
                sendData.AddField("playerId", DataManager.Instance.id);
                sendData.AddField("gameName", DataManager.Instance.roulette);
                sendData.AddField("betid", currentHandId);

                TestSocketIO.Instance.SendData("takeMoney", sendData);

                // Starts the payout animation before TotalWinAmount is zeroed; the animation
                // drains WinAmount, which is unaffected by that reset.
                WinTextUpdate();
                currentHandId = "";
                TakeBetCancleAnimation();
                closeBetTime = false;
                TotalWinAmount = 0;
                OKBETCLICK = false;
                BetsystemR.Instance.BetReset(false);
                CreditError.text = HintManager.Instance.Minimum;
            }
        }
        /// <summary>
        /// Starts a round result: stores the target, restarts the timer loop, restarts the wheel
        /// coroutine and records the number for AfterCompleteRotation; timer itself is not reset
        /// here.
        /// </summary>
        public void SetNextNumber(int Number)
        {
            GetNumberToStop = Number;
            TimerControl = false;

            StartTimer();

            if (wheelAnimation != null)
                StopCoroutine(wheelAnimation);

            wheelAnimation = StartCoroutine(WheelAmimationFuction());
            lastNumber = GetNumberToStop;
            CreditError.text = HintManager.Instance.ForAmusement;
        }
        /// <summary>
        /// Resyncs the round from the server: both branches seed timer and start the loop, with
        /// betting open when TimeLeft is below 50 (e.g. 30) and locked otherwise (e.g. 55).
        /// </summary>
        public void SetCurrentTime(float TimeLeft, string Numbers, bool isStart)
        {
            if (TimeLeft < 50)
            {
                timer = TimeLeft;
                TimerControl = false;

                StartTimer();
                closeBetTime = false;
            }
            else
            {
                timer = TimeLeft;
                TimerControl = false;

                StartTimer();
                closeBetTime = true;
            }

           
            Debug.Log("Numebr -- " + Numbers);
            // Turns a list such as ["3","17"] into 3,17 before parsing; any non-numeric part makes
            // int.Parse throw.
            Numbers = Numbers.Replace("[", "");
            Numbers = Numbers.Replace("]", "");
            Numbers = Numbers.Replace("\"", "");

            pastNumbers = Array.ConvertAll(Numbers.Split(','), int.Parse);

            // The server list is reversed so the newest result lands at the end, matching the
            // oldest-first order of Last15Numbers.
            System.Array.Reverse(pastNumbers);
            // Copies every parsed value, so the server list must not be longer than Last15Numbers.
            for (int i = 0; i < pastNumbers.Length; i++)
            {
                Last15Numbers[i] = pastNumbers[i];
            }
            Last15NumberAddFunction();
            Debug.Log("pastNumbers[14] => " + pastNumbers[14]);
            Debug.Log("GetNumberToStop => " + GetNumberToStop);

            // On start the wheel is always snapped to the newest result; on a later resync it
            // moves only if that result differs from the current target, which avoids a visible
            // jump.
            if (isStart)
            {
                SetWheelMovemet(pastNumbers[14]);
                GetNumberToStop = pastNumbers[14];
            }
            else
            {
                if (GetNumberToStop != pastNumbers[14])
                {
                    SetWheelMovemet(pastNumbers[14]);
                    GetNumberToStop = pastNumbers[14];
                }

            }
            LoadingObject.SetActive(false);
        }

        /// <summary>
        /// The number wheel gets its fixed angle from WheelPostions, while rouletteWheel gets a
        /// random whole-degree angle from 0 to 359, since the int overload of Random.Range excludes
        /// its upper bound.
        /// </summary>
        private void SetWheelMovemet(int number)
        {
            Wheel.localRotation = Quaternion.Euler(0, 0, WheelPostions[number]);
            rouletteWheel.localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0, 360));
        }

        /// <summary>
        /// Restarts the countdown from zero with betting open.
        /// </summary>
        void WaitForSecFunction()
        {
            TimerControl = false;
            StartTimer();
            closeBetTime = false;
            timer = 0;
        }

        /// <summary>
        /// Replays the last submitted bet unless a win is waiting; the selected chip and bet amount
        /// are saved first and written back after the replay, so the player's current selection is
        /// kept.
        /// </summary>
        public void ReplaceBetClick()
        {
            if (!TakeAniStart)
            {
                GameObject LastObj = BetsystemR.Instance.CurrentCoinSelect;
                float BetAmount = BetsystemR.Instance.CurrentBetAmount;
                for (int i = 0; i < ReplaceBetCoins.Length; i++)
                {
                    // Each snapshot replays its own coin before being destroyed, and the array is
                    // then emptied so a second press does nothing.
                    ReplaceBetCoins[i].GetComponent<ReplaceBetStore>().ReplaceBetClick();
                    Destroy(ReplaceBetCoins[i]);
                }
                ReplaceBetCoins = new GameObject[0];

                ReplaceBetButton.transform.parent.gameObject.SetActive(false);
                OkBet.gameObject.SetActive(true);
                replaceAniStart = false;
                ResetBetCancleAnimation();
                BetsystemR.Instance.CurrentCoinSelect = LastObj;
                BetsystemR.Instance.CurrentBetAmount = BetAmount;
            }

        }
        public void WinTextUpdate()
        {
            if (takeCoroution != null)
                StopCoroutine(takeCoroution);

            takeCoroution = StartCoroutine(coinTakingOnWin());
        }
        /// <summary>
        /// Every 0.075 seconds moves a third of the remaining win (integer division) into credit,
        /// and the remainder once it is 3 or less; a win of 100 moves 33, 22, 15, 10, 6, 4, 3, 2,
        /// 1, 1 and finally 3, which adds up to 100.
        /// </summary>
        public IEnumerator coinTakingOnWin()
        {
            bool isTakeAnimation = true;
            while (isTakeAnimation)
            {
                yield return new WaitForSeconds(0.075f);

                if (WinAmount > 0)
                {
                    if (WinAmount > 3)
                    {
                        DataManager.Instance.creditPoint += WinAmount / 3;
                        WinAmount -= WinAmount / 3;
                        SoundManager.Instance.takeSound();
                        WinNumber.text = WinAmount.ToString();
                        ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
                    }
                    else
                    {
                        DataManager.Instance.creditPoint += WinAmount;
                        WinAmount -= WinAmount;
                        SoundManager.Instance.takeSound();
                        WinNumber.text = WinAmount.ToString();
                        ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
                        isTakeAnimation = false;
                    }

                }
            }

        }
        /// <summary>
        /// Stops any earlier blink loop before starting a new one, so only one coroutine writes the
        /// Take sprite.
        /// </summary>
        public void TakeAnimationPlay()
        {
            TakeBetCancleAnimation();
            takeAnimation = StartCoroutine(TakeButtonsAnimation());
        }
        /// <summary>
        /// Also restores the normal sprite, because stopping mid-loop can leave the highlighted one
        /// showing.
        /// </summary>
        public void TakeBetCancleAnimation()
        {
            if (takeAnimation != null)
                StopCoroutine(takeAnimation);

            TakeButton.transform.parent.GetComponent<Image>().sprite = NormalTake;
        }

        /// <summary>
        /// Alternates the normal and highlighted sprites every 0.8 seconds while TakeAniStart is
        /// true; the loop ends only after a full phase, not at the moment the flag changes.
        /// </summary>
        IEnumerator TakeButtonsAnimation()
        {
            Image image = TakeButton.transform.parent.GetComponent<Image>();
            while (TakeAniStart)
            {
                image.sprite = NormalTake;
                yield return new WaitForSeconds(0.8f);
                image.sprite = SelectTake;
                yield return new WaitForSeconds(0.8f);
            }
        }
        /// <summary>
        /// Starts the OK/Cancel blinking; the loop runs only if OkBetAniStart has already been set
        /// true.
        /// </summary>
        public void BetAnimation()
        {
            OkBetCancleAnimation();
            okAniamtoinCoroutine = StartCoroutine(ButtonsAnimation());
        }
        public void OkBetCancleAnimation()
        {
            if (okAniamtoinCoroutine != null)
                StopCoroutine(okAniamtoinCoroutine);

            OkBet.transform.parent.GetComponent<Image>().sprite = NormalOkBet;
            CancleBet.transform.parent.GetComponent<Image>().sprite = Normalcancle;
        }
        /// <summary>
        /// OK blinks for the whole loop, while Cancel blinks only while timer is above 45.
        /// </summary>
        IEnumerator ButtonsAnimation()
        {
            Image okImage = OkBet.transform.parent.GetComponent<Image>();
            Image cancleImage = CancleBet.transform.parent.GetComponent<Image>();
            while (OkBetAniStart)
            {
                okImage.sprite = NormalOkBet;
                if (timer > 45)
                {
                    cancleImage.sprite = Normalcancle;
                }
                yield return new WaitForSeconds(0.8f);
                okImage.sprite = SelectOkBet;
                if (timer > 45)
                {
                    cancleImage.sprite = Selectcancle;
                }
                yield return new WaitForSeconds(0.8f);
            }
        }

        /// <summary>
        /// Stops any earlier Replace blink loop before starting a new one.
        /// </summary>
        public void ResetAnimationPlay()
        {
            ResetBetCancleAnimation();
            resetAnimation = StartCoroutine(RestoreButtonsAnimation());
        }
        public void ResetBetCancleAnimation()
        {
            if (resetAnimation != null)
                StopCoroutine(resetAnimation);

            // The Replace button reuses the OK sprites for both its normal and highlighted look.
            ReplaceBetButton.transform.parent.GetComponent<Image>().sprite = NormalOkBet;
        }

        IEnumerator RestoreButtonsAnimation()
        {
            Image image = ReplaceBetButton.transform.parent.GetComponent<Image>();
            while (replaceAniStart)
            {
                image.sprite = NormalOkBet;
                yield return new WaitForSeconds(0.8f);
                image.sprite = SelectOkBet;
                yield return new WaitForSeconds(0.8f);
            }
        }

        /// <summary>
        /// Redraws restored bets by mapping each one to an anchor, placing a coin prefab there with
        /// its amount and adding the amount to the board total.
        /// </summary>
        public void LoadDataGets()
        {
            for (int i = 0; i < TotalBetsGets; i++)
            {
                // Split pairs are tested in order: 37/0, 0/1 and 37/3 go to fixed Zeros slots, a
                // +1 pair such as 4,5 goes to Side[4], and a +3 pair such as 4,7 goes to Down[4];
                // because 0/1 is checked first it never reaches Side[0], and a pair matching none
                // of these gets no coin.
                if (StoreDataQuitTime[i].CoinPostionName == "Split")
                {
                    if (StoreDataQuitTime[i].CoinPostionPlace1 == 37 && StoreDataQuitTime[i].CoinPostionPlace2 == 0)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Zeros[0].transform.position, Quaternion.identity);
                        // Setting transform.parent keeps the world position, so localPosition is
                        // zeroed afterwards to centre the coin on the anchor's "Text" child.
                        CoinInstant.transform.parent = Zeros[0].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        // The coin prefab's first child must carry a Text component that shows the
                        // amount.
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        // OKBETCLICK is already true at this point, so TotalUpdate only refreshes
                        // the label and shows no OK prompt.
                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();

                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 0 && StoreDataQuitTime[i].CoinPostionPlace2 == 1)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Zeros[1].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Zeros[1].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();

                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 37 && StoreDataQuitTime[i].CoinPostionPlace2 == 3)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Zeros[3].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Zeros[3].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();

                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace2 == StoreDataQuitTime[i].CoinPostionPlace1 + 1)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Side[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Side[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();
                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace2 == StoreDataQuitTime[i].CoinPostionPlace1 + 3)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Down[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Down[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();
                    }
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Tiro")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Zeros[2].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Zeros[2].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "StraightUp")
                {
                    // StraightUp, Corner, Street and SixLine index their anchor arrays directly by
                    // the first number, so each array must be long enough for every number the
                    // server sends for that type.
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Numbers[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Numbers[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Corner")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Center[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Center[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Street")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Row[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Row[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "SixLine")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, SixLine[StoreDataQuitTime[i].CoinPostionPlace1].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = SixLine[StoreDataQuitTime[i].CoinPostionPlace1].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Column")
                {
                    // Columns 1 to 3 map to Others[0] to Others[2]; any other column value gets no
                    // coin.
                    if (StoreDataQuitTime[i].CoinPostionPlace1 == 1)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[0].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Others[0].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();

                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 2)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[1].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Others[1].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();

                    }
                    else if (StoreDataQuitTime[i].CoinPostionPlace1 == 3)
                    {
                        GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[2].transform.position, Quaternion.identity);
                        CoinInstant.transform.parent = Others[2].transform.Find("Text");
                        PoistionObj = CoinInstant;
                        CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                        CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                        TotalAountOfBet += StoreDataQuitTime[i].Amount;
                        TotalUpdate();
                    }
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "1-12")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[3].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[3].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "13-24")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[4].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[4].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "25-36")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[5].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[5].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Low")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[6].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[6].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "High")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[7].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[7].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Odd")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[8].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[8].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Even")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[9].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[9].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Red")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[10].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[10].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
                else if (StoreDataQuitTime[i].CoinPostionName == "Black")
                {
                    GameObject CoinInstant = Instantiate(CloneCoinPrefeb, Others[11].transform.position, Quaternion.identity);
                    CoinInstant.transform.parent = Others[11].transform.Find("Text");
                    PoistionObj = CoinInstant;
                    CoinInstant.transform.localPosition = new Vector3(0, 0f, 0);
                    CoinInstant.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = StoreDataQuitTime[i].Amount + "";

                    TotalAountOfBet += StoreDataQuitTime[i].Amount;
                    TotalUpdate();
                }
            }
        }

        /// <summary>
        /// Toggles the stored zoom preference between "on" and "Off" (case-sensitive); any value
        /// other than "Off" counts as on, and turning it off also closes the board zoom if it is
        /// open.
        /// </summary>
        public void ZoomButtonClicked()
        {
            if (PlayerPrefs.GetString("ZoomAnimation") == "Off")
            {
                zoomButtonTxt.text = "Wheel Zoom: ON";
                PlayerPrefs.SetString("ZoomAnimation", "on");
            }
            else
            {
                if (isAnimationTrigger)
                    BettingAnimation(true);
                zoomButtonTxt.text = "Wheel Zoom: OFF";
                PlayerPrefs.SetString("ZoomAnimation", "Off");
            }
        }
        /// <summary>
        /// The lookup default "off" is lowercase and matches neither branch, so a first run writes
        /// "Off" while the label keeps its scene text.
        /// </summary>
        public void LoadZoomData()
        {
            if (PlayerPrefs.GetString("ZoomAnimation", "off") == "Off")
            {
                zoomButtonTxt.text = "Wheel Zoom: OFF";
            }
            else if (PlayerPrefs.GetString("ZoomAnimation", "off") == "on")
            {
                zoomButtonTxt.text = "Wheel Zoom: ON";
            }
            else
            {
                PlayerPrefs.SetString("ZoomAnimation", "Off");
            }
        }
        /// <summary>
        /// Runs unless the preference is exactly "Off", restarting any earlier animation coroutine
        /// so two do not fight over the animator.
        /// </summary>
        internal void BettingAnimation(bool isClose)
        {
            if (PlayerPrefs.GetString("ZoomAnimation") != "Off")
            {
                if (betAnimation != null)
                    StopCoroutine(betAnimation);

                betAnimation = StartCoroutine(BettingAni(isClose));
            }
        }
        /// <summary>
        /// Enables the animator, plays the close or open state and updates isAnimationTrigger, then
        /// disables the animator 0.8 real seconds later so the board stays in its final pose; the
        /// realtime wait is not affected by Time.timeScale.
        /// </summary>
        IEnumerator BettingAni(bool isClose)
        {
            gamePlayAnimation.enabled = true;
            if (isClose)
            {
                gamePlayAnimation.Play("OFF");
                isAnimationTrigger = false;
            }
            else
            {
                gamePlayAnimation.Play("GameBoradAnimation");
                isAnimationTrigger = true;
            }
            yield return new WaitForSecondsRealtime(0.8f);
            gamePlayAnimation.enabled = false;
        }
        /// <summary>
        /// Undoes only the coin marked by BetPlaceed as the last bet, and only while betting is
        /// open: its amount goes back to credit and off the total, its button amount is zeroed and
        /// the coin object is destroyed.
        /// </summary>
        public void SpacificBetCancleClicked()
        {
            if (!closeBetTime)
            {
                NumberOfBetCoinsSpacific = FindObjectsOfType<BetCoinsR>();
                foreach (var item in NumberOfBetCoinsSpacific)
                {
                    if (item.isLastBet)
                    {
                        DataManager.Instance.creditPoint += item.AmountofCoin;
                        ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
                        TotalAountOfBet -= item.AmountofCoin;
                        TotalUpdate();
                        item.betButton.Amount = 0;
                        Destroy(item.Coin);
                        // Once nothing is left on the board, OK/Cancel blinking stops and the
                        // normal sprites are restored.
                        if (TotalAountOfBet == 0)
                        {
                            OkBetAniStart = false;
                            OkBetCancleAnimation();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the given coin as the latest bet with its amount and clears the mark on every
        /// other coin, so SpacificBetCancleClicked refunds only that one; if the coin is not found
        /// in the scene, no coin stays marked.
        /// </summary>
        public void BetPlaceed(BetCoinsR betCoin, float amount)
        {
            NumberOfBetCoinsSpacific = FindObjectsOfType<BetCoinsR>();
            foreach (var item in NumberOfBetCoinsSpacific)
            {
                if (item == betCoin)
                {
                    item.isLastBet = true;
                    item.lastBetAmout = amount;
                }
                else
                {
                    item.isLastBet = false;
                    item.lastBetAmout = 0;
                }
            }
        }
    }
}
