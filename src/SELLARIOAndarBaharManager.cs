/*
 * Drives the player-side display of an Andar Bahar round: a countdown that opens and closes
 * betting, the house card, the alternating Andar and Bahar cards, the winner banner and a rolling
 * strip of recent results. Card setters only store suit and value strings and start an animation;
 * the matching Show methods later turn those strings into suit and rank sprites and reveal the
 * images. CardThrow deals one card per second, and when isGameEnd has been set it shows the
 * winning side and schedules ResetAfterWin, which shifts the result strip. Betting state is shared
 * with the SELLARIOAndarBaharBetsystem singleton through calls into it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SELLARIOAndarBaharManager : MonoBehaviour
{
    public static SELLARIOAndarBaharManager inst;
    /// <summary>
    /// Suit sprites in the order clubs, hearts, spades, diamonds, as indexed by FindColorCard.
    /// </summary>
    [SerializeField] List<Sprite> colorSprite;

    /// <summary>
    /// Rank sprites indexed by card value: 1 for A, 2 to 10 by number, 11 to 13 for J, Q, K; index
    /// 0 is the fallback for an unknown suit.
    /// </summary>
    [SerializeField] List<Sprite> redNumber;
    [SerializeField] List<Sprite> blackNumber;

    [SerializeField] internal bool IsBettingStart;
    [SerializeField] internal bool OKBETCLICK;

    [SerializeField] internal Text balanceTxt, playTxt, winTxt, usernameTxt;
    [SerializeField] Button quitButton;
    [SerializeField] Button LobbyButton;

    [Header("--------->> Timer Control ")]
    [SerializeField] internal float timer;
    [SerializeField] internal float TotalTime;
    [SerializeField] internal Text TimerText;
    Coroutine gameTimer;
    /// <summary>
    /// Each flag lets its banner fire only once per countdown; Timer resets both to true at its
    /// start.
    /// </summary>
    bool isNoMoreBet, isLastChace;

    [Header("Last Results")]
    [SerializeField] List<Image> cardsList;
    [SerializeField] List<Image> numbersList;
    [SerializeField] List<Image> abList;
    [SerializeField] List<Sprite> abSprites;
    /// <summary>
    /// These three lists run in parallel, one entry per past result, with the oldest at index 0.
    /// </summary>
    [SerializeField] List<string> cardStringList;
    [SerializeField] List<string> numberStringList;
    [SerializeField] List<string> abStringList;

    [Header("--------->> Card Animation ")]
    [SerializeField] Animator cardAnimation;

    [Header("--------->> Winning Animation ")]
    [SerializeField] internal bool isGameEnd;
    [SerializeField] internal string winningSide;
    [SerializeField] internal GameObject andarWinningObj;
    [SerializeField] internal GameObject baharWinningObj;
    [SerializeField] internal GameObject winningPopup;
    [SerializeField] Text winningTxt;
    [SerializeField] internal float winAmount;

    [Header("--------->> House Card ")]
    [SerializeField] Image houseCardImage;
    [SerializeField] Image houseCardNumberImage;
    [SerializeField] Image lastHistoryCard;
    [SerializeField] Image lastHistroyNumber;
    [SerializeField] internal string houseCardString;
    [SerializeField] internal string houseCardNumberString;

    [Header("--------->> Andar Bahar Card ")]
    [SerializeField] Image andarCardImage;
    [SerializeField] Image baharCardImage;
    [SerializeField] Image andarCardNumberImage;
    [SerializeField] Image baharCardNumberImage;
    [SerializeField] string andarCardString;
    [SerializeField] string baharCardString;
    [SerializeField] string andarCardNumberString;
    [SerializeField] string baharCardNumberString;
    Coroutine showCard;

    [Header("--------->> Error Msg ")]
    [SerializeField] Animator ErrorMsg1Animation;
    [SerializeField] Animator ErrorMsg2Animation;
    [SerializeField] Text ErrorTxt1, ErrorTxt2;

    [Header("--------->> Bet Buttons ")]
    [SerializeField] Button clearBetBtn;
    [SerializeField] Button doubleBetBtn;

    [Header("--------->> Game History")]
    public GameObject PositionHistory;
    public GameObject HistoryPrefeb;
    private int Counter = 0;

    private void Awake()
    {
        inst = this;
    }

    private void Start()
    {
        quitButton.onClick.AddListener(QuitClick);
        // The lobby button leaves the room the same way as the quit button.
        LobbyButton.onClick.AddListener(QuitClick);
        clearBetBtn.onClick.AddListener(() => { SELLARIOAndarBaharBetsystem.Instance.ClearButtonClicked(); });
        doubleBetBtn.onClick.AddListener(() => { SELLARIOAndarBaharBetsystem.Instance.DoubleButtonClicked(); });

        usernameTxt.text = "Welcome," + DataManager.Instance.userName;
    }
    public void QuitClick()
    {
        // Tells the server the user is leaving this game's room before the scene changes.
        JSONObject sendData = new JSONObject();
        sendData.AddField("gameName", DataManager.Instance.andarbahar);
        sendData.AddField("userId", DataManager.Instance.id);
        TestSocketIO.Instance.SendData("leaveRoom", sendData);
        // Loads through JSSceneLoader when it exists so the scene comes from the "manu" bundle;
        // otherwise it loads the built-in scene by name.
        if (JSSceneLoader.Instance != null)
        {
            JSSceneLoader.Instance.LoadScene("manu", "Main");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        }
    }

    /// <summary>
    /// t is the time already elapsed in the round, so a late joiner sees the clock partway through.
    /// </summary>
    internal void SetRoundTimerAndStartClock(float t, float totalTime)
    {
        timer = t;
        TotalTime = totalTime;
        StartGameTimer();
    }

    internal void StartGameTimer()
    {
        if (gameTimer != null)
        {
            StopCoroutine(gameTimer);
        }
        gameTimer = StartCoroutine(Timer());
    }

    IEnumerator Timer()
    {
        isNoMoreBet = isLastChace = true;
        // Post-increment: CurrentTime takes the old TotalTime and TotalTime grows by one, so each
        // start of Timer adds a second to the countdown. With TotalTime 20 and timer 5, the first
        // frame shows about 21 - 5.02 = 15.98, shown as "15".
        float CurrentTime = TotalTime++;
        while (CurrentTime > 0)
        {
            timer += Time.deltaTime;
            CurrentTime = TotalTime - timer;
            // The cast truncates, so 10.9 seconds shows as "10".
            TimerText.text = ((int)CurrentTime).ToString("00");
            // Bands are checked from the lowest: at or below 1 the text is blanked, 1 to 6 betting
            // is closed, 6 to 11 the last-chance banner shows, 11 and above betting is open.
            if (CurrentTime <= 1)
            {
                TimerText.text = "";
            }
            else if (CurrentTime < 6)
            {
                BetButtonActions(false);
                IsBettingStart = false;
                SELLARIOAndarBaharBetsystem.Instance.SetBettingAreaAction(false);
                if (isNoMoreBet)
                {
                    SetErrorMsg1("No More Bets");
                    // Pending bets are sent once, together with the "No More Bets" banner, right
                    // after betting closes.
                    SELLARIOAndarBaharBetsystem.Instance.PlaceBetCall();
                    isNoMoreBet = false;
                }
            }
            else if (CurrentTime < 11)
            {
                if (isLastChace)
                {
                    SetErrorMsg1("Last Chance");
                    isLastChace = false;
                }
            }
            else
            {
                BetButtonActions(true);
                IsBettingStart = true;
            }
            yield return null;
        }
    }

    void FindCardAndNumber(Image card, Image number, string cardString, string numberString)
    {
        card.sprite = FindColorCard(cardString);
        number.sprite = FindNumberCard(cardString, numberString);
    }


    /// <summary>
    /// Any text other than the four suit names falls back to the clubs sprite.
    /// </summary>
    Sprite FindColorCard(string colorWord)
    {
        if (colorWord == "clubs")
        {
            return colorSprite[0];
        }
        else if (colorWord == "hearts")
        {
            return colorSprite[1];
        }
        else if (colorWord == "spades")
        {
            return colorSprite[2];
        }
        else if (colorWord == "diamonds")
        {
            return colorSprite[3];
        }
        return colorSprite[0];
    }

    /// <summary>
    /// Picks the black or red rank list by suit. A maps to 1 and J, Q, K to 11, 12, 13; other
    /// values are parsed as numbers, so "7" gives index 7, and int.Parse throws FormatException on
    /// text that is not a number.
    /// </summary>
    Sprite FindNumberCard(string colorWord, string numberWord)
    {
        if (colorWord == "clubs" || colorWord == "spades")
        {
            if (numberWord == "A")
            {
                return blackNumber[1];
            }
            else if (numberWord == "J")
            {
                return blackNumber[11];
            }
            else if (numberWord == "Q")
            {
                return blackNumber[12];
            }
            else if (numberWord == "K")
            {
                return blackNumber[13];
            }
            return blackNumber[int.Parse(numberWord)];
        }
        else if (colorWord == "hearts" || colorWord == "diamonds")
        {
            if (numberWord == "A")
            {
                return redNumber[1];
            }
            else if (numberWord == "J")
            {
                return redNumber[11];
            }
            else if (numberWord == "Q")
            {
                return redNumber[12];
            }
            else if (numberWord == "K")
            {
                return redNumber[13];
            }
            return redNumber[int.Parse(numberWord)];
        }
        return blackNumber[0];
    }

    internal void SetLastResults(JSONObject data)
    {
        // Entries are read from index 3 down to 0 and appended, so the lists hold them in reverse
        // server order; entries are added to what the lists already contain.
        for (int i = 3; i >= 0; i--)
        {
            // Each entry has the form value-suit|side, for example "K-hearts|andar"; ToString
            // keeps the JSON quotes, so they are stripped before splitting.
            string[] dataArray = data.GetField("gamelastdata")[i].ToString().Replace("\"", "").Split('|');
            string[] modifyData = dataArray[0].Split('-');
            cardStringList.Add(modifyData[1]);
            numberStringList.Add(modifyData[0]);
            abStringList.Add(dataArray[1]);
        }
        DisplayLastData();
    }
    internal void DisplayLastData()
    {
        // Iterates over cardsList, so the string lists need at least as many entries as there are
        // slots; a side other than "andar" or "bahar" leaves that marker sprite unchanged.
        for (int i = 0; i < cardsList.Count; i++)
        {
            FindCardAndNumber(cardsList[i], numbersList[i], cardStringList[i], numberStringList[i]);
            if (abStringList[i] == "andar")
            {
                abList[i].sprite = abSprites[0];
            }
            else if (abStringList[i] == "bahar")
            {
                abList[i].sprite = abSprites[1];
            }
        }
    }

    internal void ResetCards()
    {
        winningPopup.SetActive(false);

        andarWinningObj.gameObject.SetActive(false);
        baharWinningObj.gameObject.SetActive(false);

        lastHistoryCard.gameObject.SetActive(false);
        lastHistroyNumber.gameObject.SetActive(false);

        houseCardImage.gameObject.SetActive(false);
        houseCardNumberImage.gameObject.SetActive(false);

        andarCardImage.gameObject.SetActive(false);
        andarCardNumberImage.gameObject.SetActive(false);

        baharCardImage.gameObject.SetActive(false);
        baharCardNumberImage.gameObject.SetActive(false);
    }

    internal void SetHouseCard(string cardString, string numberString)
    {
        // Only the strings are stored here; sprites are assigned when ShowHouseCard runs.
        houseCardString = cardString;
        houseCardNumberString = numberString;
        cardAnimation.Play("HouseCardAnimation");
    }

    internal void ShowHouseCard()
    {
        // Clears the previous round's result so CardThrow shows no winner until new values arrive.
        winAmount = 0;
        isGameEnd = false;
        FindCardAndNumber(houseCardImage, houseCardNumberImage, houseCardString, houseCardNumberString);
        // The house card is also mirrored into the last-history slot.
        FindCardAndNumber(lastHistoryCard, lastHistroyNumber, houseCardString, houseCardNumberString);
        houseCardImage.gameObject.SetActive(true);
        houseCardNumberImage.gameObject.SetActive(true);
        lastHistoryCard.gameObject.SetActive(true);
        lastHistroyNumber.gameObject.SetActive(true);
        SELLARIOAndarBaharBetsystem.Instance.SetRoundAndAreaAction();
    }

    internal void ShowCardThorw(JSONObject data)
    {
        if (showCard != null)
        {
            StopCoroutine(showCard);
        }
        showCard = StartCoroutine(CardThrow(data));
    }


    IEnumerator CardThrow(JSONObject data)
    {
        int counter = 0, andar = 0, bahar = 0;
        // Loops until as many cards have been dealt as both lists hold together, one card per
        // second.
        while (data.GetField("andarCards").Count + data.GetField("baharCards").Count != counter)
        {
            if (SELLARIOAndarBaharBetsystem.Instance.currentRound == 1)
            {
                // In round 1 even steps deal Andar, so Andar goes first: with two Andar cards and
                // one Bahar card the order is andar[0], bahar[0], andar[1]. Round 2 swaps this so
                // Bahar goes first; in any other round the counter advances and no card is dealt.
                if (counter % 2 == 0)
                {
                    SetAndarCard(data.GetField("andarCards")[andar].GetField("suit").ToString().Replace("\"", ""), data.GetField("andarCards")[andar].GetField("value").ToString().Replace("\"", ""));
                    andar++;
                }
                else
                {
                    SetBaharCard(data.GetField("baharCards")[bahar].GetField("suit").ToString().Replace("\"", ""), data.GetField("baharCards")[bahar].GetField("value").ToString().Replace("\"", ""));
                    bahar++;
                }
            }
            else if (SELLARIOAndarBaharBetsystem.Instance.currentRound == 2)
            {
                if (counter % 2 != 0)
                {
                    SetAndarCard(data.GetField("andarCards")[andar].GetField("suit").ToString().Replace("\"", ""), data.GetField("andarCards")[andar].GetField("value").ToString().Replace("\"", ""));
                    andar++;
                }
                else
                {
                    SetBaharCard(data.GetField("baharCards")[bahar].GetField("suit").ToString().Replace("\"", ""), data.GetField("baharCards")[bahar].GetField("value").ToString().Replace("\"", ""));
                    bahar++;
                }
            }
            counter++;
            yield return new WaitForSeconds(1);
        }

        // isGameEnd, winningSide and winAmount are set by other code while cards are dealt; any
        // side other than "andar" lights the Bahar banner.
        if (isGameEnd)
        {
            if (winningSide == "andar")
            {
                andarWinningObj.gameObject.SetActive(true);
            }
            else
            {
                baharWinningObj.gameObject.SetActive(true);
            }
        }

        if (isGameEnd)
        {
            // The win popup appears only for a positive payout, but the reset is scheduled either
            // way.
            if (winAmount > 0)
            {
                winningTxt.text = winAmount.ToString();
                winningPopup.SetActive(true);
            }
            Invoke(nameof(ResetAfterWin), 3.0f);
        }
    }

    internal void ResetAfterWin()
    {
        // Dropping the oldest entry and adding the round's house card and winner keeps the strip
        // the same length.
        cardStringList.RemoveAt(0);
        numberStringList.RemoveAt(0);
        abStringList.RemoveAt(0);

        cardStringList.Add(houseCardString);
        numberStringList.Add(houseCardNumberString);
        abStringList.Add(winningSide);

        SELLARIOAndarBaharBetsystem.Instance.ClearOnGameOver();
        ResetCards();
        DisplayLastData();
    }

    internal void SetAndarCard(string cardString, string numberString)
    {
        // One image pair serves each side, so every new card replaces the previous one on that
        // side.
        andarCardString = cardString;
        andarCardNumberString = numberString;
        cardAnimation.Play("AndarCardAnimation");
    }
    internal void SetBaharCard(string cardString, string numberString)
    {
        baharCardString = cardString;
        baharCardNumberString = numberString;
        cardAnimation.Play("BaharCardAnimation");
    }

    internal void ShowAndarCard()
    {
        FindCardAndNumber(andarCardImage, andarCardNumberImage, andarCardString, andarCardNumberString);
        andarCardImage.gameObject.SetActive(true);
        andarCardNumberImage.gameObject.SetActive(true);
    }
    internal void ShowBaharCard()
    {
        FindCardAndNumber(baharCardImage, baharCardNumberImage, baharCardString, baharCardNumberString);
        baharCardImage.gameObject.SetActive(true);
        baharCardNumberImage.gameObject.SetActive(true);
    }


    /// <summary>
    /// Two separate banner channels let two messages show at the same time without replacing each
    /// other.
    /// </summary>
    internal void SetErrorMsg1(string errorMsg)
    {
        ErrorTxt1.text = errorMsg;
        ErrorMsg1Animation.Play("ErrorMsgAnimation");
    }
    internal void SetErrorMsg2(string errorMsg)
    {
        ErrorTxt2.text = errorMsg;
        ErrorMsg2Animation.Play("ErrorMsgAnimation");
    }
    internal void BetButtonActions(bool isAction)
    {
        clearBetBtn.interactable = isAction;
        doubleBetBtn.interactable = isAction;
    }

    public void LoadNewHistory(string TotalAmount, string TotalWin, string handId)
    {
        GameObject obj = Instantiate(HistoryPrefeb);
        // Setting parent this way keeps world scale, so the local scale is reset to 1 afterwards;
        // SetAsFirstSibling places the newest row at the top.
        obj.transform.parent = PositionHistory.transform;
        obj.transform.SetAsFirstSibling();
        obj.transform.localScale = new Vector3(1, 1, 1);
        // Rows are numbered from 1 in the order they are added during this session.
        Counter++;
        // The prefab must have a Text on each of its first four children: serial number, hand id,
        // amount and win.
        obj.transform.GetChild(0).GetComponent<Text>().text = "" + Counter;
        obj.transform.GetChild(1).GetComponent<Text>().text = handId;
        obj.transform.GetChild(2).GetComponent<Text>().text = TotalAmount ;
        obj.transform.GetChild(3).GetComponent<Text>().text = TotalWin ;

    }

}
