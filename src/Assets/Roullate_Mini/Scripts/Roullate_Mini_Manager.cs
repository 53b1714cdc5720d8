/*
 * Runs the betting table of a roulette screen. Mouse clicks and holds on board boxes become chip
 * actions, and the bets on the board are sent over the socket. The class also reacts to server
 * events in their usual order: rejoin (JOIN_OLD_GAME), round countdown, betting timer, spin, win
 * amount and result screen. Each server field is read by turning it into a string, trimming it
 * with Casino_Config's trim characters and then parsing it. Each sent bet is saved in PlayerPrefs
 * as two parallel arrays of box indexes and amounts, so it can be restored on rejoin or repeated.
 * The shared Take flag, read in JOIN_OLD_GAME and CONGO_WINNING, blocks board input and the clear,
 * double, repeat and bet actions until TAKE resets it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through the static Inst, which Awake assigns. If several
/// copies exist, the last one to wake is the one they reach.
/// </summary>
public class Roullate_Mini_Manager : MonoBehaviour
{
    public static Roullate_Mini_Manager Inst;

    /// <summary>
    /// Used only as the minimum balance in CLICK_DOUBLE and CLICK_REPET. The displayed balance must
    /// be above zero and at least this value before either action runs.
    /// </summary>
    public int Selected_Bet_Amount; 

    [SerializeField] public Text TxtGameID;
    /// <summary>
    /// The text is parsed with float.Parse by double, clear and repeat, so it must always hold a
    /// plain number.
    /// </summary>
    [SerializeField] public Text TxtTotalBalance;
    [SerializeField] public Text TxtWinChips;
    /// <summary>
    /// CLICK_CLEAR reads this with int.Parse, so it must hold an integer string. Many paths reset
    /// it to "0".
    /// </summary>
    [SerializeField] public Text TxtPlayChips;
    [SerializeField] public Text Txt_DROW_TIME;
    [SerializeField] private InputField InputTicket_Text;
    /// <summary>
    /// The order of this list matters. BET_SEND saves positions in it to PlayerPrefs, and
    /// JOIN_OLD_GAME uses those positions to find the same boxes again. Each box's game object name
    /// is also the key sent to the server and the value matched against Win_wheel_Number.
    /// </summary>
    [SerializeField] private List<Roullate_Mini_BetHightlight> AllBox_LIST;

    public Text TxtAdminText;
    [SerializeField] private Toggle Toggle_AC;

    [Header("---------MININUM MAXIMUM----------")]
    [SerializeField] private Text TxtMin_IN;
    [SerializeField] private Text TxtMin_OUT;
    [SerializeField] private Text TxtMax_IN;
    [SerializeField] private Text TxtMax_OUT;

    [Header("---------Raw calumn hightlight----------")]
    public List<GameObject> _1st12;

    public List<GameObject> _2st12;
    public List<GameObject> _3st12;
    public List<GameObject> _1to18;
    public List<GameObject> _19to36;
    public List<GameObject> _2to1_1;
    public List<GameObject> _2to1_2;
    public List<GameObject> _2to1_3;
    public List<GameObject> _Even;
    public List<GameObject> _ODD;
    public List<GameObject> _BlackChokadi;
    public List<GameObject> _RedChokadi;

    public List<Sprite> Selecetd_BET_Background_List;
    /// <summary>
    /// Holds the boxes of the most recent bet, which CLICK_REPET replays. BET_SEND clears and
    /// rebuilds it, and JOIN_OLD_GAME appends to it from PlayerPrefs.
    /// </summary>
    [SerializeField]  private List<Roullate_Mini_BetHightlight> Last_BETBOX_LIST;
    /// <summary>
    /// Kept as a string. It is compared with box object names in Set_WinHendle and with the "0" to
    /// "36" cases in WINNING_SCREEN.
    /// </summary>
    public string Win_wheel_Number;
    public bool GameType_isBET;

    /// <summary>
    /// Gates board clicks in Update. DISABLE_BUTTON_AFTER_10SEC sets it together with the action
    /// buttons.
    /// </summary>
    public bool CLICK_ACTION;
    /// <summary>
    /// START_NEW_ROUND fills this from the server message. The countdown end and STOP_ROUND_TIMER
    /// clear it.
    /// </summary>
    string AdminMessage = "";
    public string GameID = "";
    
    public Button BTN_INFO;
    public Button BTN_CLEAR;
    public Button BTN_REPET;
    public Button BTN_DOUBLE;
    public Button BTN_BET;
    public Button BTN_TAKE;
    public Animator TakeAnimator;

    public bool Play_Plus;

    public GameObject WinHendle;

    /// <summary>
    /// The reward from START_SPIN, stored as raw text without parsing.
    /// </summary>
    public string X_Value;
    public double TotalWin_Chips;
    public double TotalPlay_Chips;

    /// <summary>
    /// Seconds left in the betting phase, taken from the server timer field.
    /// </summary>
    internal int GameMainTimer;
    internal int GameSpinTimer;
    /// <summary>
    /// Counts down once per second through start_roundtimer while a round-start countdown is
    /// running.
    /// </summary>
    internal int RoundStartTimer;

    /// <summary>
    /// While true, Update ignores the board and CLICK_DOUBLE, CLICK_CLEAR, CLICK_REPET and BET_SEND
    /// do nothing. Only TAKE clears it.
    /// </summary>
    public bool Take;
    public bool BetPlaced;
    
    /// <summary>
    /// Inst is assigned here rather than in Start, so other components can use it from their own
    /// Start. Every flag and timer begins in its open-for-betting state.
    /// </summary>
    private void Awake()
    {
        Inst = this;
        GameType_isBET = true;
        CLICK_ACTION = true;

        Play_Plus = true;
        BetPlaced = false;

        RoundStartTimer = 0;
        GameMainTimer = 0;
        GameSpinTimer = 0;
        GameID = "";
        X_Value = "0";

        Take = false;
    }

    void Start()
    {
        AC(Toggle_AC.isOn);
    }

    /// <summary>
    /// Seconds the left button must stay down before a hold starts adding chips every frame.
    /// </summary>
    public float holdTime = 0.4f;
    /// <summary>
    /// True when no left press is in progress, so a new press may start. A press sets it false and
    /// a release sets it back to true.
    /// </summary>
    private bool held = true;

    private float startTime;
    private float timer;
    /// <summary>
    /// Becomes true after a right click only if every box is empty; it then decides whether repeat
    /// is offered.
    /// </summary>
    private bool Box_Blank;

    /// <summary>
    /// Each frame handles three gestures on board boxes: a single left click adds a chip, holding
    /// the left button adds chips repeatedly, and a right click calls the box's right-click
    /// handler. Placing chips by left click disables repeat, and a right click re-enables it once
    /// the board is empty.
    /// </summary>
    void Update()
    {
        // The release is handled before the early returns below. A release during a locked frame
        // still resets held; otherwise later presses would never register.
        if (Input.GetMouseButtonUp(0)) held = true;
        if (!CLICK_ACTION || Take) return;
        // Board input is ignored while the game info manager's transform has a positive x scale.
        if (Roullate_Mini_GameInfo_Manager.Inst.transform.localScale.x > 0) return;

        // The first frame of a press records the hold start time and places one chip right away.
        if (Input.GetMouseButtonDown(0) && held)
        {
            startTime = Time.time;
            timer = startTime;
            held = false;
            // A raycast with a zero direction is a point test at the cursor's world position.
            // Every collider it can hit needs a Roullate_Mini_BetHightlight component, because
            // GetComponent's result is used directly.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                if (BTN_REPET.interactable) BTN_REPET.interactable = false;
            }
        }
        // A right click is not gated by held, so each right press acts once.
        if (Input.GetMouseButtonDown(1))
        {
            Box_Blank = true;
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().On_Click_Right_Mouse();

                // The loop scans every box without stopping early. Box_Blank stays true only if
                // all bet texts are empty.
                for (int i = 0; i < AllBox_LIST.Count; i++)
                {
                    if (!AllBox_LIST[i].Txt_MyBet.text.Equals(""))
                    {
                        Box_Blank = false;
                    }
                }

                if (Box_Blank)
                {
                    BTN_REPET.interactable = true;
                } else
                {
                    BTN_REPET.interactable = false;
                }

            }
        }

        // timer grows by the frame delta from startTime. Once it passes startTime + holdTime, one
        // chip is added every frame the button stays down. For example, a press at 10.0 s with
        // holdTime 0.4 adds chips each frame after 10.4 s, which is about 60 per second at 60 fps.
        if (Input.GetKey(KeyCode.Mouse0) && !held)
        {
            timer += Time.deltaTime;
            if (timer > startTime + holdTime)
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                    hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                    if (BTN_REPET.interactable) BTN_REPET.interactable = false;
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            held = true;
        }
    }


    public void AC(bool ac)
    {
    }

    /// <summary>
    /// Lights the cells of the named outside bet. Even, Odd, Black_c and Red_c use names that
    /// differ from their field names, and an unknown name changes nothing.
    /// </summary>
    public void POINTER_ENTER_HIGHTLIGHT(string buttonName)
    {
        switch (buttonName)
        {
            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;
        }
    }
    /// <summary>
    /// Mirrors POINTER_ENTER_HIGHTLIGHT with the same names, turning the same Images off.
    /// </summary>
    public void POINTER_EXIT_HIGHTLIGHT(string buttonName)
    {
        switch (buttonName)
        {
            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled =false;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// The marker is shown and hidden by scaling between one and zero instead of deactivating it.
    /// When shown, it moves to the box whose object name equals Win_wheel_Number. If no name
    /// matches, it stays where it was; if several match, the last one in the list wins.
    /// </summary>
    public void Set_WinHendle(bool show)
    {
        if (show)
        {
            WinHendle.transform.localScale = Vector3.one;
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (Win_wheel_Number.Equals(AllBox_LIST[i].gameObject.name))
                {
                    WinHendle.transform.position = AllBox_LIST[i].gameObject.transform.position;
                }
            }
        }
        else
        {
            WinHendle.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Rebuilds the whole table state when rejoining a running game. The steps are: read flags and
    /// the winning number, restore history and ball, show limits, resume the timer or the spin for
    /// the current state, and finally redraw the saved bets. When Take is set, the history and
    /// winning number come from PlayerPrefs where present, so the screen matches the round the
    /// player bet on.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)
    {
        // bool.Parse needs the trimmed field to be "true" or "false", in any case; any other text
        // throws.
        Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        string GameState = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // With Take set, the number saved locally by BET_SEND, CONGO_WINNING or WINNING_SCREEN is
        // preferred. The server's win_card is used only when nothing was saved.
        if (Take == false)
        {
            Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }else
        {
            if (PlayerPrefs.HasKey("lastWiningMini_Number"))
            {
                Win_wheel_Number = PlayerPrefs.GetString("lastWiningMini_Number");
            }else
            {
                Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            }
        }

        // InvariantCulture makes a value such as "12.5" parse the same on every device locale.
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry), CultureInfo.InvariantCulture);
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry), CultureInfo.InvariantCulture);
        GameType_isBET = true;

        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // Any positive total bet from the server counts as an already placed bet for this round.
        if (TotalPlay_Chips > 0)
        {
            TxtAdminText.text = "Bet successfully placed";
            BetPlaced = true;
        }

        if (Take == false)
        {
            Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
            // Uses entry 9 of last_win_cards, so the history must hold at least ten entries. Only
            // the text before the first '|' is kept; for example, "17|..." gives "17".
            string LastWin = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

            if (GameState.Equals("start_spin"))
            {
                Set_WinHendle(true);
            }
            else
            {
                Set_WinHendle(false);
            }

            Roullate_Mini_Ball.Inst.SET_BALL_ON_START(LastWin);
            Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(LastWin);
        }
        else if (Take == true)
        {
            JSONObject historyData;

            // A stored value of "null" counts as no saved history, and the join data is used
            // instead.
            if (PlayerPrefs.HasKey("LastHistMini_Data") && PlayerPrefs.GetString("LastHistMini_Data") != "null")
            {
                historyData = new JSONObject(PlayerPrefs.GetString("LastHistMini_Data"));
            }else
            {
                historyData = data;
            }

            string LastWin = historyData.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

            if (GameState.Equals("start_spin"))
            {
                Set_WinHendle(true);
            }
            else
            {
                Set_WinHendle(false);
            }
            Roullate_Mini_Ball.Inst.SET_BALL_ON_START(LastWin);
            Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(LastWin);
            Roullate_Mini_10CardHiistory.Inst.SET_HISTO(historyData);
        }

        // Each limit is a nested bet_config.min/max.in/out field, passed to SET_MIN_MAX as trimmed
        // text.
        SET_MIN_MAX(data.GetField("bet_config").GetField("min").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry), 
                    data.GetField("bet_config").GetField("min").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry), 
                    data.GetField("bet_config").GetField("max").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry), 
                    data.GetField("bet_config").GetField("max").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry)); ;

        Debug.Log("DASHBOARD>>>>>>>>>>>>>");
        Board_TEXT_DATA_SET();

        // For the betting phase, a timer of 1 or less leaves everything as it is. With 2 to 10
        // seconds left, the board stays locked; above 10 it is unlocked. For example, timer 8
        // starts the countdown with betting disabled, and timer 25 starts it with betting enabled.
        if (GameState == "game_timer_start")
        {
            GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

            if (GameMainTimer > 1)
            {
                TxtPlayChips.text = "0";
                TxtAdminText.text = "Place your chips";
                if (GameMainTimer <= 10)
                {
                    DISABLE_BUTTON_AFTER_10SEC(false);
                }else
                {
                    DISABLE_BUTTON_AFTER_10SEC(true);
                }
                Roullate_Mini_TimerHendler.Inst.StartTimerAnim(GameMainTimer,60,true);
                BTN_REPET.interactable = false;
            }
        }
        else if (GameState == "start_spin")
        {
            DISABLE_BUTTON_AFTER_10SEC(false);
            GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            // With at least 5 seconds left, the spinner runs for that long. With less, for example
            // 3, the ball and result are placed on the winning number straight away.
            if (GameSpinTimer >= 5)
            {
                Roullate_Mini_Spinner.Inst.AutomaticStartSpinner(GameSpinTimer);
            }else
            {
                Roullate_Mini_Ball.Inst.SET_BALL_ON_START(Win_wheel_Number);
                Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(Win_wheel_Number);
            }
        }

        // With Take set, the bet saved by BET_SEND is redrawn from the two parallel PlayerPrefs
        // arrays. Item i of lastChipsMini_data is a position in AllBox_LIST, and item i of
        // lastBetMini_data is its amount.
        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;

            if (PlayerPrefs.HasKey("lastChipsMini_data"))
            {
                JSONObject boxIndexes = new JSONObject(PlayerPrefs.GetString("lastChipsMini_data"));
                JSONObject boxBets = new JSONObject(PlayerPrefs.GetString("lastBetMini_data"));

                for (int i = 0; i < boxIndexes.Count; i++)
                {
                    // With Last_BETBOX_LIST starting empty, as after Awake, its entry i is the box
                    // just added, so it receives the matching saved amount.
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(boxIndexes[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = boxBets[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }
                BTN_REPET.interactable = false;
            }
        }else
        {
            TakeAnimator.enabled = false;
        }

        // A bet already sent this round without Take is also redrawn. The board is then locked
        // against further betting.
        if (Take == false && TotalPlay_Chips > 0)
        {
            if (PlayerPrefs.HasKey("lastChipsMini_data"))
            {
                JSONObject boxIndexes = new JSONObject(PlayerPrefs.GetString("lastChipsMini_data"));
                JSONObject boxBets = new JSONObject(PlayerPrefs.GetString("lastBetMini_data"));

                for (int i = 0; i < boxIndexes.Count; i++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(boxIndexes[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = boxBets[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }
                DISABLE_BUTTON_AFTER_10SEC(false);
                // This comes after DISABLE_BUTTON_AFTER_10SEC(false), which had just turned repeat
                // off, so repeat ends up enabled.
                BTN_REPET.interactable = true;
            }
        }
    }

    public void Board_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
    }

    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtWinChips.text = "" + TotalWin_Chips;
    }

    /// <summary>
    /// Writes the four limit texts with IN and OUT prefixes; the values are shown as received,
    /// without parsing.
    /// </summary>
    public void SET_MIN_MAX(string min_IN, string min_OUT, string max_IN, string max_OUT)
    {
        TxtMin_IN.text = "IN :"+ min_IN;
        TxtMin_OUT.text = "OUT :" + min_OUT;
        TxtMax_IN.text = "IN :" + max_IN;
        TxtMax_OUT.text = "OUT :" + max_OUT;
    }

    /// <summary>
    /// Passing true enables board clicks and the clear, repeat, double and bet buttons, and false
    /// disables them all. The take and info buttons are not touched.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;
        BTN_CLEAR.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
    }

    /// <summary>
    /// Asks every box to double its own chips, but only when the displayed balance is above zero
    /// and at least Selected_Bet_Amount.
    /// </summary>
    public void CLICK_DOUBLE()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

        if (!Take)
        {
            if (float.Parse(TxtTotalBalance.text) > 0 && 
                float.Parse(TxtTotalBalance.text) >=Selected_Bet_Amount)
            {
                for (int i = 0; i < AllBox_LIST.Count; i++)
                {
                    AllBox_LIST[i].IM_DOUBLE();
                }
            }
        } 
    }

    /// <summary>
    /// Returns the chips on the board to the displayed balance, then empties every box. For
    /// example, a balance of "900" with play chips "100" becomes "1000", and play chips become "0".
    /// Repeat is enabled again afterwards.
    /// </summary>
    public void CLICK_CLEAR()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

        if (!Take)
        {
            TxtTotalBalance.text = (float.Parse(TxtTotalBalance.text) + int.Parse(TxtPlayChips.text)).ToString();
            TxtPlayChips.text = "0";

            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_CLEAR();
            }

            BTN_REPET.interactable = true;
            Board_TEXT_DATA_SET();
        }
    }

    
    /// <summary>
    /// Empties every box without touching the balance or play chip texts; callers reset those
    /// themselves.
    /// </summary>
    private void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }
    

    /// <summary>
    /// Under the same balance check as CLICK_DOUBLE, TxtPlayChips is zeroed and each box of the
    /// last sent bet replays its saved value. BetPlaced goes back to false, because the replayed
    /// chips have not been sent yet.
    /// </summary>
    public void CLICK_REPET()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

        if (!Take)
        {
            if (float.Parse(TxtTotalBalance.text) > 0 &&
                float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
            {
                TxtPlayChips.text = "0";

                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET();
                }

                BTN_REPET.interactable = false;
                BetPlaced = false;
            }
        }
    }

    /// <summary>
    /// Ends a Take state: clears the flag and the board, stops the take animation and restores the
    /// take button's colour and scale. Repeat becomes available again.
    /// </summary>
    public void TAKE()
    {
        if (Take)
        {
            Take = false;
            TxtPlayChips.text = "0";
            CLEAR_FOR_NEW_ROUND();
            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Builds the bet message from every box whose bet text is not empty. Each bet is keyed by the
    /// box object name, with the amount parsed as an int, so box texts must hold integers. The same
    /// boxes become Last_BETBOX_LIST, and their positions and amounts are saved to PlayerPrefs for
    /// JOIN_OLD_GAME and CLICK_REPET.
    /// </summary>
    public void BET_SEND()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        if (Take) return;
        JSONObject GET_BET = new JSONObject();
        JSONObject card_details = new JSONObject();
        JSONObject chips_details = new JSONObject();
        JSONObject boxIndexes = new JSONObject();
        JSONObject boxBets = new JSONObject();

        Last_BETBOX_LIST.Clear();
        boxIndexes.Clear();//--> Reset ON Place
        boxBets.Clear();//--> Reset ON Place


        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            if (!AllBox_LIST[i].Txt_MyBet.text.Equals(""))
            {
                card_details.AddField(AllBox_LIST[i].name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;

                Last_BETBOX_LIST.Add(AllBox_LIST[i]);

                boxIndexes.Add(i);// -------------> Add Index Element
                boxBets.Add(AllBox_LIST[i].Txt_MyBet.text);
            }
        }
        // Relies on card_details printing as "null" when no field was added. An empty board
        // therefore sends nothing and changes no state.
        if (!card_details.ToString().Equals("null"))
        {
            GET_BET.AddField("en", "ROULETTE_ZERO_3D_PLACE_BET");
            chips_details.AddField("card_details", card_details);
            GET_BET.AddField("data", chips_details);
            // The AC flag is the current state of Toggle_AC.
            GET_BET.AddField("AC", CHECK_AC());
            TestSocketIO.Instance.SendData("ROULETTE_ZERO_3D_PLACE_BET", GET_BET);
            PlayerPrefs.SetString("lastChipsMini_data", boxIndexes.ToString());
            PlayerPrefs.SetString("lastBetMini_data", boxBets.ToString());
            // Saves the current Win_wheel_Number with the bet, so a later rejoin with Take set can
            // show it.
            PlayerPrefs.SetString("lastWiningMini_Number",Win_wheel_Number);
            Play_Plus = false;
            BetPlaced = true;
            BTN_REPET.interactable = true;
            DISABLE_BUTTON_AFTER_10SEC(false);
        }
    }

    private void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }

    /// <summary>
    /// Returns whether Toggle_AC is on. Every call also plays sound effect 0.
    /// </summary>
    private bool CHECK_AC()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

        bool ac;
        if (Toggle_AC.isOn)
        {
            ac = true;
        }
        else
        {
            ac = false;
        }
        return ac;
    }


    /// <summary>
    /// Starts the betting phase. It first stops any round-start countdown and closes the
    /// congratulations view, then runs the timer animation for the server's seconds. The board is
    /// cleared only when Take is false, so a pending take keeps its chips on screen. Input is
    /// unlocked here, but Update and the buttons still refuse while Take is set.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)
    {
        STOP_ROUND_TIMER();
       
        Roullate_Mini_Congratulations.Inst.CLOSE_CONGRATS();

        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Roullate_Mini_TimerHendler.Inst.StartTimerAnim(0, GameMainTimer, false);
        if (Take == false)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
            TxtWinChips.text = "0";
            BetPlaced = false;
        }
        BetPlaced = false;
        DISABLE_BUTTON_AFTER_10SEC(true);
        Set_WinHendle(false);
    }

    /// <summary>
    /// STOP_ROUND_TIMER runs first so a second call cannot start two repeating ticks.
    /// InvokeRepeating finds start_roundtimer by its string name, so renaming that method silently
    /// stops the countdown.
    /// </summary>
    internal void START_NEW_ROUND(JSONObject data)
    {
        STOP_ROUND_TIMER();
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        InvokeRepeating("start_roundtimer", 1, 1);
    }
    /// <summary>
    /// Runs once per second. For example, time 5 reaches 0 on the fifth tick, which cancels the
    /// repeat and shows the place-chips prompt.
    /// </summary>
    void start_roundtimer()
    {
        RoundStartTimer--;
        if (RoundStartTimer <= 0)
        {
            RoundStartTimer = 0;
            AdminMessage = "";
            CancelInvoke("start_roundtimer");
            TxtAdminText.text = "Place your chips";
        }
    }
    /// <summary>
    /// Resets the countdown and message and cancels any pending ticks; it is safe to call when no
    /// countdown is running.
    /// </summary>
    private void STOP_ROUND_TIMER()
    {
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }

    /// <summary>
    /// The winning number and reward are stored before the spinner starts, so Set_WinHendle and
    /// WINNING_SCREEN later use this round's result.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        Win_wheel_Number =  data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);

            Roullate_Mini_Spinner.Inst.AutomaticStartSpinner(GameSpinTimer);
    }

    /// <summary>
    /// Ignored while already in Take. Otherwise it reads the new take flag and the win amount
    /// (parsed with InvariantCulture), shows them and saves the winning number. When take turns
    /// true, the take button and its animation are enabled.
    /// </summary>
    internal void CONGO_WINNING(JSONObject data)
    {
        if (!Take)
        {
            Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry), CultureInfo.InvariantCulture);
            Roullate_Mini_Congratulations.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
            TxtWinChips.text = "" + TotalWin_Chips;

            PlayerPrefs.SetString("lastWiningMini_Number", Win_wheel_Number);
    
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }

    /// <summary>
    /// The next draw time is always updated. Without Take, it saves the winning number, refreshes
    /// history, plays that number's sound and then a colour sound a second later, and shows the win
    /// marker. A value outside "0" to "36" plays no sound, but the marker is still placed.
    /// </summary>
    internal void WINNING_SCREEN(JSONObject data)
    {
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        if (!Take)
        {
            PlayerPrefs.SetString("lastWiningMini_Number", Win_wheel_Number);
            Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
            switch (Win_wheel_Number)
            {
                case "0":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(0);
                        StartCoroutine(Play_Color_Voice('g'));
                    }
                    break;
                case "1":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(1);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "2":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(2);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "3":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(3);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "4":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(4);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "5":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(5);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "6":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(6);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "7":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(7);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "8":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(8);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "9":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(9);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "10":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(10);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "11":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(11);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "12":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(12);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "13":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(13);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "14":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(14);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "15":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(15);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "16":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(16);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "17":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(17);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "18":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(18);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "19":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(19);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "20":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(20);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "21":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(21);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "22":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(22);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "23":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(23);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "24":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(24);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "25":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(25);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "26":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(26);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "27":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(27);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "28":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(28);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "29":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(29);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "30":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(30);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "31":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(31);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "32":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(32);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "33":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(33);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "34":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(34);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
                case "35":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(35);
                        StartCoroutine(Play_Color_Voice('b'));
                    }
                    break;
                case "36":
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX_NO(36);
                        StartCoroutine(Play_Color_Voice('r'));
                    }
                    break;
            }
            Set_WinHendle(true);
        }
    }

    /// <summary>
    /// After one second, plays a colour cue: 'g' plays effect 4, 'r' plays effect 3, and any other
    /// letter plays effect 2. It runs as a coroutine on this component, so it stops if the object
    /// is disabled before the delay ends.
    /// </summary>
    IEnumerator Play_Color_Voice(char v)
    {
        yield return new WaitForSeconds(1f);
        if (v.Equals('g'))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(4);
        }else if (v.Equals('r'))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(3);
        }else
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(2);
        }
    }

    /// <summary>
    /// Plays the click sound and asks Roullate_Mini_EventSystem to clear its bet system.
    /// </summary>
    public void CLOSE_GAME()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        Roullate_Mini_EventSystem.Inst.BET_SYSTEM_CLEAR();
    }
}
