/*
 * Drives a timed colour-number betting round for the scene: a join response arrives in
 * DataLoaderCall, which resets the board, syncs credit, time and history from the server and
 * starts the Timer coroutine. Timer closes betting at 10 seconds remaining, auto-confirms
 * unconfirmed stakes at 9 and stops below zero, while OKBetButton sends the board's stakes as a
 * placeBet message. A result arrives in ResultResponse, whose animation highlights the winning
 * spot, shows the win popup and sends join again to load the next round. BetTimeClose and
 * OKBETCLICK are the shared flags that lock adding and clearing bets.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Color_GameManager : MonoBehaviour
{
    /// <summary>
    /// Scene singleton assigned in Awake; bet spots, chips and history rows reach the manager
    /// through it.
    /// </summary>
    public static Color_GameManager Instance;
    /// <summary>
    /// Sum of all stakes on the board, raised and lowered through TotalUpdataCall and reset to 0 by
    /// ClearBetCall.
    /// </summary>
    public float totalBetAmount;

    /// <summary>
    /// Scratch object that BetNumberCounter fills with one field per bet spot and clears after
    /// sending.
    /// </summary>
    public JSONObject BetNumbers = new JSONObject();
    [Header("---------------Timer Controls------------")]
    public float time;
    /// <summary>
    /// Seconds already elapsed in the round; Timer adds deltaTime to it each frame.
    /// </summary>
    public float timer;
    /// <summary>
    /// Stops the Timer loop while true; Start sets it true and DataLoaderCall sets it false for a
    /// live round.
    /// </summary>
    public bool TimerControl;
    public bool RotateStart;
    /// <summary>
    /// Set once fewer than 10 seconds remain, blocking AddBet until the result animation clears it.
    /// </summary>
    public bool BetTimeClose;
    /// <summary>
    /// Set when bets are confirmed or restored from the server; blocks adding and clearing bets
    /// until the result animation clears it.
    /// </summary>
    public bool OKBETCLICK;
    public Color[] TimerTextColor;
    /// <summary>
    /// Seconds remaining, time minus timer; inside DataLoaderCall it briefly holds the server's
    /// elapsed value.
    /// </summary>
    private float CurrentTime;
    public Text TimerText;
    public int GetNumberToStop;
    public int CenterAmount;

    [Header("---------------- Buttons ---------------")]
    public Button OkBetButton;
    public Button QuitButton;
    public Button ClearBet;
    [Header("----------------- Error ---------------")]
    [SerializeField] private Image errorImage;
    [SerializeField] private List<Sprite> errorSprite;
    [SerializeField] private Animator errorAnimator;
    [SerializeField] private Animator errorTextAnimator;
    [SerializeField] private Text errorTxt;
    [Header("------------- Result Animation --------------")]
    [SerializeField] Animator resultAnimation;

    [Header("------------- Load Data from Join --------------")]
    public RectTransform Wheel;
    /// <summary>
    /// Z rotation in degrees for each drawn number, indexed by that number.
    /// </summary>
    public float[] WheelPostions;
    public Text balanceText ;
    public Text GameIdText;

    [Header("-------------------------------")]
    [SerializeField] internal string gameName;
    private string gameId;

    [Header("-------------- Last 10 Numbers -----------------")]
    [SerializeField] private List<Color_GameHistory> gameHistroy;
    /// <summary>
    /// Used to strip double quotes from each history entry's text.
    /// </summary>
    internal char[] trim_char_arry = new char[] { '"' };
    private string numbardraw;

    [Header("------------- Betting & Spin -------------")]
    [SerializeField] private GameObject spinArea;
    [SerializeField] private GameObject bettingArea;

    [Header("------------- history -------------")]
    [SerializeField] private List<Sprite> historySprites;
    [SerializeField] private Button gameHistoryBtn;
    [SerializeField] private Button myHistoryBtn;
    [SerializeField] private GameObject gameHistoryObject;
    [SerializeField] private GameObject myHistoryObject;
    [SerializeField] private List<Color_GameHistory> myHistroy;

    [Header("-------------  Loading -------------")]
    public GameObject LoadingScreen;

    [Header("------------- Game Change ---------")]
    [SerializeField] private Button color1minBtn;
    [SerializeField] private Button color3minBtn;
    [SerializeField] private Image color1MinImage;
    [SerializeField] private Image color3MinImage;
    [SerializeField] private Sprite selectGame;
    [SerializeField] private Sprite deSelectgame;

    [Header("------------ Win -------------")]
    [SerializeField] internal float winAmount;
    [SerializeField] private Text winTxt;
    [SerializeField] private Text winPopupTxt;
    [SerializeField] private GameObject winPopups;

    private Coroutine timerCoroutine;
    private Coroutine resultCoroutine;
    /// <summary>
    /// Per-send sum built inside BetNumberCounter, kept apart from totalBetAmount and zeroed after
    /// each send.
    /// </summary>
    private float totalBet;
    public Text TotalAmount;

    private Coroutine placeBet;

    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        SetVerticalView();

        balanceText.text = DataManager.Instance.creditPoint.ToString();
        QuitButton.onClick.AddListener(()=> { QuitClick(true); });
        OkBetButton.onClick.AddListener(OKBetButton);
        ClearBet.onClick.AddListener(ClearClick);
        gameHistoryBtn.onClick.AddListener(GameHistoryClicked);
        myHistoryBtn.onClick.AddListener(GetMyGameHistory);

        color1minBtn.onClick.AddListener(Color1minBtnClicked);
        color3minBtn.onClick.AddListener(Color3minBtnClicked);

        // Keeps Timer idle and the loading screen up until DataLoaderCall hides it and starts a
        // live round.
        TimerControl = true;
        LoadingScreen.gameObject.SetActive(true);
    }

    public void SetVerticalView()
    {
        print("SetVerticalView");
        Screen.autorotateToPortrait = true;
        Screen.orientation = ScreenOrientation.Portrait;
    }

    /// <summary>
    /// Going to the background sends leaveRoom and loads the Main scene.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
            QuitClick(true);
    }

    /// <summary>
    /// Stops any running Timer first so at most one countdown updates the timer fields at a time.
    /// </summary>
    private void TimerStart()
    {
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
        timerCoroutine = StartCoroutine(Timer());
    }

    private IEnumerator Timer()
    {
        // The loop runs until TimerControl becomes true, which happens once remaining time drops
        // below zero. Example: max 60 and 20 elapsed give CurrentTime 40 and the label 00 : 40.
        while (!TimerControl)
        {
            timer += Time.deltaTime;
            CurrentTime = time - timer;
            RotateStart = false;
            var minutes = (int)CurrentTime / 60;
            var seconds = (int)CurrentTime % 60;
            TimerText.text = minutes.ToString("00") + " : " + seconds.ToString("00");
            // True in the frames whose remaining time lies between 10 - deltaTime and 10.1, so the
            // close actions fire as the countdown crosses 10: switch to the spin area, show error
            // sprite 1 and clear the previous win label.
            if (CurrentTime < 10.1 && CurrentTime + Time.deltaTime > 10f)
            {
                SoundManager.Instance.NoMoreBetSoundPlay();
                SetGameSpinner(true);
                SetErrorImage(1);
                winTxt.text = "";
            }

            // As the countdown crosses 9, stakes that were placed but not confirmed are submitted
            // automatically; the OKBETCLICK check stops repeat sends within that window.
            if (CurrentTime < 9.1 && CurrentTime + Time.deltaTime > 9f)
            {
                if (!OKBETCLICK && totalBetAmount > 0)
                    OKBetButton();
            }

            // From here until the next result BetTimeClose stays set and the timer label uses the
            // second colour.
            if (CurrentTime < 10)
            {
                BetTimeClose = true;
                TimerText.color = TimerTextColor[1];
            }
            else
            {
                TimerText.color = TimerTextColor[0];
            }
            if (CurrentTime < 0)
            {
                TimerControl = true;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Restarts the result animation, stopping any one still running so its delayed steps don't
    /// overlap.
    /// </summary>
    internal void ResultResponse(int number)
    {
        if (resultCoroutine != null)
        {
            StopCoroutine(resultCoroutine);
        }
        resultCoroutine = StartCoroutine(ResultAnimationPlay(number));
    }

    /// <summary>
    /// Resets the Animator to Default, then plays the state named after the number, e.g. "7". The
    /// number also indexes numberButtons, so it must be a valid index there.
    /// </summary>
    private IEnumerator ResultAnimationPlay(int number)
    {
        resultAnimation.enabled = true;
        resultAnimation.Play("Default");
        Debug.Log("result WheelAnimationPlay");
        yield return new WaitForSeconds(0.05f);
        resultAnimation.Play(number.ToString());
        Debug.Log("result WheelAnimationPlay");
        yield return new WaitForSeconds(2);

        // After the 2-second spin, highlights the winning spot and reopens betting before asking
        // the server for the next round.
        Color_BetSystem.Instance.numberButtons[number].winObject.SetActive(true);
        resultAnimation.enabled = false;

        BetTimeClose = false;
        OKBETCLICK = false;

        WinJoinCall();

        // winAmount must already be set by this point for the popup to appear; 5 seconds later the
        // highlight is hidden and winAmount reset to 0.
        SetWinAmountAndpopupData();
        yield return new WaitForSeconds(5);
        Color_BetSystem.Instance.numberButtons[number].winObject.SetActive(false);
        winAmount = 0;
    }

    /// <summary>
    /// Does nothing with an empty board. The first press starts the send; later presses only set
    /// OKBETCLICK again, which keeps adding and clearing bets locked.
    /// </summary>
    public void OKBetButton()
    {
        if (totalBetAmount > 0)
        {
            if (!OKBETCLICK)
            {
                if (placeBet != null) StopCoroutine(placeBet);
                placeBet = StartCoroutine(BetNumberCounter());
            }
            OKBETCLICK = true;
        }
    }

    /// <summary>
    /// Reads numberButtons 0 to 9 under keys "0" to "9" and the first five multiPlaceButton spots
    /// under their buttonName, so both arrays need at least that many entries. Zero stakes are sent
    /// too.
    /// </summary>
    private IEnumerator BetNumberCounter()
    {
        SetGameSpinner(true);
        for (int i = 0; i < 10; i++)
        {
            float amount = Color_BetSystem.Instance.numberButtons[i].ButtonBetAmount;
            BetNumbers.AddField(i.ToString(), amount);
            totalBet += amount;
        }

        for (int i = 0; i < 5; i++)
        {
            float amount = Color_BetSystem.Instance.multiPlaceButton[i].ButtonBetAmount;
            BetNumbers.AddField(Color_BetSystem.Instance.multiPlaceButton[i].buttonName, amount);
            totalBet += amount;
        }

        yield return new WaitForSeconds(0.3f);

        string _Data = BetNumbers.ToString();
        if (_Data != "null")
        {
            JSONObject json = new JSONObject();
            json.AddField("playerId", DataManager.Instance.id);
            json.AddField("gameId", gameId);
            json.AddField("gameName", gameName);
            // position is added as the text of BetNumbers; the Replace calls below remove the
            // quote characters wrapped around the embedded braces before the text is parsed again
            // into json2.
            json.AddField("position", _Data.Trim());
            json.AddField("betPoint", totalBet);
            JSONObject json2 = new JSONObject(json.ToString().Replace("\"{", "{").Replace("}\"", "}"));
            Debug.Log(json2);
            TestSocketIO.Instance.SendData("placeBet", json2);
        }

        // Cleared after every send so the next confirmation starts from an empty object and a zero
        // sum.
        BetNumbers.Clear();
        totalBet = 0;
    }

    /// <summary>
    /// Negative amounts lower the total, as RemoveBet does.
    /// </summary>
    public void TotalUpdataCall(float Amount)
    {
        totalBetAmount += Amount;
        TotalAmount.text = totalBetAmount.ToString();
    }

    /// <summary>
    /// Always tells the server to leave the room; only with isMainClicked true does it also load
    /// Main, through JSSceneLoader when one exists.
    /// </summary>
    public void QuitClick(bool isMainClicked)
    {
        JSONObject json = new JSONObject();
        json.AddField("gameName", gameName);
        json.AddField("userId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("leaveRoom", json);

        if(isMainClicked)
        {
            if (JSSceneLoader.Instance != null)
                JSSceneLoader.Instance.LoadScene("manu", "Main");
            else
                SceneManager.LoadScene("Main");
        }
    }

    /// <summary>
    /// Confirmed bets cannot be cleared; otherwise every stake is refunded to credit.
    /// </summary>
    public void ClearClick()
    {
        if (OKBETCLICK)
            return;
        Color_BetSystem.Instance.ClearBetCall(true);
    }

    /// <summary>
    /// Applies a join response. The board is cleared without refund because creditPoint is then
    /// overwritten by the server value.
    /// </summary>
    public void DataLoaderCall(JSONObject data)
    {
        Color_BetSystem.Instance.ClearBetCall(false);

        // The server's time field is the elapsed seconds; it is copied into timer below, so
        // CurrentTime becomes the remaining time on Timer's first frame.
        CurrentTime = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
        time = float.Parse(data.GetField("max").ToString(), CultureInfo.InvariantCulture);
        // Unlike gameName, no quote characters are removed from gameId before it is shown and sent
        // back in placeBet.
        gameId = data.GetField("gameId").ToString();
        GameIdText.text = "Game ID : " + gameId;
        gameName = data.GetField("gameName").ToString().Replace("\"", "");
        float credit = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
        DataManager.Instance.creditPoint = credit;
        balanceText.text = DataManager.Instance.creditPoint.ToString("F2");
        // cp1 highlights color1MinImage; any other name highlights color3MinImage.
        if(gameName == "cp1")
        {
            color1MinImage.sprite = selectGame;
            color3MinImage.sprite = deSelectgame;
        }else
        {
            color3MinImage.sprite = selectGame;
            color1MinImage.sprite = deSelectgame;
        }

        Debug.Log("CurrentTime ==> " + CurrentTime);
        // Only a round with time left starts the countdown. If fewer than 10 seconds remain or the
        // player already has bets (non-empty gameData), the spin area and error sprite 1 are
        // shown; otherwise betting is open with sprite 2. Example: max 60 and elapsed 55 is past
        // 50, so the spin area shows.
        if (CurrentTime < time)
        {
            timer = CurrentTime;
            TimerControl = false;
            TimerStart();
            SetGameSpinner(false);
            if(timer > (time-10) || data.GetField("gameData").ToString() != "[]")
            {
                SetGameSpinner(true);
                SetErrorImage(1);
            }else
            {
                SetErrorImage(2);
            }
        }
      

        // Each entry of numbers reads like "7|id": the part before the bar is the drawn number and
        // the part after is its game id. The first entry also sets the wheel's rotation. numbers
        // must hold at least as many entries as there are history rows.
        for (var i = 0; i < gameHistroy.Count; i++)
        {
            numbardraw = data.GetField("numbers")[i].ToString().Trim(trim_char_arry);
            var numbers = numbardraw.Split('|');
            if(i == 0)
            {
                Wheel.transform.localRotation = Quaternion.Euler(0, 0, WheelPostions[int.Parse(numbers[0])]);
            }
            gameHistroy[i].SetGameHistoryObject(numbers[1], int.Parse(numbers[0]));
        }

        // Non-empty gameData means bets for this round were already placed: they are put back on
        // the spots from gameData[0].position and betting stays locked. Stakes are not taken from
        // credit again, since the server's creditPoint was applied above, and zero amounts leave a
        // spot cleared.
        if (data.GetField("gameData").ToString() != "[]")
        {
            OKBETCLICK = true;

            Color_BetButton[] ButtonNumber = Color_BetSystem.Instance.numberButtons;
            Color_BetButton[] ButtonMultiNumber = Color_BetSystem.Instance.multiPlaceButton;

            // Keys "0" to "9" map to numberButtons of the same index.
            float zeroAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("0").ToString(), CultureInfo.InvariantCulture);
            if(zeroAmount != 0)
            {
                int index = 0;
                ButtonNumber[index].ButtonBetAmount = zeroAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(zeroAmount);
            }
            float oneAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("1").ToString(), CultureInfo.InvariantCulture);
            if (oneAmount != 0)
            {
                int index = 1;
                ButtonNumber[index].ButtonBetAmount = oneAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(oneAmount);
            }
            float twoAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("2").ToString(), CultureInfo.InvariantCulture);
            if (twoAmount != 0)
            {
                int index = 2;
                ButtonNumber[index].ButtonBetAmount = twoAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(twoAmount);
            }
            float threeAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("3").ToString(), CultureInfo.InvariantCulture);
            if (threeAmount != 0)
            {
                int index = 3;
                ButtonNumber[index].ButtonBetAmount = threeAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(threeAmount);
            }
            float fourAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("4").ToString(), CultureInfo.InvariantCulture);
            if (fourAmount != 0)
            {
                int index = 4;
                ButtonNumber[index].ButtonBetAmount = fourAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(fourAmount);
            }
            float fiveAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("5").ToString(), CultureInfo.InvariantCulture);
            if (fiveAmount != 0)
            {
                int index = 5;
                ButtonNumber[index].ButtonBetAmount = fiveAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(fiveAmount);
            }

            float sixAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("6").ToString(), CultureInfo.InvariantCulture);
            if (sixAmount != 0)
            {
                int index = 6;
                ButtonNumber[index].ButtonBetAmount = sixAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(sixAmount);
            }
            float sevenAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("7").ToString(), CultureInfo.InvariantCulture);
            if (sevenAmount != 0)
            {
                int index = 7;
                ButtonNumber[index].ButtonBetAmount = sevenAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(sevenAmount);
            }
            float eightAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("8").ToString(), CultureInfo.InvariantCulture);
            if (eightAmount != 0)
            {
                int index = 8;
                ButtonNumber[index].ButtonBetAmount = eightAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(eightAmount);
            }
            float nineAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("9").ToString(), CultureInfo.InvariantCulture);
            if (nineAmount != 0)
            {
                int index = 9;
                ButtonNumber[index].ButtonBetAmount = nineAmount;
                ButtonNumber[index].AmountText.text = ButtonNumber[index].ButtonBetAmount.ToString();
                ButtonNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(nineAmount);
            }

            // For MultiPlacement -1 ------------ Green
            float greenAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("green").ToString(), CultureInfo.InvariantCulture);
            if (greenAmount != 0)
            {
                int index = 0;
                ButtonMultiNumber[index].ButtonBetAmount = greenAmount;
                ButtonMultiNumber[index].AmountText.text = ButtonMultiNumber[index].ButtonBetAmount.ToString();
                ButtonMultiNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(greenAmount);
            }

            // For MultiPlacement -2 -------------- Violet
            float violetAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("violet").ToString(), CultureInfo.InvariantCulture);
            if (violetAmount != 0)
            {
                int index = 1;
                ButtonMultiNumber[index].ButtonBetAmount = violetAmount;
                ButtonMultiNumber[index].AmountText.text = ButtonMultiNumber[index].ButtonBetAmount.ToString();
                ButtonMultiNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(violetAmount);
            }

            // For MultiPlacement -3 -------------- Red
            float redAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("red").ToString(), CultureInfo.InvariantCulture);
            if (redAmount != 0)
            {
                int index = 2;
                ButtonMultiNumber[index].ButtonBetAmount = redAmount;
                ButtonMultiNumber[index].AmountText.text = ButtonMultiNumber[index].ButtonBetAmount.ToString();
                ButtonMultiNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(redAmount);
            }

            // For MultiPlacement -4 -------------- Big
            float bigAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("big").ToString(), CultureInfo.InvariantCulture);
            if (bigAmount != 0)
            {
                int index = 3;
                ButtonMultiNumber[index].ButtonBetAmount = bigAmount;
                ButtonMultiNumber[index].AmountText.text = ButtonMultiNumber[index].ButtonBetAmount.ToString();
                ButtonMultiNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(bigAmount);
            }

            // For MultiPlacement -5 -------------- Small
            float smallAmount = float.Parse(data.GetField("gameData")[0].GetField("position").GetField("small").ToString(), CultureInfo.InvariantCulture);
            if (smallAmount != 0)
            {
                int index = 4;
                ButtonMultiNumber[index].ButtonBetAmount = smallAmount;
                ButtonMultiNumber[index].AmountText.text = ButtonMultiNumber[index].ButtonBetAmount.ToString();
                ButtonMultiNumber[index].AmountObject.SetActive(true);

                TotalUpdataCall(smallAmount);
            }
        }
        else
        {
            // No server bets for this round, so betting is open again.
            OKBETCLICK = false;
        }

        LoadingScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-joins the current game with the player's token; used after each result to fetch the next
    /// round's state.
    /// </summary>
    private void WinJoinCall()
    {
        JSONObject json = new JSONObject();
        json.AddField("token", "Bearer " + DataManager.Instance.token);
        json.AddField("gameName", gameName);
        TestSocketIO.Instance.SendData("join", json);
    }

    private void GameHistoryClicked()
    {
        gameHistoryBtn.GetComponent<Image>().sprite = historySprites[0];
        myHistoryBtn.GetComponent<Image>().sprite = historySprites[1];

        gameHistoryObject.SetActive(true);
        myHistoryObject.SetActive(false);
    }

    /// <summary>
    /// Switches the tab sprites and shows the loading screen; SetMyGameHisotyData later swaps the
    /// panels and hides it.
    /// </summary>
    private void GetMyGameHistory()
    {
        gameHistoryBtn.GetComponent<Image>().sprite = historySprites[1];
        myHistoryBtn.GetComponent<Image>().sprite = historySprites[0];

        JSONObject json = new JSONObject();
        json.AddField("gameName", gameName);
        json.AddField("playerId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("getMyBetData", json);
        LoadingScreen.SetActive(true);
    }

    /// <summary>
    /// Fills myHistroy rows from the getMyBetDat array in order; rows beyond its length show "-".
    /// Values are passed as their JSON text.
    /// </summary>
    internal void SetMyGameHisotyData(JSONObject data)
    {
        Debug.Log(data.ToString());
        gameHistoryObject.SetActive(false);
        myHistoryObject.SetActive(true);

        int count = data.GetField("getMyBetDat").Count;
        for (int i = 0; i < myHistroy.Count; i++)
        {
            if(i < count)
            {
                myHistroy[i].SetMyHistoryObject(data.GetField("getMyBetDat")[i].GetField("gameId").ToString(),
                data.GetField("getMyBetDat")[i].GetField("bet").ToString(),
                data.GetField("getMyBetDat")[i].GetField("won").ToString());
            }else
            {
                myHistroy[i].SetMyHistoryObject("-", "-", "-");
            }
        }
        LoadingScreen.SetActive(false);
    }

    /// <summary>
    /// errorType indexes errorSprite: 1 is shown when betting closes and 2 when it is open.
    /// </summary>
    internal void SetErrorImage(int errorType)
    {
        errorImage.sprite = errorSprite[errorType];
        errorAnimator.Play("ErrorLoad");
    }

    internal void SetErrorText(string message)
    {
        errorTxt.text = message;
        errorTextAnimator.Play("ErrorLoad");
    }

    /// <summary>
    /// The spin area and betting area are always toggled opposite each other.
    /// </summary>
    private void SetGameSpinner(bool isSpinnerActive)
    {
        spinArea.gameObject.SetActive(isSpinnerActive);
        bettingArea.gameObject.SetActive(!isSpinnerActive);
    }

    /// <summary>
    /// Leaves the current room, joins the game named by DataManager.color2Game, then reloads the
    /// ColorGame scene, which builds a new manager instance.
    /// </summary>
    private void Color3minBtnClicked()
    {
        JSONObject json = new JSONObject();
        json.AddField("gameName", gameName);
        json.AddField("userId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("leaveRoom", json);
        JSONObject json2 = new JSONObject();
        json2.AddField("token", "Bearer " + DataManager.Instance.token);
        json2.AddField("gameName", DataManager.Instance.color2Game);
        TestSocketIO.Instance.SendData("join", json2);
        SceneManager.LoadScene("ColorGame");
    }

    /// <summary>
    /// Same as the other switch but joins DataManager.colorGame.
    /// </summary>
    private void Color1minBtnClicked()
    {
        JSONObject json = new JSONObject();
        json.AddField("gameName", gameName);
        json.AddField("userId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("leaveRoom", json);
        JSONObject json2 = new JSONObject();
        json2.AddField("token", "Bearer " + DataManager.Instance.token);
        json2.AddField("gameName", DataManager.Instance.colorGame);
        TestSocketIO.Instance.SendData("join", json2);
        SceneManager.LoadScene("ColorGame");
    }

    /// <summary>
    /// A zero winAmount shows nothing; otherwise the win label and popup show the amount, e.g. 50
    /// gives "Congratulations !! You won 50 Points.". The popup is not hidden here.
    /// </summary>
    internal void SetWinAmountAndpopupData()
    {
        if (winAmount != 0)
        {
            winTxt.text = winAmount.ToString();
            winPopupTxt.text = "Congratulations !! You won " + winAmount.ToString() + " Points.";
            winPopups.SetActive(true);
        }
    }
}
