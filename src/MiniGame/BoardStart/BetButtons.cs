/*
 * Handles one betting spot on a roulette table UI. Left clicks place a chip or add to it, right
 * clicks remove it while cancel mode is on, and hovering lights up the numbers the spot covers.
 * Each click in BetAddclick passes a chain of gates: cancel mode, StopBetting, BetSet, the
 * per-spot limit, the minimum stake and credit. It then takes the stake from DataManager credit
 * and either spawns a BetCoins chip from betsystem.CurrentCoinSelect or adds to the chip already
 * held in PoistionObj. The spot's flags and the field i choose the numbers written to BetOnNumber
 * and the highlights toggled on hover. After each accepted bet the chip shows its stake, a
 * possible win and a sprite picked from the running Amount.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The pointer interfaces drive both the hover highlights and the IsPointerOver flag that Update
/// reads for right-click removal.
/// </summary>
public class BetButtons : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler
{
    [Header("---------------Number Buttons -------------------")]
    public Betsystem betsystem;
    /// <summary>
    /// BetAddclick and ShowPossibleWin test these flags in an else-if chain, so only the first true
    /// flag counts, in the order zero, number, side, down-side, center, row, six-line. The hover
    /// handlers test each flag in a separate if, so every true flag lights its group.
    /// </summary>
    public bool IsZerobutton;
    public bool IsNumberButton;
    public bool IsSideButton;
    public bool IsDownSideButton;
    public bool IsCenterSellect;
    public bool IsRowSellect;
    public bool IsSixLine;
    /// <summary>
    /// First index of the covered group, used for both BetOnNumber and SelectObject. A corner with
    /// i = 5 covers 5, 6, 8 and 9. A street with i = 7 covers 7, 8 and 9.
    /// </summary>
    public int i=0;

    [Header("---------------Other button----------------------")]
    public bool IsOtherButton;
    /// <summary>
    /// Its meaning depends on the mode: 1 to 3 pick the zero-area groups when IsZerobutton is set,
    /// and 1 to 12 pick the outside bets when IsOtherButton is set.
    /// </summary>
    public int ButtonNumber;

    [Header("---------------Button Click-----------------------")]
    public Button CurrentButton;
    /// <summary>
    /// The chip spawned on this spot; null means no bet is placed here, and most of BetAddclick
    /// branches on it.
    /// </summary>
    public GameObject PoistionObj;
    /// <summary>
    /// Running stake on this spot. It is reset to zero whenever PoistionObj is null, and the limit
    /// checks, the shown amount, the possible win and the chip sprite all use it.
    /// </summary>
    public float Amount;

    [Header("---------------Coin Image-----------------------")]
    public Image coinImg;
    public Image ButtonImage;
    public Sprite[] CoinImgs;

    /// <summary>
    /// Every spot assigns itself in Start, so this refers to whichever spot ran Start last.
    /// </summary>
    public static BetButtons Instance;

    [Header("--------------- New Poision Button--------------------")]
    public bool ISNewPositionButton;
    /// <summary>
    /// Picks which of the four Position arrays this spot uses (0 to 3); other values match no case
    /// and set no numbers or highlights.
    /// </summary>
    public int ISNewPositionButtonCount;
    /// <summary>
    /// These hold SelectObject indices. Each array is copied into BetOnNumber and also used to
    /// light the highlights, so every entry must be a valid index into betsystem.SelectObject.
    /// </summary>
    public int[] Position1st;
    public int[] Position2nd;
    public int[] Position3nd;
    public int[] Position4th;
    /// <summary>
    /// Puts this spot under the 5000 cap and the minimum-of-10 check, and makes a new chip spawn at
    /// scale 1 instead of 1.5.
    /// </summary>
    public bool IsNewPositionNumber;



    /// <summary>
    /// Image on the spawned chip whose sprite DecideCoinImage swaps; it is only set once a chip
    /// exists.
    /// </summary>
    public Image CoinsImg;
    /// <summary>
    /// Set by OnPointerEnter and cleared by OnPointerExit, so a right click only acts on the spot
    /// under the cursor.
    /// </summary>
    bool IsPointerOver;


    /// <summary>
    /// Looks up the Image and Button on this GameObject and wires the button's click to
    /// BetAddclick. Both references are overwritten here even if they were set in the inspector.
    /// </summary>
    public void Start()
    {
        Instance = this;
        ButtonImage = GetComponent<Image>();
        CurrentButton = GetComponent<Button>();
        // Each click runs BetAddclick once; Start must run before any click for the listener to
        // exist.
        CurrentButton.onClick.AddListener(BetAddclick);
    }

    /// <summary>
    /// Polls for a right-button release each frame, since the Button component only forwards left
    /// clicks.
    /// </summary>
    void Update()
    {
        // Both conditions must hold: the right button was released this frame and the pointer is
        // over this spot.
        if (Input.GetMouseButtonUp(1) && IsPointerOver)
        {
            if (RouletteMiniGA.Instance.CancelIsSelect == true)
            {
                // With no chip here, control passes to the table-wide cancel handler; with a chip,
                // the chip handles its own removal.
                if (PoistionObj == null)
                {
                    RouletteMiniGA.Instance.BetCancelButtonClick();
                }
                else
                {
                    PoistionObj.gameObject.GetComponent<BetCoins>().CoinButtomClick();
                }

            }
        }
    }

    /// <summary>
    /// Runs the gates in order and returns at the first failure, before any credit is taken. Only
    /// after all of them pass does it deduct the stake and place or grow the chip, then refresh the
    /// chip's texts and sprite.
    /// </summary>
    public void BetAddclick()
    {
        // In cancel mode a left click never places a bet: it removes this spot's chip if there is
        // one and otherwise does nothing.
        if(RouletteMiniGA.Instance.CancelIsSelect == true)
        {
            if(PoistionObj != null)
            {
                PoistionObj.gameObject.GetComponent<BetCoins>().CoinButtomClick();
            }
            return;
        }


        // Both flags block new bets; they are read from the table controller on every click.
        if (RouletteMiniGA.Instance.StopBetting) return;

        if(RouletteMiniGA.Instance.BetSet)
        {
            return;
        }

        // A spot with no chip starts its limit check from zero, whatever Amount held from an
        // earlier chip.
        if(PoistionObj == null)
        {
            Amount = 0;
        }

        // Number-type spots are capped at 5000 per spot and all others at 50000. With Amount 4900
        // and a stake of 200, num is 5100, so the alert shows and nothing is charged.
        if(IsNumberButton || IsNewPositionNumber)
        {
            // The cap is tested on the sum of what is already here and the new stake, so one click
            // can't push the spot past it.
            float num = Amount + betsystem.CurrentBetAmount;

            if(Amount >5000 || num > 5000)
            {
                NoInternetManager.Instance.AlertPopupActives($"Minimum Limit 5000.");

                return;
            }
        }

        else
        {
            // Same check with the wider cap of 50000 for every non-number spot.
            float num = Amount + betsystem.CurrentBetAmount;

            if (Amount > 50000 || num > 50000)
            {
                NoInternetManager.Instance.AlertPopupActives($"Minimum Limit 50000.");

                return;
            }
        }

        // Every non-number spot needs a stake of at least 10. A number spot needs it only when
        // IsNewPositionNumber is also set, so a plain number spot skips this check.
        if (IsNumberButton == false )
        {
            if(betsystem.CurrentBetAmount < 10)
            {
                NoInternetManager.Instance.AlertPopupActives($"Minimum Allowed bet : 10");

                return;
            }
        }
        else
        {
            if(IsNewPositionNumber == true)
            {
                if(betsystem.CurrentBetAmount < 10)
                {
                    NoInternetManager.Instance.AlertPopupActives($"Minimum Allowed bet : 10");

                    return;
                }
            }
        }




        // Refuses a stake larger than the current credit; the error text is shown on the table and
        // no state changes.
        if (betsystem.CurrentBetAmount > DataManager.Instance.creditPoint)
        {
            RouletteMiniGA.Instance.CreditError.text = "Not Enough Credit Points !!";
            RouletteMiniGA.Instance.CreditError.gameObject.SetActive(true);
            return;
        }
        // Credit is taken here, before the chip prefab is checked, and the score text shows the
        // new balance with two decimals (F2).
        DataManager.Instance.creditPoint -= betsystem.CurrentBetAmount;
        RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");



        // The placement below runs only when a chip prefab is selected in betsystem.
        if (betsystem.CurrentCoinSelect != null)
        {
            SoundManager.Instance.CoinSoundPlay();

            // First bet on this spot: it adds the stake to both table totals, spawns a chip and
            // fills in what the chip covers.
            if (PoistionObj == null)
            {
                // The table controller's total and betsystem's total are both increased by the
                // same stake; both must be kept in step when bets change.
                RouletteMiniGA.Instance.totalAmountInTable = RouletteMiniGA.Instance.totalAmountInTable+ betsystem.CurrentBetAmount;
                RouletteMiniGA.Instance.TotalTextUpdate();
                Amount = 0;
                // The chip is spawned at this spot's position, then parented to the child named
                // "Text" and zeroed locally so it sits centred on the spot.
                GameObject BetAddObj = Instantiate(betsystem.CurrentCoinSelect, gameObject.transform.position, Quaternion.identity);
                betsystem.totalAmountInTable += betsystem.CurrentBetAmount; 
                // If no child named "Text" exists, Find returns null and the chip ends up with no
                // parent.
                BetAddObj.transform.parent = gameObject.transform.Find("Text");
                PoistionObj = BetAddObj;
                BetAddObj.transform.localPosition = new Vector3(0, 0, 0);
                // Spots flagged IsNewPositionNumber keep the chip at its prefab scale; every other
                // spot enlarges it to 1.5.
                if (IsNewPositionNumber) BetAddObj.transform.localScale = new Vector3(1, 1, 1);
                else BetAddObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                // Amount was just set to 0, so after this it equals the first stake.
                Amount += betsystem.CurrentBetAmount;
                BetCoins BetCoinobj = BetAddObj.GetComponent<BetCoins>();

                // The chip keeps a link back to this spot and to the prefab it came from; the
                // table controller's NumberOfBetCoins list holds every chip placed this round.
                BetCoinobj.Current = gameObject;
                BetCoinobj.Prefeb = betsystem.CurrentCoinSelect;
                CoinsImg = BetAddObj.gameObject.GetComponent<Image>();
                RouletteMiniGA.Instance.NumberOfBetCoins.Add(BetCoinobj);


                // Zero-area groups. ButtonNumber 1 covers 0, 1 and 2; ButtonNumber 2 covers 0, 2
                // and 3; ButtonNumber 3 covers 0 to 3. Any other value leaves BetOnNumber and
                // AmountofCoin unset on a new chip.
                if (IsZerobutton)
                {
                    if (ButtonNumber == 1)
                    {
                        BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                        BetCoinobj.BetSetName = "Tiro";
                        BetCoinobj.BetOnNumber = new int[3];
                        BetCoinobj.BetOnNumber[0] = 0;
                        BetCoinobj.BetOnNumber[1] = 1;
                        BetCoinobj.BetOnNumber[2] = 2;
                    }
                    else if (ButtonNumber == 2)
                    {
                        BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                        BetCoinobj.BetSetName = "Tiro";
                        BetCoinobj.BetOnNumber = new int[3];
                        BetCoinobj.BetOnNumber[0] = 0;
                        BetCoinobj.BetOnNumber[1] = 2;
                        BetCoinobj.BetOnNumber[2] = 3;
                    }


                    else if (ButtonNumber == 3)
                    {
                        BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                        BetCoinobj.BetSetName = "Basker";
                        BetCoinobj.BetOnNumber = new int[4];
                        BetCoinobj.BetOnNumber[0] = 0;
                        BetCoinobj.BetOnNumber[1] = 1;
                        BetCoinobj.BetOnNumber[2] = 2;
                        BetCoinobj.BetOnNumber[3] = 3;
                    }

                }
                else if (IsNumberButton)
                {
                    // A single number: the spot's own index i.
                    BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                    BetCoinobj.BetSetName = "StraightUp";
                    BetCoinobj.BetOnNumber = new int[1];
                    BetCoinobj.BetOnNumber[0] = i;
                }
                else if (IsSideButton)
                {
                    // Two side-by-side numbers i and i + 1; with i = 5 that is 5 and 6.
                    BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                    BetCoinobj.BetOnNumber = new int[2];
                    BetCoinobj.BetOnNumber[0] = i;
                    BetCoinobj.BetOnNumber[1] = (i + 1);
                    BetCoinobj.BetSetName = "Split";
                }
                else if (IsDownSideButton)
                {
                    // Two numbers one row apart, i and i + 3; with i = 5 that is 5 and 8.
                    BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                    BetCoinobj.BetOnNumber = new int[2];
                    BetCoinobj.BetOnNumber[0] = i;
                    BetCoinobj.BetOnNumber[1] = (i + 3);
                    BetCoinobj.BetSetName = "Split";
                }
                else if (IsCenterSellect)
                {
                    // Four numbers forming a square from i: i, i + 1, i + 3 and i + 4.
                    BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                    BetCoinobj.BetOnNumber = new int[4];
                    BetCoinobj.BetOnNumber[0] = i;
                    BetCoinobj.BetOnNumber[1] = (i + 1);
                    BetCoinobj.BetOnNumber[2] = (i + 3);
                    BetCoinobj.BetOnNumber[3] = (i + 4);
                    BetCoinobj.BetSetName = "Corner";

                }
                else if (IsRowSellect)
                {
                    // Three consecutive numbers from i; with i = 7 that is 7, 8 and 9.
                    BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                    BetCoinobj.BetOnNumber = new int[3];
                    BetCoinobj.BetOnNumber[0] = i;
                    BetCoinobj.BetOnNumber[1] = (i + 1);
                    BetCoinobj.BetOnNumber[2] = (i + 2);
                    BetCoinobj.BetSetName = "Street";

                }
                else if (IsSixLine)
                {
                    // Six consecutive numbers from i; with i = 1 that is 1 to 6. Unlike the other
                    // branches this adds to AmountofCoin rather than assigning it.
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                    BetCoinobj.BetOnNumber = new int[6];
                    BetCoinobj.BetOnNumber[0] = i;
                    BetCoinobj.BetOnNumber[1] = (i + 1);
                    BetCoinobj.BetOnNumber[2] = (i + 2);
                    BetCoinobj.BetOnNumber[3] = (i + 3);
                    BetCoinobj.BetOnNumber[4] = (i + 4);
                    BetCoinobj.BetOnNumber[5] = (i + 5);
                    BetCoinobj.BetSetName = "SixLine";

                }
                else
                {
                    // Outside bets and the Position-array bets are reached only when none of the
                    // number-grid flags matched.
                    if (IsOtherButton)
                    {

                        // Cases 1 to 12 fill fixed-size arrays from loops over
                        // betsystem.SelectObject.Length. The length must keep each loop to exactly
                        // that many iterations, or the writes go past the array.
                        switch (ButtonNumber)
                        {
                            case 1:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Column";
                                BetCoinobj.BetOnNumber = new int[12];

                                // Column loops step by 3 from 1, 2 or 3. With 37 SelectObject
                                // entries, case 1 writes 1, 4, ..., 34, which is 12 values.
                                int j = 0;
                                for (int k = 1; k < betsystem.SelectObject.Length; k += 3)
                                {
                                    BetCoinobj.BetOnNumber[j] = k;
                                    j++;
                                }
                                break;
                            case 2:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Column";
                                BetCoinobj.BetOnNumber = new int[12];

                                int s = 0;
                                for (int k = 2; k < betsystem.SelectObject.Length; k += 3)
                                {
                                    BetCoinobj.BetOnNumber[s] = k;
                                    s++;
                                }
                                break;
                            case 3:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Column";
                                BetCoinobj.BetOnNumber = new int[12];

                                int m = 0;
                                for (int k = 3; k < betsystem.SelectObject.Length; k += 3)
                                {
                                    BetCoinobj.BetOnNumber[m] = k;
                                    m++;
                                }
                                break;
                            case 4:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "1-12";
                                BetCoinobj.BetOnNumber = new int[12];

                                int n = 0;
                                // Length minus 24 bounds the loop; with 37 entries k runs 1 to 12.
                                for (int k = 1; k < betsystem.SelectObject.Length - 24; k++)
                                {
                                    BetCoinobj.BetOnNumber[n] = k;
                                    n++;
                                }
                                break;
                            case 5:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "13-24";
                                BetCoinobj.BetOnNumber = new int[12];

                                int p = 0;
                                // With 37 entries the bound is 25, so k runs 13 to 24.
                                for (int k = 13; k < betsystem.SelectObject.Length - 12; k++)
                                {
                                    BetCoinobj.BetOnNumber[p] = k;
                                    p++;
                                }
                                break;
                            case 6:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "25-36";
                                BetCoinobj.BetOnNumber = new int[12];

                                int q = 0;
                                // Runs from 25 to the last index; with 37 entries that is 25 to
                                // 36.
                                for (int k = 25; k < betsystem.SelectObject.Length; k++)
                                {
                                    BetCoinobj.BetOnNumber[q] = k;
                                    q++;
                                }
                                break;
                            case 7:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Low";
                                BetCoinobj.BetOnNumber = new int[18];

                                int r = 0;
                                // With 37 entries the bound is 19, so k runs 1 to 18.
                                for (int k = 1; k < betsystem.SelectObject.Length-18; k++)
                                {
                                    BetCoinobj.BetOnNumber[r] = k;
                                    r++;
                                }
                                break;
                            case 8:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "High";
                                BetCoinobj.BetOnNumber = new int[18];

                                int t = 0;
                                // Runs from 19 to the last index; with 37 entries that is 18
                                // values.
                                for (int k = 19; k < betsystem.SelectObject.Length; k++)
                                {
                                    BetCoinobj.BetOnNumber[t] = k;
                                    t++;
                                }
                                break;
                            case 9:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Odd";
                                BetCoinobj.BetOnNumber = new int[18];

                                int u = 0;
                                // Step of 2 from 1; with 37 entries it writes 1, 3, ..., 35, which
                                // is 18 values.
                                for (int k = 1; k < betsystem.SelectObject.Length; k += 2)
                                {
                                    BetCoinobj.BetOnNumber[u] = k;
                                    u++;
                                }
                                break;
                            case 10:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Even";
                                BetCoinobj.BetOnNumber = new int[18];

                                int w = 0;
                                // Step of 2 from 2; with 37 entries it writes 2, 4, ..., 36.
                                for (int k = 2; k < betsystem.SelectObject.Length; k += 2)
                                {
                                    BetCoinobj.BetOnNumber[w] = k;
                                    w++;
                                }
                                break;
                            case 11:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Red";
                                BetCoinobj.BetOnNumber = new int[18];

                                int x = 0;
                                // The 18 numbers are copied from the table controller's RedText
                                // list, which must hold at least 18 entries; x still advances when
                                // the null check skips the write.
                                for (int k = 0; k < 18; k++)
                                {
                                    if(RouletteMiniGA.Instance != null)
                                    {
                                        // Entries are copied as they stand; the same values serve
                                        // as SelectObject indices in the hover handlers.
                                        BetCoinobj.BetOnNumber[x] = RouletteMiniGA.Instance.RedText[k];
                                    }
                                    x++;
                                }
                                break;

                            case 12:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Black";
                                BetCoinobj.BetOnNumber = new int[18];

                                int y = 0;
                                for (int k = 0; k < 18; k++)
                                {
                                    if (RouletteMiniGA.Instance != null)
                                    {
                                        BetCoinobj.BetOnNumber[y] = RouletteMiniGA.Instance.WhiteText[k];
                                    }
                                    y++;
                                }
                                break;
                        }

                    }
                    else if(ISNewPositionButton)
                    {
                        // Each case copies one Position array into BetOnNumber under its own bet
                        // name; the chip's array length matches the source array.
                        switch(ISNewPositionButtonCount)
                        {
                            case 0:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Tiers";
                                BetCoinobj.BetOnNumber = new int[Position1st.Length];

                                int k = 0;
                                // This loop's i is a local that hides the field i, so it counts
                                // through the Position array and does not touch the spot's base
                                // index.
                                for (int i = 0; i < Position1st.Length; i++)
                                {
                                   
                                    BetCoinobj.BetOnNumber[k] = Position1st[i];
                                    k++;
                                }
                            break;
                            case 1:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Orphelins";
                                BetCoinobj.BetOnNumber = new int[Position2nd.Length];

                                int k1 = 0;
                                for (int i = 0; i < Position2nd.Length; i++)
                                {

                                    BetCoinobj.BetOnNumber[k1] = Position2nd[i];
                                    k1++;
                                }
                                break;
                            case 2:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Voisinsdu";
                                BetCoinobj.BetOnNumber = new int[Position3nd.Length];

                                int k2 = 0;
                                for (int i = 0; i < Position3nd.Length; i++)
                                {

                                    BetCoinobj.BetOnNumber[k2] = Position3nd[i];
                                    k2++;
                                }
                                break;
                            case 3:
                                BetCoinobj.AmountofCoin = betsystem.CurrentBetAmount;
                                BetCoinobj.BetSetName = "Zerospiel";
                                BetCoinobj.BetOnNumber = new int[Position4th.Length];

                                int k3 = 0;
                                for (int i = 0; i < Position4th.Length; i++)
                                {

                                    BetCoinobj.BetOnNumber[k3] = Position4th[i];
                                    k3++;
                                }
                            break;
                                

                        }

                    }
                }

                // Sets the chip sprite right after the chip is created, when Amount equals the
                // first stake.
                DecideCoinImage();
            }
            else
            {


                // Repeat bet on an existing chip: Amount and both table totals grow by the stake,
                // and BetOnNumber stays as set when the chip was made.
                Amount += betsystem.CurrentBetAmount;
                RouletteMiniGA.Instance.totalAmountInTable = RouletteMiniGA.Instance.totalAmountInTable + betsystem.CurrentBetAmount;
                RouletteMiniGA.Instance.TotalTextUpdate();
                betsystem.totalAmountInTable += betsystem.CurrentBetAmount;
                // The chip was spawned from a prefab that carries BetCoins; a PoistionObj without
                // that component would make the lines below fail.
                BetCoins BetCoinobj = PoistionObj.GetComponent<BetCoins>();

                // Each branch below only adds the stake to the chip; ButtonNumber 4 and 5 are
                // accepted here although the new-chip path fills no numbers for them.
                if (IsZerobutton)
                {
                    if (ButtonNumber == 1)
                    {
                        BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                        // Only zero-area group 1 marks the chip with doubleZero, and only on a
                        // repeat bet.
                        BetCoinobj.doubleZero = true;
                    }
                    else if (ButtonNumber == 2)
                    {
                        BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                    }
                    else if (ButtonNumber == 3)
                    {
                        BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                    }
                    else if (ButtonNumber == 4)
                    {
                        BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                    }
                    else if (ButtonNumber == 5)
                    {
                        BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                    }
                }
                else if (IsNumberButton)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else if (IsSideButton)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else if (IsDownSideButton)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else if (IsCenterSellect)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else if (IsRowSellect)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else if (IsSixLine)
                {
                    BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                }
                else
                {
                    // Every outside case and every Position case just adds to AmountofCoin; a
                    // ButtonNumber or count outside the listed cases adds nothing to the chip
                    // though credit and totals were already charged.
                    if (IsOtherButton)
                    {
                        switch (ButtonNumber)
                        {
                            case 1:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                                
                                break;
                            case 2:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 3:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 4:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 5:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 6:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 7:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 8:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 9:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 10:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                            case 11:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;

                            case 12:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;

                                break;
                        }

                    }

                    else if (ISNewPositionButton)
                    {
                        switch (ISNewPositionButtonCount)
                        {
                            case 0:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                                break;
                            case 1:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                                break;
                            case 2:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                                break;
                            case 3:
                                BetCoinobj.AmountofCoin += betsystem.CurrentBetAmount;
                                break;
                        }
                    }
                }
                DecideCoinImage();
            }
            // Refreshes both chip labels from Amount; PoistionObj is set by this point in either
            // path, so the child lookups have a chip to read.
            ShowBetAmount();
            ShowPossibleWin();
            // Chooses the sprite again from the updated Amount, which covers the repeat-bet path
            // as well.
            DecideCoinImage();


            
        }
    }

   



    /// <summary>
    /// Lights the SelectObject entries this spot covers, using the same index rules as BetAddclick.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        // The flag is set before the StopBetting return, so right-click removal in Update still
        // works over this spot while betting is stopped.
        IsPointerOver = true;
        if (RouletteMiniGA.Instance.StopBetting) return;



        // Indices here must be valid for betsystem.SelectObject; for grid spots, i plus the
        // largest offset (up to 5) must stay in range.
        if (IsZerobutton)
        {
            if (ButtonNumber == 1)
            {
                betsystem.SelectObject[0].SetActive(true);
                betsystem.SelectObject[1].SetActive(true);
                betsystem.SelectObject[2].SetActive(true);
            }
            else if (ButtonNumber == 2)
            {
                betsystem.SelectObject[0].SetActive(true);
                betsystem.SelectObject[2].SetActive(true);
                betsystem.SelectObject[3].SetActive(true);
            }
            else if (ButtonNumber == 3)
            {
                betsystem.SelectObject[0].SetActive(true);
                betsystem.SelectObject[1].SetActive(true);
                betsystem.SelectObject[2].SetActive(true);
                betsystem.SelectObject[3].SetActive(true);
            }


           
        }
        // Separate ifs rather than else-if: a spot with several flags set lights the union of
        // their groups.
        if (IsNumberButton)
        {
            betsystem.SelectObject[i].SetActive(true);
        }

        if (IsSideButton)
        {
            betsystem.SelectObject[i].SetActive(true);
            betsystem.SelectObject[i + 1].SetActive(true);
        }
        if (IsDownSideButton)
        {
            betsystem.SelectObject[i].SetActive(true);
            betsystem.SelectObject[i + 3].SetActive(true);
        }
        if (IsCenterSellect)
        {
            betsystem.SelectObject[i].SetActive(true);
            betsystem.SelectObject[i + 1].SetActive(true);
            betsystem.SelectObject[i + 3].SetActive(true);
            betsystem.SelectObject[i + 4].SetActive(true);
        }
        if (IsRowSellect)
        {
            betsystem.SelectObject[i].SetActive(true);
            betsystem.SelectObject[i + 1].SetActive(true);
            betsystem.SelectObject[i + 2].SetActive(true);
        }
        if (IsSixLine)
        {
            betsystem.SelectObject[i].SetActive(true);
            betsystem.SelectObject[i + 1].SetActive(true);
            betsystem.SelectObject[i + 2].SetActive(true);
            betsystem.SelectObject[i + 3].SetActive(true);
            betsystem.SelectObject[i + 4].SetActive(true);
            betsystem.SelectObject[i + 5].SetActive(true);
        }

        // The loops mirror the outside-bet loops in BetAddclick, so the lit cells match the
        // numbers the chip records.
        if (IsOtherButton)
        {
            if (ButtonNumber == 1)
            {
                for (int i = 1; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 2)
            {
                for (int i = 2; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 3)
            {
                for (int i = 3; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 4)
            {
                for (int i = 1; i < betsystem.SelectObject.Length - 24; i++)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 5)
            {
                for (int i = 13; i < betsystem.SelectObject.Length - 12; i++)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 6)
            {
                for (int i = 25; i < betsystem.SelectObject.Length; i++)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 7)
            {
                for (int i = 1; i < betsystem.SelectObject.Length - 18; i++)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 8)
            {
                for (int i = 19; i < betsystem.SelectObject.Length; i++)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 9)
            {
                for (int i = 1; i < betsystem.SelectObject.Length; i += 2)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 10)
            {
                for (int i = 2; i < betsystem.SelectObject.Length; i += 2)
                {
                    betsystem.SelectObject[i].SetActive(true);
                }

            }
            if (ButtonNumber == 11)
            {
                // Red and black use the table controller's lists as SelectObject indices, 18
                // entries each.
                for (int i = 0; i < 18; i++)
                {
                    if(RouletteMiniGA.Instance != null)
                    {
                        betsystem.SelectObject[RouletteMiniGA.Instance.RedText[i]].SetActive(true);
                    }
                  
                }
            }
            if (ButtonNumber == 12)
            {
                for (int i = 0; i < 18; i++)
                {
                    if (RouletteMiniGA.Instance != null)
                    {
                        betsystem.SelectObject[RouletteMiniGA.Instance.WhiteText[i]].SetActive(true);
                    }
                   
                }
            }

        }

        // The Position arrays are used directly as SelectObject indices; this loop's i is local
        // and hides the field i.
        if(ISNewPositionButton)
        {
            switch(ISNewPositionButtonCount)
            {
                case 0:
                    for (int i = 0; i < Position1st.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position1st[i]].SetActive(true);
                        }

                    }
                    break;
                case 1:
                    for (int i = 0; i < Position2nd.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position2nd[i]].SetActive(true);
                        }

                    }
                    break;
                case 2:
                    for (int i = 0; i < Position3nd.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position3nd[i]].SetActive(true);
                        }

                    }
                    break;
                case 3:
                    for (int i = 0; i < Position4th.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position4th[i]].SetActive(true);
                        }

                    }
                    break;
                     
            }
            
        }


    }

    /// <summary>
    /// Clears the same highlights OnPointerEnter set. Unlike OnPointerEnter it does not check
    /// StopBetting, so cells lit before betting stopped still turn off.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        IsPointerOver = false;
        // Every group here must match its OnPointerEnter counterpart exactly, or cells stay lit
        // after the pointer leaves.
        if (IsZerobutton)
        {
            if(ButtonNumber == 1)
            {
                betsystem.SelectObject[0].SetActive(false);
                betsystem.SelectObject[1].SetActive(false);
                betsystem.SelectObject[2].SetActive(false);
            }
            else if (ButtonNumber == 2)
            {
                betsystem.SelectObject[0].SetActive(false);
                betsystem.SelectObject[2].SetActive(false);
                betsystem.SelectObject[3].SetActive(false);
            }

            else if (ButtonNumber == 3)
            {
                betsystem.SelectObject[0].SetActive(false);
                betsystem.SelectObject[1].SetActive(false);
                betsystem.SelectObject[2].SetActive(false);
                betsystem.SelectObject[3].SetActive(false);
            }



           
        }

        if (IsNumberButton)
        {
            betsystem.SelectObject[i].SetActive(false);
        }

        if (IsSideButton)
        {
            betsystem.SelectObject[i].SetActive(false);
            betsystem.SelectObject[i + 1].SetActive(false);
        }
        if (IsDownSideButton)
        {
            betsystem.SelectObject[i].SetActive(false);
            betsystem.SelectObject[i + 3].SetActive(false);
        }
        if (IsCenterSellect)
        {
            betsystem.SelectObject[i].SetActive(false);
            betsystem.SelectObject[i + 1].SetActive(false);
            betsystem.SelectObject[i + 3].SetActive(false);
            betsystem.SelectObject[i + 4].SetActive(false);
        }
        if (IsRowSellect)
        {
            betsystem.SelectObject[i].SetActive(false);
            betsystem.SelectObject[i + 1].SetActive(false);
            betsystem.SelectObject[i + 2].SetActive(false);
        }
        if (IsSixLine)
        {
            betsystem.SelectObject[i].SetActive(false);
            betsystem.SelectObject[i + 1].SetActive(false);
            betsystem.SelectObject[i + 2].SetActive(false);
            betsystem.SelectObject[i + 3].SetActive(false);
            betsystem.SelectObject[i + 4].SetActive(false);
            betsystem.SelectObject[i + 5].SetActive(false);
        }

        // Same loop bounds as in OnPointerEnter; changing one without the other leaves stray
        // highlights.
        if (IsOtherButton)
        {
            if(ButtonNumber == 1)
            {
                for (int i = 1; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }
                
            }
            if (ButtonNumber == 2)
            {
                for (int i = 2; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 3)
            {
                for (int i = 3; i < betsystem.SelectObject.Length; i += 3)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 4)
            {
                for (int i = 1; i < betsystem.SelectObject.Length - 24; i++)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 5)
            {
                for (int i = 13; i < betsystem.SelectObject.Length - 12; i++)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 6)
            {
                for (int i = 25; i < betsystem.SelectObject.Length; i++)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 7)
            {
                for (int i = 1; i < betsystem.SelectObject.Length - 18; i++)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 8)
            {
                for (int i = 19; i < betsystem.SelectObject.Length; i++)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 9)
            {
                for (int i = 1; i < betsystem.SelectObject.Length; i += 2)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 10)
            {
                for (int i = 2; i < betsystem.SelectObject.Length; i += 2)
                {
                    betsystem.SelectObject[i].SetActive(false);
                }

            }
            if (ButtonNumber == 11)
            {
                for (int i = 0; i < 18; i++)
                {
                    if (RouletteMiniGA.Instance != null)
                    {
                        betsystem.SelectObject[RouletteMiniGA.Instance.RedText[i]].SetActive(false);
                    }
                   
                }
            }
            if (ButtonNumber == 12)
            {
                for (int i = 0; i < 18; i++)
                {
                    if (RouletteMiniGA.Instance != null)
                    {
                        betsystem.SelectObject[RouletteMiniGA.Instance.WhiteText[i]].SetActive(false);
                    }

                }
            }
        }

        // Turns off the cells listed in the same Position array OnPointerEnter used.
        if (ISNewPositionButton)
        {
            switch (ISNewPositionButtonCount)
            {
                case 0:
                    for (int i = 0; i < Position1st.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position1st[i]].SetActive(false);
                        }

                    }
                    break;
                case 1:
                    for (int i = 0; i < Position2nd.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position2nd[i]].SetActive(false);
                        }

                    }
                    break;
                case 2:
                    for (int i = 0; i < Position3nd.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position3nd[i]].SetActive(false);
                        }

                    }
                    break;
                case 3:
                    for (int i = 0; i < Position4th.Length; i++)
                    {
                        if (RouletteMiniGA.Instance != null)
                        {
                            betsystem.SelectObject[Position4th[i]].SetActive(false);
                        }

                    }
                    break;

            }
        }

    }

    /// <summary>
    /// Picks the chip sprite from the highest threshold Amount reaches: 3000, 1000, 500, 100, 50,
    /// 10 or 5. With Amount 750 it picks Coins[5]. Below 5 the sprite is left as it was.
    /// </summary>
    public void DecideCoinImage()
    {

        // CoinsImg must be set, which happens when the chip is spawned, and the controller's Coins
        // array needs at least 8 entries.
        if (Amount >= 3000)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[7];
        }
        else if (Amount >= 1000)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[6];
        }
        else if (Amount >= 500)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[5];
        }
        else if (Amount >= 100)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[4];
        }
        else if (Amount >= 50)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[3];
        }
        else if (Amount >= 10)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[2];
        }
        else if (Amount >= 5)
        {
            CoinsImg.sprite = RouletteMiniGA.Instance.Coins[1];
        }


    }

    /// <summary>
    /// Writes Amount to the text under the chip's second child; the chip prefab must have that
    /// child layout.
    /// </summary>
    public void ShowBetAmount()
    {
        // Amount is a float written with default formatting, so a stake of 50 shows as "50".
        PoistionObj.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = Amount.ToString();

    }


    /// <summary>
    /// Shows Amount times 36 divided by how many numbers the bet covers, on the text under the
    /// chip's first child, formatted "00.00". A split of 10 shows 10 × 36 / 2 = "180.00"; a
    /// straight-up bet of 1 shows "36.00".
    /// </summary>
    public void ShowPossibleWin()
    {
        // Zero-area groups 1 and 2 divide by 3 and group 3 by 4; ButtonNumber 4 or 5 matches no
        // case and leaves the text unchanged.
        if (IsZerobutton)
        {
            if (ButtonNumber == 1)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (3f)).ToString("00.00");
            }
            else if (ButtonNumber == 2)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (3f)).ToString("00.00");
            }
            else if (ButtonNumber == 3)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (4f)).ToString("00.00");
            }
        }

        else
        {
            // Same flag order as BetAddclick, so the divisor comes from the same branch that chose
            // the covered numbers.
            if (IsNumberButton)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (1f)).ToString("00.00");

            }
            else if (IsSideButton)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (2f)).ToString("00.00");

            }
            else if (IsDownSideButton)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (2f)).ToString("00.00");
            }
            else if (IsCenterSellect)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (4f)).ToString("00.00");
            }
            else if (IsRowSellect)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (3f)).ToString("00.00");

            }
            else if (IsSixLine)
            {
                PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (6f)).ToString("00.00");
            }
            else if (IsOtherButton)
            {
                // Cases 1 to 6 cover 12 numbers and divide by 12, giving 3 × Amount; cases 7 to 12
                // cover 18 and divide by 18, giving 2 × Amount.
                switch (ButtonNumber)
                {
                    case 1:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 2:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 3:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 4:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 5:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 6:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 7:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                    case 8:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                    case 9:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                    case 10:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                    case 11:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                    case 12:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;

                }
            }
            else if(ISNewPositionButton)
            {
                // The divisors are fixed per case (12, 8, 10 and 18) and are not taken from the
                // lengths of the Position arrays. With Amount 10, case 1 shows 10 × 36 / 8 =
                // "45.00".
                switch (ISNewPositionButtonCount)
                {
                    case 0:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (12f)).ToString("00.00");
                        break;
                    case 1:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (8f)).ToString("00.00");
                        break;
                    case 2:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (10f)).ToString("00.00");
                        break;
                    case 3:
                        PoistionObj.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = ((Amount * 36f) / (18f)).ToString("00.00");
                        break;
                   
                }
            }
        }

    }







}
