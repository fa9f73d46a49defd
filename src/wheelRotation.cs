/*
 * Drives one round of a wheel betting game in a Unity scene: it places chip bets, submits tickets
 * to a web API, runs the countdown and spins the marble until it stops on the server's result.
 * Update lowers milli every frame. Ten seconds before zero it locks betting, and at zero it starts
 * the spin and refetches results and balance. The spin runs through marbleRotation, stopRotateFunc
 * and extraRotation, then winCheck when the marble's trigger reaches numPos[resultNum].
 * lastfiveAPI resets milli from the server clock and supplies resultNum. Bets are held in the
 * moneyclass entries, with mainMoney, betMoney and betDouble kept as running totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.EventSystems;

public class wheelRotation : MonoBehaviour
{


   /// <summary>
   /// JSON shapes for JsonUtility. Field names must match the response keys exactly, or the fields
   /// stay at their defaults.
   /// </summary>
   [Serializable]
   public class ticketNum
    {
        public string Ticket_Number;
    }
   [Serializable]
   public class ticketNumarray
    {
        public ticketNum[] SaveTicket_Generatenew2_result;
    }

    public printSorat Print;
    public AudioSource resultSound;
    public AudioSource wheelRotateSound;
    public Animator glow;
    public Animator resultGif;

    /// <summary>
    /// True only during the fixed-speed first phase of a spin. marbleRotation clears it through
    /// stopRotateFunc once endRotate runs out.
    /// </summary>
    public bool rotate;
    /// <summary>
    /// Set by stopRotateFunc. While true, the slowing marble keeps looking for the result slot;
    /// winCheck runs once when it finds it, and then the flag is cleared.
    /// </summary>
    public bool resetOpti;
    private float rotateSpeed;
    /// <summary>
    /// Seconds left in the fixed-speed phase. Update sets it to 3 at the start of each spin, and
    /// wheelFix sets it lower when it joins a spin late.
    /// </summary>
    public float endRotate = 3;
    private float afterRotate;
    private float endRoundFlt;

    public Button repeat;
    public Button clear;
    public Button saveButton;
    public Button deleteButton;

    public GameObject[] highlights;
    public GameObject[] coinmHighlights;
    public Image[] hindi;
    public Image[] English;
    public GameObject marble;
    public GameObject maintouchDis;
    public GameObject touchDisable;
    public GameObject gifScreen;
    public GameObject disableAll;
    public GameObject settingPanel;
    public GameObject reprintObj;
    /// <summary>
    /// Set one second after stopRotateFunc by extraRotation. Until then the marble turns at a
    /// steady rate, and afterwards speed starts to decay.
    /// </summary>
    private bool corouOver;
    public float speed;
    public float betDouble;

    /// <summary>
    /// Guard that makes the ten-second lockout block in Update run once per round. winCheck and a
    /// finished sendInfoAPI set it back to false.
    /// </summary>
    private bool opti;
    private bool endRound;
    public GameObject[] numPos;
    public Button exitButton;

    public TextMeshProUGUI timerText;
    public TextMeshProUGUI mainMoneytext;
    public TextMeshProUGUI betText;
    public TextMeshProUGUI nextDraw;
    public TextMeshProUGUI prevTransaction;
    public TextMeshProUGUI currentdrawid;

  
    /// <summary>
    /// Index of the winning number, parsed from the first record of lastfiveAPI. It indexes numPos,
    /// rotateHelp and glowImage, so all three need an entry for every possible result.
    /// </summary>
    public int resultNum;

    /// <summary>
    /// Compared against 11 and 12 to decide whether keyboard shortcuts and touch unlock are
    /// allowed. timeFunc is the only method here that writes it.
    /// </summary>
    public double timer = 30;
    private bool submitBet;
    public List<int> winingNums = new List<int>();
    GameObject num;
    /// <summary>
    /// Lets lastfiveAPI call Info.results only after its first successful response.
    /// </summary>
    private bool firstFrame = true;

    public float mainMoney;
    public float betMoney;
    public float winMoney;
    public float chipMoney;

    public blinkButton[] glowImage;
    public moneyClass[] moneyclass;
    public info Info;

    /// <summary>
    /// colorthree has zero alpha, so disableGlowFunc makes every glow image transparent. colortwo
    /// is the colour a cleared bet button returns to.
    /// </summary>
    public Color color = new Color(107, 243, 230);
    private Color colortwo = new Color(255, 255, 255, 1);
    private Color colorthree = new Color(255, 255, 255, 0);

    /// <summary>
    /// Remembers the object whose 2D trigger was entered last. marbleRotation compares it with
    /// numPos[resultNum] to decide when the slowing marble has reached the winning slot.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        num = collision.gameObject;
    }

    /// <summary>
    /// Seconds until the next draw. Update counts it down, and lastfiveAPI overwrites it with the
    /// server-computed value. When it drops below zero a spin starts and it is set back to 60 until
    /// the server answers.
    /// </summary>
    public double milli = 30;

    private bool timeBool;

    public GameObject resultScreen;
    public GameObject exitPrompt;

    public DateTime datevalue2, datevalue1;
    /// <summary>
    /// Minute of the last server time seen. wheelFix compares it with the draw time's minute to
    /// decide whether a missed result should be applied at once.
    /// </summary>
    public int localRoundCount;
    /// <summary>
    /// Expected length of a ticket number, taken from the last saved ticket. scanAuto uses it to
    /// know when a scanned entry is complete.
    /// </summary>
    public int ticketNumLength;
    int deviceType;
    public string [] splitArray;

    public Button disableGlow;
    /// <summary>
    /// Set only when Update starts a spin itself. Until then, each lastfiveAPI response calls
    /// wheelFix so a scene that loads or resumes partway through a spin can catch up.
    /// </summary>
    bool perfectRound;
    bool soundOff;

    public TMP_Dropdown dropLang;

    public AudioSource[] audioSources;

    allval allVal;

    /// <summary>
    /// Loads the scene whose name equals the name of the clicked UI object, so button names must
    /// match scene names in the build settings.
    /// </summary>
    public void loadOtherGame()
    {
        SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
    }
    public float [] rotateHelp;
    /// <summary>
    /// Toggles between muted and full volume by setting every listed AudioSource to 0 or 1. It does
    /// not keep earlier per-source volumes.
    /// </summary>
    public void soundChange()
    {
        soundOff = !soundOff;
        if (soundOff)
            for (int i = 0; i < audioSources.Length; i++)
            {
                audioSources[i].volume = 0;
            }
        else
        {
            for (int i = 0; i < audioSources.Length; i++)
            {
                audioSources[i].volume = 1;
            }
        }
    }

    public string[] lastNineTimes;
    public void Reprint()
    {
        reprintObj.SetActive(true);
       
        Print.reprint();
    }

    string currentdrawidd;
    bool cancelFromServer;
    string imeii;
    /// <summary>
    /// Sets up the session: device id, API base, a 10-point chip, and the shared allval object
    /// found by name. If a ticket number from an earlier visit is stored there, it is shown as the
    /// previous transaction. The first results and balance requests are then started.
    /// </summary>
    private void Start()
    {
       
        imeii = SystemInfo.deviceUniqueIdentifier;
        loginID.urlFour = "https://gameapi.example/Home/";
        firstFrame = true;
        tenCoins();
        opti = false;
        allVal = GameObject.Find("allVal").GetComponent<allval>();
        loginID.gameName = "Sorat";
        // Values of four characters or fewer are treated as no stored ticket, and ticketNumLength
        // keeps its default.
        if (allVal.lastsorat.Length > 4)
        {
           
            ticketNumLength = allVal.lastsorat.Length;

            ticketNumprint = allVal.lastsorat;
            prevTransaction.text = ticketNumprint;
        }

        StartCoroutine(lastfiveAPI());
        StartCoroutine(balanceAPI());
    }
    /// <summary>
    /// Shows the next draw as one minute from now and sets timer to the seconds left in the current
    /// minute. For example, at 10:04:45 timer becomes 60 − 45 = 15.
    /// </summary>
    void timeFunc()
    {
        DateTime nextDrawTime = DateTime.Now.AddMinutes(1);
        float value = 60f;
        Debug.Log(nextDrawTime);
        DateTime currentTime = DateTime.Now;
        Debug.Log(currentTime);
        nextDraw.text = nextDrawTime.ToString("t");

        double f = value - currentTime.Second;
        Debug.Log(f);
        timer = f;
    }
    public void claimPointFunc()
    {
        StartCoroutine(claimPointsApi());
    }
    /// <summary>
    /// Runs each frame in this order: keyboard shortcuts, the marble, the round countdown, the
    /// lockout, the timer label, then the short endRound countdown.
    /// </summary>
    void Update()
    {
        // F6 submits and F7 clears the bet. Both work only while timer is above 11 and no
        // submission is in flight, because showList disables saveButton until the server replies.
        if(Input.GetKeyDown(KeyCode.F6))
        {
            if(timer >11 && saveButton.interactable == true)
            showList();
        }

        if (Input.GetKeyDown(KeyCode.F7))
        {
            if (timer > 11 && saveButton.interactable == true)
                clearMoney();
        }
        marbleRotation();
        // Counts down in real frame time between server syncs. Each lastfiveAPI response replaces
        // this local estimate.
        milli -= Time.deltaTime;
        // A new spin starts here. The refetch from lastfiveAPI updates resultNum while the marble
        // is still spinning; marbleRotation reads resultNum only after the 3-second phase and the
        // slowdown, so the stop slot comes from that response.
        if (milli < 0)
        {
            rotate = true;
            opti = true;
            wheelRotateSound.Play();
            perfectRound = true;
            endRotate = 3;
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
            milli = 60;
        }
        // The glow animation runs only in the window between 16 and 10 seconds before the draw.
        if (milli < 16 && milli > 10)
        {
            glow.SetBool("glowTrig", true);
        }
        // Ten seconds before the draw, any bet still placed but not submitted is cleared and its
        // stake returned to mainMoney. The board is then locked. Setting opti to true keeps this
        // block from running again until winCheck.
        if (opti == false && milli < 10)
        {
            glow.SetBool("glowTrig", false);
            if (!submitBet)
            {
                if(betMoney>0 && saveButton.interactable == true)
                {
                    clearMoney();
                }
                disableGlowFunc();
            }
        
            if(saveButton.interactable == true)
            {
                clearMoney();
            }
            disableGlowFunc();
            touchDisable.SetActive(true);
            deleteButton.enabled = false;
            opti = true;
        }

        // Builds an m:ss label with a leading zero. For example, 65.4 seconds gives Minutes 1 and
        // Seconds 5, shown as "01: 05", while 42.7 gives "00:42". Minutes above 9 would show three
        // digits.
        TimeSpan timespan = TimeSpan.FromSeconds(milli);
        if (timespan.Seconds < 10)
            timerText.text = "0" + timespan.Minutes.ToString() + ": 0" + timespan.Seconds.ToString();

        else
        {
            timerText.text = "0" + timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString();
        }

        // endRound is cleared once endRoundFlt, counted down here, falls below zero.
        if (endRound)
        {
            endRoundFlt -= Time.deltaTime;
            if (endRoundFlt < 0)
            {
                endRoundFlt = 0;
                endRound = false;
            }
        }
    }

    /// <summary>
    /// Covers the screen with disableAll, which lastfiveAPI hides again on success. On resume,
    /// fresh results and balance are fetched. On pause, the UI selection is dropped and any
    /// unsubmitted bet is refunded.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        loginID.urlFour = "https://gameapi.example/Home/";
        disableAll.SetActive(true);
        if(pause == false)
        {
                StartCoroutine(lastfiveAPI());
                StartCoroutine(balanceAPI());
            
        }
        else
        {
            EventSystem.current.SetSelectedGameObject(null);
            clearMoney();
        }
    }

    public void settingPanelOpen()
    {
        settingPanel.SetActive(true);
    }
    public void settingPanelclose()
    {
        settingPanel.SetActive(false);
    }
    /// <summary>
    /// Moves the marble through three phases. First it turns at a fixed 400 degrees per second (10
    /// × 40) until endRotate runs out. Next it turns steadily at 10 × speed until extraRotation
    /// sets corouOver. Last, speed decays by 10 per second and the marble turns at 12 × speed. For
    /// example, starting from 30, speed falls below 8 after 2.2 seconds, and from then on the
    /// marble searches for the result slot.
    /// </summary>
    void marbleRotation()
    {
        if (rotate == true)
        {
            rotateSpeed = 40;
            marble.transform.Rotate(0, 0, -10 * rotateSpeed * Time.deltaTime);
            endRotate -= Time.deltaTime;
            if (endRotate < 0)
            {
                endRotate = 0;
                stopRotateFunc();
            }
        }
        else
        {
            if (corouOver == false)
            {
                marble.transform.Rotate(0, 0, -10 * speed * Time.deltaTime);

            }
            else
            {
                speed -= 10 * Time.deltaTime;
               if (speed < 8)
                {
                    // Below 8, speed is clamped at 0 and the result check runs. If the slot
                    // doesn't match yet, speed is raised to 6, so the marble creeps on instead of
                    // stopping short.
                    if (speed < 0)
                        speed = 0;
                    if (resetOpti == true)
                    {
                        
                            // Asks whether the last trigger entered is the numPos entry at index
                            // resultNum. If numPos has duplicate entries, IndexOf returns the
                            // first match.
                            if (Array.IndexOf(numPos, num) - (Array.IndexOf(numPos, numPos[resultNum])) == 0)
                            {
                            speed = 0;
                            wheelRotateSound.Stop();
                            winCheck();
                            Debug.Log("why2?");
                            resetOpti = false;
                            // Snaps the marble to the exact resting angle listed for the result,
                            // so the final pose doesn't depend on frame timing.
                            marble.transform.rotation = Quaternion.Euler(0, 0, rotateHelp[resultNum]);
                            }
                            else
                            {
                                speed = 6;
                               
                                marble.transform.Rotate(0, 0, -10 * speed * Time.deltaTime);
                            }
                        


                    }
                }
                // Runs every frame of the decay phase, alongside the extra creep step above, so
                // the marble also moves by the decayed speed.
                marble.transform.Rotate(0, 0, -12 * speed * Time.deltaTime);
            }

        }
    }

    public void okButton()
    {
        gifScreen.SetActive(false);
    }
    /// <summary>
    /// Ends a round: it marks the winning number's glow and plays the result sound. betMoney is
    /// zeroed because the stake was already taken from mainMoney when chips were placed. Clearing
    /// opti re-arms the ten-second lockout for the next round, touch and buttons are unlocked, and
    /// the chip goes back to 10.
    /// </summary>
    public void winCheck()
    {
        disableGlowFunc();
        disableGlow.gameObject.SetActive(true);
        glowImage[resultNum].startBlink = true;
        resultSound.Play();
        betMoney = 0;
        opti = false;
        touchDisable.SetActive(false);
        Info.results();
        
        exitButton.interactable = true;
        maintouchDis.SetActive(false);
        clear.interactable = true;

        cancelFromServer = false;
        tenCoins();
    }
    public void cancelBetfromServer()
    {
        StartCoroutine(cancelBetAPI());
    }
    /// <summary>
    /// Stops every glow blink and makes the images transparent, then hides the disableGlow button.
    /// </summary>
    public void disableGlowFunc()
    {
        for (int i = 0; i < glowImage.Length; i++)
        {
            glowImage[i].startBlink = false;
            glowImage[i].image.color = colorthree;
        }
        disableGlow.gameObject.SetActive(false);
    }
    public void disableRepeat()
    {
        repeat.interactable = false;
    }

    public void receiveFunc()
    {

    }

    public void exitfunc()
    {

    }

    public void no()
    {
        exitPrompt.SetActive(false);
    }
    /// <summary>
    /// Puts the spin state back to its post-stop values and starts a 0.2-second endRound countdown
    /// in Update.
    /// </summary>
    void resetFunc()
    {
        endRotate = 3;
        endRoundFlt = 0.2f;
        corouOver = true;
        speed = 0;
        afterRotate = 7;
        opti = false;
        endRound = true;
    }
    /// <summary>
    /// Ends the fixed-speed phase. It starts the 1-second extraRotation timer, sets the steady
    /// speed to 30 and arms resetOpti so the slowdown can look for the result slot.
    /// </summary>
    void stopRotateFunc()
    {

        Debug.Log("funcRan");
        StartCoroutine(extraRotation());
        speed = 30;
        afterRotate = 7;
        endRotate = 2;
        resetOpti = true;
        rotate = false;
    }

    /// <summary>
    /// Submits the current bet when betMoney is positive. It builds three parallel comma-separated
    /// lists covering every bet entry, zero stakes included, each ending with a comma. For example,
    /// entries A, B and C holding 0, 10 and 0 give "A,B,C,", "0,10,0," and "1,1,1,". The strings
    /// start as null, which C# concatenation treats as empty.
    /// </summary>
    public void showList()
    {
        string items = null;
        string quantity = null;
        string points = null;

        if (betMoney > 0)
        {
            for (int i = 0; i < moneyclass.Length; i++)
            {
                // Saves this bet so prevMoney can repeat it next round.
                moneyclass[i].prevMoney = moneyclass[i].money;
                items = items + moneyclass[i].name.ToString() + ",";
                quantity = quantity + moneyclass[i].money.ToString() + ",";
                points += "1" + ",";
                // Keeps further submissions and the F6/F7 shortcuts off until sendInfoAPI reports
                // back.
                saveButton.interactable = false;
            }
            Debug.Log("Info :" + items);
            Debug.Log("Quantity :" + quantity);
            Debug.Log("point :" + points);
            submitBet = true;
            touchDisable.SetActive(true);
            StartCoroutine(ticketInfAPI(items,quantity,points));
          
        }
       
    }


    /// <summary>
    /// Gives the steady-speed phase one second before the slowdown in marbleRotation begins.
    /// </summary>
    IEnumerator extraRotation()
    {
        yield return new WaitForSeconds(1);
        corouOver = true;
    }

    /// <summary>
    /// Repeats the last submitted bet, but only if the whole previous total fits in mainMoney;
    /// otherwise no stake changes. For example, earlier stakes of 10 and 50 with a balance of 100
    /// leave a balance of 40 and add 60 to betMoney. The labels, repeat button and glow are updated
    /// in both cases.
    /// </summary>
    public void prevMoney()
    {
        float totalBet = 0;
        for (int i = 0; i < moneyclass.Length; i++)
        {
            totalBet += moneyclass[i].prevMoney ;
        }
        if (mainMoney - totalBet >= 0)
        {

            for (int i = 0; i < moneyclass.Length; i++)
            {
                moneyclass[i].money = moneyclass[i].prevMoney;
                moneyclass[i].limiter = moneyclass[i].money; ;
                mainMoney -= moneyclass[i].prevMoney;
                if (moneyclass[i].money > 0)
                    moneyclass[i].buttonImage.color = color;
                betMoney += moneyclass[i].prevMoney;
                betDouble += moneyclass[i].prevMoney ;
                moneyclass[i].moneyText.text = moneyclass[i].money.ToString();
            }

        }
        mainMoneytext.text = mainMoney.ToString();
        betText.text = betDouble.ToString();
        repeat.interactable = false;
        disableGlowFunc();
    }

    /// <summary>
    /// Removes every stake and returns betMoney to mainMoney, then stops the glow blinks.
    /// </summary>
    public void clearMoney()
    {
        for (int i = 0; i < moneyclass.Length; i++)
        {
            moneyclass[i].money = 0;
            moneyclass[i].limiter = 0;
            moneyclass[i].buttonImage.color = colortwo;
            moneyclass[i].moneyText.text = moneyclass[i].money.ToString();
        }
        for (int i = 0; i < glowImage.Length; i++)
        {
            glowImage[i].startBlink = false;
        }
        mainMoney = mainMoney + betMoney;
        betMoney = 0;
        betDouble = 0;
        mainMoneytext.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
    }
    /// <summary>
    /// Removes every stake like clearMoney but without adding betMoney back to mainMoney. It is
    /// used after a submission, where the stake has already gone to the server.
    /// </summary>
    public void cancelLocal()
    {
        for (int i = 0; i < moneyclass.Length; i++)
        {
            moneyclass[i].money = 0;
            moneyclass[i].limiter = 0;
            moneyclass[i].buttonImage.color = colortwo;
            moneyclass[i].moneyText.text = moneyclass[i].money.ToString();
        }
        for (int i = 0; i < glowImage.Length; i++)
        {
            glowImage[i].startBlink = false;
        }
       
        betMoney = 0;
        betDouble = 0;
        mainMoneytext.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
    }

    /// <summary>
    /// For each entry, adds the chip value to limiter and doubles the stake while limiter stays
    /// under 5001. Balance and bet totals are not changed here.
    /// </summary>
    public void doubleMoney()
    {
        for (int i = 0; i < moneyclass.Length; i++)
        {
            moneyclass[i].limiter += chipMoney;
            if (moneyclass[i].limiter < 5001)
            {
                moneyclass[i].money = moneyclass[i].money * 2;
            }
            if (moneyclass[i].limiter > 1000)
            {
                moneyclass[i].limiter = moneyclass[i].money;
            }
        }
    }

    /// <summary>
    /// Adds one chip to the number whose button was clicked, and takes it from mainMoney. limiter
    /// tracks the stake, so a chip is accepted only while stake plus chip is 5000 or less. For
    /// example, a stake of 4000 with a 2000 chip makes limiter 6000; the chip is rejected, and
    /// limiter returns to 4000 through the resync below.
    /// </summary>
    public void assignMoney()
    {
       
        // The clicked object must carry a moneyClass component.
        moneyClass num = EventSystem.current.currentSelectedGameObject.GetComponent<moneyClass>();

        
            num.limiter += chipMoney;
        if (num.limiter < 5001)
        {
            num.money += chipMoney;
            num.buttonImage.color = color;
            num.moneyText.text = num.money.ToString();
            mainMoney -= chipMoney;
            betMoney += chipMoney;
            betDouble += chipMoney;
            mainMoneytext.text = mainMoney.ToString();
            betText.text = betDouble.ToString();
        }
            // Resyncs limiter to the accepted stake. Above 1000 this also undoes a rejected chip's
            // addition, so later checks start from the real stake.
            if (num.limiter > 1000)
            {
                num.limiter = num.money;
            }

    }
    /// <summary>
    /// Runs the scan once the typed or scanned text reaches the length of the last ticket number.
    /// Fixing characterLimit there stops extra input.
    /// </summary>
    public void scanAuto()
    {
        if (Info.scanNum.text.Length == ticketNumLength)
        {
            Info.scanNum.characterLimit = ticketNumLength;
          Info.scan();
        }
    }
    /// <summary>
    /// Doubles the stakes that can be doubled without going over 5000. The first pass adds up the
    /// extra points needed, counting only entries whose doubled value stays under 5001, and resets
    /// the limiters. The second pass applies the doubling only if mainMoney covers that extra. For
    /// example, stakes of 10 and 3000 need 10 more points; only the first becomes 20, and the
    /// balance drops by 10.
    /// </summary>
    public void twoTimes()
    {
        float value = 0;

        // With no positive balance, this pass is skipped and value stays 0.
        if (mainMoney > 0)
        {
            for (int i = 0; i < moneyclass.Length; i++)
            {
                moneyclass[i].limiter = moneyclass[i].limiter * 2;
                if (moneyclass[i].limiter < 5001)
                {
                    value += moneyclass[i].money;
                }
            }
            for (int i = 0; i < moneyclass.Length; i++)
            {
                moneyclass[i].limiter = moneyclass[i].money;
            }
        }

        if (mainMoney - value >= 0)
        {
            for (int i = 0; i < moneyclass.Length; i++)
            {
                moneyclass[i].limiter = moneyclass[i].limiter * 2;
                if (moneyclass[i].limiter < 5001)
                {
                    value = 0;
                    moneyclass[i].multiHelp = moneyclass[i].money;
                    moneyclass[i].money = moneyclass[i].money * 2;
                    // value is reused here as the per-entry increase taken from the balance.
                    value = moneyclass[i].money - moneyclass[i].multiHelp;
                    mainMoney -= value;
                    betMoney += value;
                    betDouble += value;
                    moneyclass[i].moneyText.text = moneyclass[i].money.ToString();
                }
                if (moneyclass[i].limiter > 1000)
                {
                    moneyclass[i].limiter = moneyclass[i].money;
                }
             

            }
            mainMoneytext.text = mainMoney.ToString();
            betText.text = betDouble.ToString();
        }


    }



    /// <summary>
    /// Places one chip on each of N different random numbers. N is parsed from the clicked object's
    /// name, so that name must be an integer. If N times the chip fits in mainMoney, N distinct
    /// numbers from 0 to 11 are drawn.
    /// </summary>
    public void randomSelect()
    {
        int iterationNum = Int32.Parse(EventSystem.current.currentSelectedGameObject.name);
        List<int> winingNums = new List<int>();
        float betValue = 0;
        for (int i = 0; i < iterationNum; i++)
        {
            betValue += chipMoney;
        }
        if (mainMoney - betValue >= 0)
        {
            for (int i = 0; i < iterationNum; i++)
            {

                int r = UnityEngine.Random.Range(0, 12);
                // The redraw loop finds a free number only while fewer than 12 are taken, so N
                // must not exceed 12. moneyclass and highlights need at least 12 entries.
                while (winingNums.Contains(r))
                {
                    r = UnityEngine.Random.Range(0, 12);
                }
                winingNums.Add(r);

                moneyclass[r].limiter += chipMoney;
               if (moneyclass[r].limiter < 5001)
                {
                    mainMoney -= chipMoney;
                    betMoney += chipMoney;
                    betDouble += chipMoney;
                    moneyclass[r].money += chipMoney;
                    moneyclass[r].moneyText.text = moneyclass[r].money.ToString();
                }
                // Rejected chips push limiter over 5000, and this resyncs it to the stake, which
                // has the same effect as the > 1000 check in assignMoney.
                if(moneyclass[r].limiter >5000)
                {
                    moneyclass[r].limiter = moneyclass[r].money;
                }
                if (moneyclass[r].money > 0)
                    moneyclass[r].buttonImage.color = color;
                highlights[r].SetActive(true);
            }
            // The chosen numbers flash for half a second before disableHighlights hides them.
            Invoke("disableHighlights", 0.5f);
            mainMoneytext.text = mainMoney.ToString();
            betText.text = betDouble.ToString();
            winingNums.Clear();
          
        }

    }

    public void reportTab()
    {
        SceneManager.LoadScene(8);
    }

    public void langChangeFunc()
    {
        int intValue = dropLang.value;
        Debug.Log(intValue);
        languageChange(intValue);
    }
    /// <summary>
    /// Value 0 selects the first sprite set, and any other value selects the second. Both loops run
    /// over hindi.Length, so English and moneyclass need at least that many entries.
    /// </summary>
    public void languageChange(int langChange)
    {
        if(langChange == 0)
        {
            for (int i = 0; i < hindi.Length; i++)
            {
               
                moneyclass[i].buttonImage.sprite = hindi[i].sprite;
                Debug.Log("hindi");

               
            }
        }
        else
        {
            for (int i = 0; i < hindi.Length; i++)
            {

                moneyclass[i].buttonImage.sprite = English[i].sprite;


            }
        }
    }

    void disableHighlights()
    {
        for (int i = 0; i < highlights.Length; i++)
            highlights[i].SetActive(false);
    }

    /// <summary>
    /// Each chip selector sets chipMoney and lights its own entry in coinmHighlights. fiveCoins
    /// shares index 0 with tenCoins, and oneCoins changes no highlight.
    /// </summary>
    public void hundredCoins()
    {
        chipMoney = 100;
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[2].SetActive(true);
    }
    public void thousandCoins()
    {
        chipMoney = 1000;
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[4].SetActive(true);
    }
    public void tenCoins()
    {
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[0].SetActive(true);
        chipMoney = 10;
    }
    public void oneCoins()
    {
        chipMoney = 1;
    }
    public void twoThousandCoins()
    {
        chipMoney = 2000;
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[6].SetActive(true);
    }
    public void fiveCoins()
    {
        chipMoney = 5;
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[0].SetActive(true);
    }
    public void fifityCoins()
    {
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[1].SetActive(true);
        chipMoney = 50;
    }
    public void fiveHundredCoins()
    {
        for (int i = 0; i < coinmHighlights.Length; i++)
            coinmHighlights[i].SetActive(false);
        coinmHighlights[3].SetActive(true);
        chipMoney = 500;
    }

    /// <summary>
    /// Refunds any unsubmitted bet before passing the balance to buttonLogic and leaving the scene.
    /// </summary>
    public void LogOut()
    {
        clearMoney();
        buttonLogic.mainMoney = mainMoney;
        SceneManager.LoadScene(1);
    }
    string ticketNumprint;



    //==========================================================
    //API Call

    public void wheelFix()
    {
   
        // Called from lastfiveAPI before this session's first natural spin, with milli freshly set
        // from the server. It joins a spin that is already under way, and the higher milli is, the
        // longer the spin still to run: above 298 it spins for 2 seconds, above 296 for 1, above
        // 295 it stops on the next frame, and above 294 it goes straight to the steady phase. At
        // exactly 294, no branch runs.
        if (milli > 298)
        {
            touchDisable.SetActive(true);
            rotate = true;
            opti = true;
            wheelRotateSound.Play();
            endRotate = 2;

            rotateSpeed = 20;

            glow.SetBool("glowTrig", false);
          
        }
        else if(milli>296)
        {
            touchDisable.SetActive(true);
            rotate = true;
            opti = true;
            wheelRotateSound.Play();
            rotateSpeed = 10;
                endRotate = 1;
          
            glow.SetBool("glowTrig", false);
        }
        else if (milli > 295)
        {
            touchDisable.SetActive(true);
            rotate = true;
            opti = true;
            wheelRotateSound.Play();
            endRotate = 0;
            glow.SetBool("glowTrig", false);
            rotateSpeed = 0;
         
        }
        else if(milli>294)
        {
            touchDisable.SetActive(true);
            rotate = true;
            opti = true;
            wheelRotateSound.Play();
       
            glow.SetBool("glowTrig", false);
            rotateSpeed = 0;
            speed = 20;
        }
        else if (milli < 294 && Mathf.Abs(dateValue5.Minute - localRoundCount) >= 5)
        {
            // Below 294, the spin is skipped and the result is applied at once. This happens only
            // when the draw time's minute and the last recorded server minute differ by 5 or more,
            // so the same result isn't applied twice.
            marble.transform.rotation = Quaternion.Euler(0, 0, rotateHelp[resultNum]);
            touchDisable.SetActive(false);
            winCheck();
            glow.SetBool("glowTrig", false);
            localRoundCount = datevalue2.Minute;
        }
      
    }
   /// <summary>
   /// First step of a submission. It asks the server for a new ticket number, keeps it for
   /// printing, deleting and scan length, and then passes it to sendInfoAPI. Any request error
   /// loads scene 4.
   /// </summary>
   IEnumerator ticketInfAPI(string items, string quantity,string points)
    {
        ticketNumarray ticketInfo = new ticketNumarray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);

        Debug.Log(loginID.urlFour + "SaveTicket_Generatenew2/?username=" + loginID.urlFour + "&usercode=" + loginID.logedId);
        yield return www.SendWebRequest();

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(4);
        }
        else
        {
            // Only the first record of the result array is read, so an empty array would throw
            // here.
            ticketInfo = JsonUtility.FromJson<ticketNumarray>(www.downloadHandler.text);
            ticketNumprint = ticketInfo.SaveTicket_Generatenew2_result[0].Ticket_Number;

            ticketNumLength = ticketNumprint.Length;
            Debug.Log(www.downloadHandler.text);

            Debug.Log(ticketInfo.SaveTicket_Generatenew2_result[0].Ticket_Number);
            StartCoroutine(sendInfoAPI(items, ticketInfo.SaveTicket_Generatenew2_result[0].Ticket_Number,quantity,points));

        }
    }

    [Serializable]
    public class balanceclass
    {
        public float BALANCE_POINTS;
    }
    [Serializable]
    public class balanceclassArray
    {
        public balanceclass[] api_result;
    }

    /// <summary>
    /// Replaces the local balance with the server's value. The 4-second timeout sends a slow reply
    /// to the same error path, which loads scene 4. The label shows the balance with no decimals.
    /// </summary>
    IEnumerator balanceAPI()
    {
        balanceclassArray lf = new balanceclassArray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        Debug.Log(loginID.urlFour + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        www.timeout = 4;
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(4);
        }
        else
        {
            lf = JsonUtility.FromJson<balanceclassArray>(www.downloadHandler.text);
            mainMoney = lf.api_result[0].BALANCE_POINTS;
            mainMoneytext.text = mainMoney.ToString("f0");
        }

    }


    [Serializable]
    public class lastfive
    {
        public string ID;
        public string last12records;
        public string RESULT;
        public string drawtime;
        public string drawtime1;
        public string ServerTime;
        public int CURRENTTICKETCOUNT;
        public float WINAMOUNT;
        public string DrawID;
        public string CURRENTDRAWID;
        public string CURRENTDRAWTIME;
    }
    [Serializable]
    public class lastfiveObj
    {
        public lastfive[] api_result;
    }

    /// <summary>
    /// Syncs the round with the server. It takes the draw id and time that sendInfoAPI posts, the
    /// result the wheel will stop on and the past results shown by Info. It also resets the
    /// countdown and, before the first natural spin, lets wheelFix catch up.
    /// </summary>
    public IEnumerator lastfiveAPI()
    {
        lastfiveObj lf = new lastfiveObj();
        
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Fun_sp_last5result/?PlayerID=" + loginID.logedId);

        www.timeout = 4;

        yield return www.SendWebRequest();
        if (www.error != null)
        {
           
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(4);
        }
        else
        {
            Debug.Log(www.downloadHandler.text);
            lf = JsonUtility.FromJson<lastfiveObj>(www.downloadHandler.text);
            mainMoneytext.text = mainMoney.ToString("f0");
            loginID.gameName = "Sorat";
            currentdrawidd = lf.api_result[0].CURRENTDRAWID;
            resultNum = Int32.Parse(lf.api_result[0].RESULT);

       
            dateValue5 = DateTime.Parse(lf.api_result[0].CURRENTDRAWTIME);
          

            currentdrawid.text = dateValue5.ToString("h:mm");

            // Copies one row per Info.image entry, so the response needs at least that many
            // records, and splitArray and lastNineTimes must be at least that long.
            for (int i = 0; i < Info.image.Length; i++)
            {
          
               
                splitArray[i] = (lf.api_result[i].RESULT);
               
                lastNineTimes[i] = (lf.api_result[i].drawtime1);
       
            }

            datevalue2 = DateTime.Parse(lf.api_result[0].ServerTime);
            DateTime currentTime = DateTime.Parse(lf.api_result[0].CURRENTDRAWTIME);
            datetime3 = lf.api_result[0].CURRENTDRAWTIME ;

            Debug.Log(currentTime);

            // The countdown is computed from two server timestamps, so the device clock doesn't
            // affect it. For example, a draw at 10:05:00 with a server time of 10:04:20 gives
            // milli = 40.
            milli = (currentTime - datevalue2).TotalSeconds;

            maintouchDis.SetActive(false);




            if (firstFrame)
            {
                Info.results();
                firstFrame = false;
            }
            disableAll.SetActive(false);

            if(perfectRound==false)
            {
                wheelFix();
                
            }
          
            localRoundCount = datevalue2.Minute;
        }
    }
    [Serializable]
    public class resultInfo
    {
        public float Balance;
        public string Status;
    }
    [Serializable]
    public class resultsInfo
    {
        public resultInfo[] api_result;
    }


    string datetime3;
    public DateTime dateValue5;
    /// <summary>
    /// Second step of a submission. It posts the bet lists with the draw time and id from the last
    /// lastfiveAPI response, the ticket number and the device id. On success it prints the ticket
    /// and stores it as the last ticket. In all cases it clears the board without a refund, because
    /// the stake has already left mainMoney.
    /// </summary>
    IEnumerator sendInfoAPI(string items,string ticketNumber,string quantity,string points)
    {
    
        resultsInfo rt = new resultsInfo();

        WWWForm form = new WWWForm();

        Debug.Log(currentdrawid);
        form.AddField("drawtime",datetime3);
        form.AddField("drawid", currentdrawidd);
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        // Both totals are sent as betMoney. Each entry's point is "1", so the quantity and the
        // points come to the same sum.
        form.AddField("totalqty", betMoney.ToString());
        form.AddField("totalpoints", betMoney.ToString());
        form.AddField("number", items);
        form.AddField("qty", quantity);
        form.AddField("point", points);
        form.AddField("numbers1", items);
        form.AddField("setnames", points);
        form.AddField("IMEIno", imeii);
        Debug.Log(quantity);
        UnityWebRequest www = UnityWebRequest.Post(loginID.urlFour + "SaveTicket_advance10/", form);

        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
       
            if (www.error != null)
            {
            
                Debug.Log("Error" + www.error);
                SceneManager.LoadScene(4);
            }
            else
            {

                opti = false;

                string stringJSon = www.downloadHandler.text;
                Debug.Log(stringJSon);
                rt = JsonUtility.FromJson<resultsInfo>(stringJSon);


                if (www.error != null)
                {
                    Debug.Log("Error" + www.error);
                    SceneManager.LoadScene(0);
                }
                else
                {

                    // Any status other than the exact string "False" is taken as a saved ticket.
                    if (rt.api_result[0].Status != "False")
                    {
                       
                        prevTransaction.text = ticketNumber;

                      
                       Print.GenerateFile();
                        // Storing the number on allval lets Start show it again the next time this
                        // scene loads.
                        allVal.lastsorat = ticketNumprint;
                     repeat.interactable = true;
                     saveButton.interactable = true;
                     deleteButton.interactable = true;
                    }
                    else
                    {
                        saveButton.interactable = true;
                        prevTransaction.text = "Ticket Not Saved";
                    }
                cancelLocal();
                // Touch unlocks only while timer is above 12, so a late reply doesn't reopen the
                // board close to the draw.
                if (timer > 12)
                    touchDisable.SetActive(false);


            }

            }
       
        

    }
    [Serializable]
    public class logoUt
    {
        public string Message;
    }
    [Serializable]
    public class logoutObj
    {
        public logoUt[] Logoutapp_Result;
    }
    /// <summary>
    /// Loads scene 0 only when the first result's Message is exactly "Logout"; otherwise it stays
    /// in this scene.
    /// </summary>
    IEnumerator logOutAPI()
    {
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Logoutapp/?playerid=" + loginID.logedId);

        yield return www.SendWebRequest();

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            logoutObj llf = JsonUtility.FromJson<logoutObj>(www.downloadHandler.text);
            Debug.Log("ran");
            if (llf.Logoutapp_Result[0].Message == "Logout")
            {
                SceneManager.LoadScene(0);
            }

        }
    }
    [Serializable]
    public class takeButtonclass
    {
        public bool Result;
        public string PlayerID;
        public float WINAMOUNT;

    }
    [Serializable]
    public class  takeMoneyclassObj
    {
        public takeButtonclass[] gettakepoints_Result;

    }


    [Serializable]
    public class cancelBetclass
    {
        public string Message;
        public float Balance;
    }
    [Serializable]
    public class cancelbetarray
    {
        public cancelBetclass[] api_result;
    }
    /// <summary>
    /// Deletes the last ticket on the server, sending ticketNumprint as the drawid parameter. On
    /// success it renames the printed file, takes the balance from the reply and unlocks the board.
    /// </summary>
    IEnumerator cancelBetAPI()
    {
        cancelbetarray cbc = new cancelbetarray();
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour+ "Fun_delete_last_ticket/?retailerid="+ loginID.logedId + "&drawid=" + ticketNumprint);
        
        Debug.Log(loginID.urlFour + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticketNumprint);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            cbc = JsonUtility.FromJson<cancelbetarray>(www.downloadHandler.text);


            string savingPath = this.Print.path;
            // Drops the last four characters, the file extension, and appends a suffix. For
            // example, "t/123.pdf" becomes "t/123  deleted.pdf".
            string s = savingPath.Substring(0, savingPath.Length - 4);
            System.IO.File.Move(savingPath, s + "  deleted.pdf");
            mainMoney = cbc.api_result[0].Balance;
            mainMoneytext.text = mainMoney.ToString("f0");
            touchDisable.SetActive(false);
            deleteButton.interactable = false;
            submitBet = false;
            clearMoney();

        }

    }

    

    [Serializable]
    public class claimPoints
    {
        public string Status;
        public float BALANCE_POINTS;
    }
    [Serializable]
    public class claimpointsArray
    {
        public claimPoints[] Get_ClaimDetails_Result;
    }
    /// <summary>
    /// Claims the ticket typed in Info.scanNum. When the status is not "False", the returned
    /// balance replaces mainMoney. The scan field is cleared afterwards, whatever the outcome.
    /// </summary>
    IEnumerator claimPointsApi()
    {
        claimpointsArray cl = new claimpointsArray();
         Debug.Log(loginID.urlFour + "Get_ClaimDetails/?username=" + loginID.logedId + "&TICKETNUMBER=" + Info.scanNum.text);
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Get_ClaimDetails/?username=" + loginID.logedId +"&TICKETNUMBER="+Info.scanNum.text);
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            cl = JsonUtility.FromJson<claimpointsArray>(www.downloadHandler.text);
            Debug.Log(www.downloadHandler.text);
            if (cl.Get_ClaimDetails_Result[0].Status != "False")
            {
                mainMoney = cl.Get_ClaimDetails_Result[0].BALANCE_POINTS;
                mainMoneytext.text = mainMoney.ToString();
            }
        }
        Info.scanNum.text = "";
    }



}
