/*
 * Handles one bet spot on a roulette table. Tapping or holding the spot places a chip of the
 * selected value, and pressing or releasing it lights the numbers the spot covers. BetAddclick
 * checks the betting window, a 5000 cap per spot and the player's credit, then deducts the chip
 * from DataManager's credit. It then either creates a coin on the spot or adds to the coin already
 * there, filling the coin's BetCoinsR with its stake, covered numbers and bet name, and informs
 * RouletteGM through BetPlaceed and TotalUpdate. The highlights live in BetsystemR's SelectObject
 * and selectObjectZero arrays, which all spots share.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RoulletGreen
{
    /// <summary>
    /// One component per clickable spot. Its Inspector flags, together with i or ButtonNumber,
    /// decide which numbers the spot covers. Start fetches a Button and a HoldClickableButton from
    /// this object and uses them without a null check, so both must be present. Spots flagged
    /// IsOtherButton also need an Image, because the pointer handlers swap its sprite.
    /// </summary>
    public class BetButtonsR : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Header("---------------Number Buttons -------------------")]
        public BetsystemR betsystem;
        /// <summary>
        /// BetAddclick tests these kind flags in the order Zero, Number, Side, DownSide, Center,
        /// Row, SixLine, Other, and the first true one decides the stake. The pointer handlers test
        /// each flag with a separate if. A spot with two flags set would therefore stake as one
        /// kind but highlight both, so set only one flag per spot.
        /// </summary>
        public bool IsZerobutton;
        public bool IsNumberButton;
        public bool IsSideButton;
        public bool IsDownSideButton;
        public bool IsCenterSellect;
        public bool IsRowSellect;
        public bool IsSixLine;
        /// <summary>
        /// Lowest number covered by a number-type spot, and also used directly as an index into
        /// betsystem.SelectObject. The other covered numbers are offsets +1 to +5 from it, so i
        /// plus the largest offset the kind uses must stay inside that array.
        /// </summary>
        public int i;

        [Header("---------------Other button----------------------")]
        public bool IsOtherButton;
        /// <summary>
        /// Picks the variant for zero spots (1 to 5) and for outside spots (1 to 12: three columns,
        /// 1-12, 13-24, 25-36, Low, High, Odd, Even, Red, Black). Any other value still takes the
        /// chip and credit, but leaves the coin's stake, numbers and name as the prefab had them.
        /// </summary>
        public int ButtonNumber;

        [Header("---------------Button Click-----------------------")]
        public Button CurrentButton;
        /// <summary>
        /// The coin instantiated on this spot by the first accepted chip. Null means the spot holds
        /// no chip yet, which sends BetAddclick down the create path instead of the top-up path.
        /// This script only ever assigns it.
        /// </summary>
        public GameObject PoistionObj;
        /// <summary>
        /// Total staked on this spot, shown on the coin's label and checked against the 5000 cap.
        /// It is reset to 0 when a new coin is created and grows by each chip after that. Example:
        /// chips of 10, 10 and 50 give 70.
        /// </summary>
        public float Amount;
        /// <summary>
        /// Sprite shown on an outside spot while it is pressed; emptyObject is restored on release.
        /// This is not the same as betsystem.SelectObject, which is the array of number highlights.
        /// </summary>
        public Sprite SelectObject;
        public Sprite emptyObject;
        /// <summary>
        /// Raises OnHoldClicked while the spot is held. It is looked up again in Start, replacing
        /// any serialized reference.
        /// </summary>
        [SerializeField] private HoldClickableButton _button;


        /// <summary>
        /// Wires both input paths to the same BetAddclick, so a plain click and each hold event
        /// each try to place one chip. The subscriptions are made once and never removed here.
        /// </summary>
        void Start()
        {
            CurrentButton = GetComponent<Button>();
            _button = GetComponent<HoldClickableButton> ();
            _button.OnHoldClicked += OnHoldClicked;
            CurrentButton.onClick.AddListener(BetAddclick);
        }

        /// <summary>
        /// Lets the argument-free hold event reuse the click logic unchanged, including all of its
        /// checks.
        /// </summary>
        void OnHoldClicked()
        {
            BetAddclick ();
        }

        //******  Bet Button click *******//
        public void BetAddclick()
        {
            // While RouletteGM reports betting closed or its timer flag set, no chip is taken,
            // nothing changes on the spot and no message is shown.
            if(RouletteGM.Instance.closeBetTime || RouletteGM.Instance.TimerControl)
            {
                return;
            }
            // Per-spot cap: the chip is refused when this spot's Amount plus the chip would exceed
            // 5000. Example: with 4800 here, a 500 chip gives 5300 and is refused with the limit
            // hint, and no credit is taken. A 200 chip gives exactly 5000 and is accepted.
            if((Amount+betsystem.CurrentBetAmount) > 5000)
            {
                // Shows the limit message from HintManager in RouletteGM's shared error label.
                RouletteGM.Instance.CreditError.text = HintManager.Instance.MaxBetLimite;
                RouletteGM.Instance.CreditError.gameObject.SetActive(true);
            }
            else
            {
            // Compares the chip value, not the spot total, with the remaining credit. A chip of
            // 100 against 80 credit is refused with a message. A chip of 100 against exactly 100
            // credit passes and leaves 0.
            if (betsystem.CurrentBetAmount > DataManager.Instance.creditPoint)
            {
                RouletteGM.Instance.CreditError.text = "Not Enough Credit Points !!";
                RouletteGM.Instance.CreditError.gameObject.SetActive(true);

            }
            else
            {
            // Credit is charged before any coin is placed or updated. The int cast truncates
            // toward zero, so a fractional chip such as 2.5 charges 2.
            DataManager.Instance.creditPoint -= (int)betsystem.CurrentBetAmount;
            // Refreshes the on-screen balance with two decimals; 1250 shows as 1250.00.
            RouletteGM.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("0.00");
            
            // Starts RouletteGM's betting zoom only when the saved preference string is exactly
            // "on" and RouletteGM does not already flag an animation as triggered.
            if(PlayerPrefs.GetString("ZoomAnimation") =="on" && !RouletteGM.Instance.isAnimationTrigger)
            			    {
            			        RouletteGM.Instance.BettingAnimation(false);
            			    }
            // A second timer check made after the credit update. When TimerControl is set at this
            // point, the method returns before any coin is created or topped up.
            if (RouletteGM.Instance != null && RouletteGM.Instance.TimerControl)
            {
                return;
            }

            // A chip prefab must be selected; with none, no coin is created or topped up.
            // closeBetTime is also checked again here.
            if (betsystem.CurrentCoinSelect != null && !RouletteGM.Instance.closeBetTime)
            {
                // The coin sound plays on both the create path and the top-up path.
                SoundManager.Instance.CoinSoundPlay();
                // Create path: this spot has no coin yet, so one is spawned, linked and filled
                // with the bet's numbers.
                if (PoistionObj == null)
                {
                    // Closes the previous result animation through the BetsystemR singleton,
                    // unless that instance reports isResetAnimation.
                    if(!BetsystemR.Instance.isResetAnimation)
                    {
                        BetsystemR.Instance.ResultAnimationClose();
                    }
                    // Clears any earlier stake so the new coin's label starts from this chip
                    // alone.
                    Amount = 0.0f;
                    // Spawns the selected chip prefab at the spot's world position; the position
                    // is replaced once the coin is parented below.
                    GameObject coin = Instantiate(betsystem.CurrentCoinSelect, gameObject.transform.position, Quaternion.identity);
                    // Adds the chip to the table total kept on BetsystemR. RouletteGM keeps a
                    // separate total, which is raised further down.
                    betsystem.TotalAmoutOnTable += betsystem.CurrentBetAmount;

                    // Parents the coin under this spot's direct child named "Text", so the spot
                    // needs such a child for the local placement below to be relative to it.
                    coin.transform.parent = gameObject.transform.Find("Text");
                    PoistionObj = coin;
                    // Centres the coin on that child and scales it by 1.5. Both values are local,
                    // so they depend on the parent set just above, and this order of lines
                    // matters.
                    coin.transform.localPosition = new Vector3(0, 0, 0);
                    coin.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    // After the reset above, Amount now equals this single chip.
                    Amount += betsystem.CurrentBetAmount;
                    // The coin prefab's first child must carry a UI Text, which shows the spot's
                    // Amount; a 25 chip shows "25".
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = Amount.ToString();
                    // Links the coin back to this spot's GameObject, this script and the prefab it
                    // came from, so BetCoinsR can reach the spot later.
                    coin.GetComponent<BetCoinsR>().Current = gameObject;
                    coin.GetComponent<BetCoinsR>().betButton = this;
                    coin.GetComponent<BetCoinsR>().Prefeb = betsystem.CurrentCoinSelect;
                    // Raises RouletteGM's bet total by the chip, then calls TotalUpdate so its
                    // display follows the new sum.
                    RouletteGM.Instance.TotalAountOfBet += betsystem.CurrentBetAmount;
                    RouletteGM.Instance.TotalUpdate();
                    // Sets the OK-bet animation flag before starting BetAnimation.
                    RouletteGM.Instance.OkBetAniStart = true;
                    RouletteGM.Instance.BetAnimation();
                    // Once a chip is on the table, hides the parent of the replace-bet button and
                    // shows the OK-bet button.
                    RouletteGM.Instance.ReplaceBetButton.transform.parent.gameObject.SetActive(false);
                    RouletteGM.Instance.OkBet.gameObject.SetActive(true);
                    // Reports the new coin and the chip value to RouletteGM. This happens before
                    // the coin's BetOnNumber and BetSetName are filled in below.
                    RouletteGM.Instance.BetPlaceed(coin.GetComponent<BetCoinsR>(), betsystem.CurrentBetAmount);
                    // Zero spots use fixed number sets chosen by ButtonNumber rather than i.
                    // Variant 1 covers {37}, 2 covers {37, 0}, 3 covers {0, 1}, 4 covers {37, 3}
                    // and 5 covers {37, 0, 2}.
                    if (IsZerobutton)
                    {
                        if (ButtonNumber == 1)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[1];
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = 37;
                            PoistionObj.GetComponent<BetCoinsR>().BetSetName = "StraightUp";
                        }
                        else if (ButtonNumber == 2)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = 37;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = 0;
                            PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Split";
                        }
                        else if (ButtonNumber == 3)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = 0;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = 1;
                            PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Split";
                        }
                        else if (ButtonNumber == 4)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = 37;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = 3;
                            PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Split";
                        }
                        else if (ButtonNumber == 5)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                            // Variant 5 is the only three-number zero set, and it is named "Tiro"
                            // rather than "Split".
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[3];
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = 37;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = 0;
                            PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = 2;
                            PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Tiro";
                        }
                    }

                    else if (IsNumberButton)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "StraightUp";
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[1];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                    }
                    else if (IsSideButton)
                    {
                        // Split with the next number up; i = 4 covers {4, 5}.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Split";
                    }
                    else if (IsDownSideButton)
                    {
                        // Split with the number three higher; i = 4 covers {4, 7}.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 3;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Split";
                    }
                    else if (IsCenterSellect)
                    {
                        // Corner of four numbers starting at i; i = 4 covers {4, 5, 7, 8}.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[4];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 3;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[3] = i + 4;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Corner";
                    }
                    else if (IsRowSellect)
                    {
                        // Street of three consecutive numbers; i = 4 covers {4, 5, 6}.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[3];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 2;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Street";
                    }
                    else if (IsSixLine)
                    {
                        // Six consecutive numbers starting at i; i = 4 covers 4 through 9.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[6];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 2;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[3] = i + 3;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[4] = i + 4;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[5] = i + 5;
                        PoistionObj.GetComponent<BetCoinsR>().BetSetName = "SixLine";
                    }
                    else if (IsOtherButton)
                    {
                        // Outside bets. Each case fills BetOnNumber from a loop bounded by
                        // betsystem.SelectObject.Length, but the array size is fixed at 12 or 18.
                        // That highlight array must therefore be sized so each loop yields exactly
                        // that many numbers; 37 entries (indices 0 to 36) does.
                        switch (ButtonNumber)
                        {
                            case 1:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Column";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                int I = 0;
                                // Column starting at 1 in steps of 3; with 37 entries, j runs 1,
                                // 4, 7 up to 34, exactly 12 values.
                                for (int j = 1; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;

                            case 2:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Column";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                // Column starting at 2: 2, 5 up to 35.
                                for (int j = 2; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 3:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Column";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                // Column starting at 3: 3, 6 up to 36.
                                for (int j = 3; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 4:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "1-12";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                // The bound is Length - 24, so with 37 entries the loop stops
                                // before 13 and writes 1 to 12.
                                for (int j = 1; j < betsystem.SelectObject.Length - 24; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 5:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "13-24";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                // Runs from 13 up to Length - 12 exclusive, which is 13 to 24 with
                                // 37 entries.
                                for (int j = 13; j < betsystem.SelectObject.Length - 12; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 6:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "25-36";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                // Runs from 25 to the last index, which is 25 to 36 with 37
                                // entries.
                                for (int j = 25; j < betsystem.SelectObject.Length; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 7:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Low";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                // Length - 18 is 19 with 37 entries, so the loop writes 1 to 18.
                                for (int j = 1; j < betsystem.SelectObject.Length - 18; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 8:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "High";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                // Writes 19 to 36 with 37 entries, filling all 18 slots.
                                for (int j = 19; j < betsystem.SelectObject.Length; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 9:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Odd";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                // Odd numbers 1, 3 up to 35, which is 18 values with 37 entries; 0
                                // is never included.
                                for (int j = 1; j < betsystem.SelectObject.Length; j += 2)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 10:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Even";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                // Even numbers 2, 4 up to 36; starting at 2 keeps 0 out.
                                for (int j = 2; j < betsystem.SelectObject.Length; j += 2)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 11:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Red";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                // Copies the first 18 entries of RouletteGM.RedText, so that array
                                // must hold at least 18 numbers.
                                for (int j = 0; j < 18; j++)
                                {
                                    if(RouletteGM.Instance != null)
                                    {
                                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = RouletteGM.Instance.RedText[j];
                                    }
                                    I++;
                                }
                                break;
                            case 12:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin = betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetSetName = "Black";
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                // Works like the red case, but copies from RouletteGM.WhiteText
                                // for the "Black" bet.
                                I = 0;
                                for (int j = 0; j < 18; j++)
                                {
                                    if(RouletteGM.Instance != null)
                                    {
                                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = RouletteGM.Instance.WhiteText[j];
                                        }
                                    I++;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Top-up path: the spot already has a coin, so the chip is added to it instead
                    // of spawning another. Amount, both table totals and the label each grow by
                    // the chip. Example: a 10 coin topped up with 25 shows 35.
                    Amount += betsystem.CurrentBetAmount;
                    betsystem.TotalAmoutOnTable += betsystem.CurrentBetAmount;
                    PoistionObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = Amount.ToString();
                    
                    RouletteGM.Instance.TotalAountOfBet += betsystem.CurrentBetAmount;
                    RouletteGM.Instance.TotalUpdate();

                    // Reports the existing coin with only this chip's value, so RouletteGM gets
                    // one call per chip rather than the spot total.
                    RouletteGM.Instance.BetPlaceed(PoistionObj.GetComponent<BetCoinsR>(), betsystem.CurrentBetAmount);
                    // Zero spots only add to AmountofCoin; the covered numbers set when the coin
                    // was created are kept.
                    if (IsZerobutton)
                    {
                        if (ButtonNumber == 1)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        }
                        else if (ButtonNumber == 2)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        }
                        else if (ButtonNumber == 3)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        }
                        else if (ButtonNumber == 4)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        }
                        else if (ButtonNumber == 5)
                        {
                            PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        }
                    }

                    else if (IsNumberButton)
                    {
                        // For the other kinds, the stake grows by the chip and BetOnNumber is
                        // rebuilt with the same numbers as at creation. BetSetName is not written
                        // again.
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[1];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                    }
                    else if (IsSideButton)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                    }
                    else if (IsDownSideButton)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[2];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 3;
                    }
                    else if (IsCenterSellect)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[4];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 3;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[3] = i + 4;
                    }
                    else if (IsRowSellect)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[3];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 2;
                    }
                    else if (IsSixLine)
                    {
                        PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[6];
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[0] = i;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[1] = i + 1;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[2] = i + 2;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[3] = i + 3;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[4] = i + 4;
                        PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[5] = i + 5;
                    }
                    else if (IsOtherButton)
                    {
                        // Shared write index for the rebuild loops below, which each reset it. The
                        // rebuilds use the same bounds as the create path, so the same
                        // SelectObject size rule applies.
                        int I = 0;
                        switch (ButtonNumber)
                        {
                            case 1:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 1; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;

                            case 2:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 2; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 3:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 3; j < betsystem.SelectObject.Length; j += 3)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 4:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 1; j < betsystem.SelectObject.Length - 24; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 5:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 13; j < betsystem.SelectObject.Length - 12; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 6:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[12];
                                I = 0;
                                for (int j = 25; j < betsystem.SelectObject.Length; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 7:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 1; j < betsystem.SelectObject.Length - 18; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 8:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 19; j < betsystem.SelectObject.Length; j++)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 9:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 1; j < betsystem.SelectObject.Length; j += 2)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 10:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 2; j < betsystem.SelectObject.Length; j += 2)
                                {
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = j;
                                    I++;
                                }
                                break;
                            case 11:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 0; j < 18; j++)
                                {
                                    // Copies the first 18 RedText entries again, reading
                                    // RouletteGM.Instance directly with no null check.
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = RouletteGM.Instance.RedText[j];
                                    I++;
                                }
                                break;
                            case 12:
                                PoistionObj.GetComponent<BetCoinsR>().AmountofCoin += betsystem.CurrentBetAmount;
                                PoistionObj.GetComponent<BetCoinsR>().BetOnNumber = new int[18];
                                I = 0;
                                for (int j = 0; j < 18; j++)
                                {
                                    // Same rebuild for black, from WhiteText.
                                    PoistionObj.GetComponent<BetCoinsR>().BetOnNumber[I] = RouletteGM.Instance.WhiteText[j];
                                    I++;
                                }
                                break;
                        }
                    }
                }
            }
        	}
        	}
        }

        /// <summary>
        /// Press feedback: lights every number the spot covers by activating the matching highlight
        /// objects, and OnPointerUp turns the same ones off. It checks only the betting window, not
        /// credit or the bet limit.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Nothing lights while betting is closed.
            if (!RouletteGM.Instance.closeBetTime)
            {
                // Zero spots light entries of the separate selectObjectZero array, chosen per
                // variant: 1 lights [0], 2 lights [0, 1], 3 lights [1, 2], 4 lights [0, 4] and 5
                // lights [0, 1, 3].
                if (IsZerobutton)
                {
                    if (ButtonNumber == 1)
                    {
                        betsystem.selectObjectZero[0].SetActive(true);
                    }
                    else if (ButtonNumber == 2)
                    {
                        betsystem.selectObjectZero[0].SetActive(true);
                        betsystem.selectObjectZero[1].SetActive(true);
                    }
                    else if (ButtonNumber == 3)
                    {
                        betsystem.selectObjectZero[1].SetActive(true);
                        betsystem.selectObjectZero[2].SetActive(true);
                    }
                    else if (ButtonNumber == 4)
                    {
                        betsystem.selectObjectZero[0].SetActive(true);
                        betsystem.selectObjectZero[4].SetActive(true);
                    }
                    else if (ButtonNumber == 5)
                    {
                        betsystem.selectObjectZero[0].SetActive(true);
                        betsystem.selectObjectZero[1].SetActive(true);
                        betsystem.selectObjectZero[3].SetActive(true);
                    }
                }

                // Number-type spots light SelectObject[i] plus the same offsets that BetAddclick
                // stores; a corner at i = 4 lights 4, 5, 7 and 8. These are separate ifs, so every
                // flag that is set adds its highlights.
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
                // Outside spots loop with the same bounds as BetAddclick and also switch their own
                // Image to the pressed sprite.
                if (IsOtherButton)
                {
                    if (ButtonNumber == 1)
                    {
                        for (int j = 1; j < betsystem.SelectObject.Length; j += 3)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        // The Image is looked up on every press rather than cached, so it must
                        // stay on this object.
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }
                    if (ButtonNumber == 2)
                    {
                        for (int j = 2; j < betsystem.SelectObject.Length; j += 3)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }
                    if (ButtonNumber == 3)
                    {
                        for (int j = 3; j < betsystem.SelectObject.Length; j += 3)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }
                    if (ButtonNumber == 4)
                    {
                        for (int j = 1; j < betsystem.SelectObject.Length - 24; j++)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 5)
                    {
                        for (int j = 13; j < betsystem.SelectObject.Length - 12; j++)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 6)
                    {
                        for (int j = 25; j < betsystem.SelectObject.Length; j++)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 7)
                    {
                        for (int j = 1; j < betsystem.SelectObject.Length - 18; j++)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 8)
                    {
                        for (int j = 19; j < betsystem.SelectObject.Length; j++)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 9)
                    {
                        for (int j = 1; j < betsystem.SelectObject.Length; j += 2)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 10)
                    {
                        for (int j = 2; j < betsystem.SelectObject.Length; j += 2)
                        {
                            betsystem.SelectObject[j].SetActive(true);
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 11)
                    {
                        for (int j = 0; j < 18; j++)
                        {
                            if(RouletteGM.Instance != null)
                            {
                                // RedText values are used as indices into SelectObject, so each
                                // must be a valid index there.
                                betsystem.SelectObject[RouletteGM.Instance.RedText[j]].SetActive(true);
                            }
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }

                    if (ButtonNumber == 12)
                    {
                        for (int j = 0; j < 18; j++)
                        {
                            if(RouletteGM.Instance != null)
                            {
                                // WhiteText values are used as indices in the same way.
                                betsystem.SelectObject[RouletteGM.Instance.WhiteText[j]].SetActive(true);
                            }
                        }
                        gameObject.GetComponent<Image>().sprite = SelectObject;
                    }
                }
            }
        }

        /// <summary>
        /// Release handler that clears the highlights lit by OnPointerDown and restores emptyObject
        /// on outside spots. It has no closeBetTime check, so a release after betting closes still
        /// clears highlights lit earlier.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            // Zero variants clear the same selectObjectZero entries that the press lit.
            if (IsZerobutton)
            {
                if (ButtonNumber == 1)
                {
                    betsystem.selectObjectZero[0].SetActive(false);
                }
                else if (ButtonNumber == 2)
                {
                    betsystem.selectObjectZero[0].SetActive(false);
                    betsystem.selectObjectZero[1].SetActive(false);
                }
                else if (ButtonNumber == 3)
                {
                    betsystem.selectObjectZero[1].SetActive(false);
                    betsystem.selectObjectZero[2].SetActive(false);
                }
                else if (ButtonNumber == 4)
                {
                    betsystem.selectObjectZero[0].SetActive(false);
                    betsystem.selectObjectZero[4].SetActive(false);
                }
                else if (ButtonNumber == 5)
                {
                    betsystem.selectObjectZero[0].SetActive(false);
                    betsystem.selectObjectZero[1].SetActive(false);
                    betsystem.selectObjectZero[3].SetActive(false);
                }
            }
            // Uses the same offsets from i as the press handler, so the same objects are switched
            // off.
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
            if (IsOtherButton)
            {
                if (ButtonNumber == 1)
                {
                    // The update j += 2, j++ advances j by 3, so this visits 1, 4, 7 and onward,
                    // matching the press loop.
                    for (int j = 1; j < betsystem.SelectObject.Length; j += 2, j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    // Puts back the idle sprite after the column's highlights are cleared.
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 2)
                {
                    // Also steps by 3, starting at 2, matching column 2's press loop.
                    for (int j = 2; j < betsystem.SelectObject.Length; j += 2, j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 3)
                {
                    // Also steps by 3, starting at 3, matching column 3's press loop.
                    for (int j = 3; j < betsystem.SelectObject.Length; j += 2, j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 4)
                {
                    for (int j = 1; j < betsystem.SelectObject.Length - 24; j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 5)
                {
                    for (int j = 13; j < betsystem.SelectObject.Length - 12; j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 6)
                {
                    for (int j = 25; j < betsystem.SelectObject.Length; j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                
                if (ButtonNumber == 7)
                {
                    // Clears 1 up to Length - 18 exclusive, the same low range the press lit.
                    for (int j = 1; j < betsystem.SelectObject.Length-18; j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if (ButtonNumber == 8)
                {
                    for (int j = 19; j < betsystem.SelectObject.Length; j++)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if(ButtonNumber == 9)
                {
                    // Clears the odd indices the press lit, stepping by 2 from 1.
                    for (int j = 1; j < betsystem.SelectObject.Length; j += 2)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if(ButtonNumber == 10)
                {
                    for (int j = 2; j < betsystem.SelectObject.Length; j += 2)
                    {
                        betsystem.SelectObject[j].SetActive(false);
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                // Red and black clear through the RouletteGM lists, skipping each entry when
                // RouletteGM.Instance is null.
                if(ButtonNumber == 11)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        if(RouletteGM.Instance != null)
                        {
                            betsystem.SelectObject[RouletteGM.Instance.RedText[j]].SetActive(false);
                        }
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }

                if(ButtonNumber == 12)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        if(RouletteGM.Instance != null)
                        {
                            betsystem.SelectObject[RouletteGM.Instance.WhiteText[j]].SetActive(false);
                        }
                    }
                    gameObject.GetComponent<Image>().sprite = emptyObject;
                }
            }
        }
    }
}
