using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Diagnostics;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Timers;
using Debug = UnityEngine.Debug;
public class menuCombine : MonoBehaviour
{
    int sceneLoad;
    public Button playBut;
    public Button okButton;
    public Button lpPlaybutton;
    public Button scanButton;
    public Toggle lptog;
    int totalResults;
    public string path;
    public Image prevIm;
    public Image resultIm;
    public Image[] scanEmote;
    public Image[] scanTextIm;
    public string[] winScans;
    public string[] ticketNumbers;

    public Sprite[] previews;
    public TMP_InputField qty;
    public TMP_InputField scanNum;

    allval allVal;

    public TextMeshProUGUI id;
    public TextMeshProUGUI balance;
    public TextMeshProUGUI totalmult;

    public TextMeshProUGUI totalWIntxt;


    public string[] horseNames;
    public string[] aTwoNames;
    public Sprite[] highlightIm;
    public Sprite[] normalIm;

    public int[] points;
    public int betRange;

    Color color = new Color(255, 255, 255,1);
    float totalWin;
    public string info;
    public string info3;
    public string info2;
    public string localTic;

    bool taskdone;
    bool scanDone;
    bool youWin;
    bool lastDone;


    int moneyInput;
    public GameObject touchDisable;
    public GameObject lpTouchDisable;
    public GameObject anim;
    public Image[] imageRef;
    public Sprite[] soratRef;
    public Sprite[] horseRef;
    public Sprite[] ATwoRef;
    public Sprite[] WheelRef;
    public Sprite[] TwelveRef;
    public Sprite[] diceRef;

    public Image sor;
    public Image hor;
    public Image atw;
    public Image whee;
    public Image twel;
    public Image die;

    public Image winImage;
    public Image textIm;

    public Sprite invalid;
    public Sprite counter;
    public Sprite lost;
    public Sprite deleted;
    public Sprite winIm;
    public Sprite notDeclared;
    public Sprite alreadyClaimed;
    public Sprite losetext;
    public Sprite invalidtext;
    public Sprite lostText;
    public Sprite winImtext;
    public Sprite notDecText;
    public Sprite alreadyText;
    public Sprite deleteText;


    public TextMeshProUGUI[] texts;
    public TextMeshProUGUI[] scanTextAc;

    string claimTicket;


    public string tickNumStr;
    public string datetime3;

    public string currentdrawid;

    int imageNum;
    bool lp;


    public TextMeshProUGUI scanText;
    public TextMeshProUGUI nextDrawTime;
    public TextMeshProUGUI timetext;
    public TextMeshProUGUI printingTicket;
    public GameObject ticketInfoText;
    public GameObject apiTouchDisable;

    int k;


    [Serializable]
    public class scanclass
    {

        public float WINAMOUNT;
        public string STATUS;
        public string NARRATION;

    }


    [Serializable]
    public class scanObj
    {


        public scanclass[] Get_TICKETDETAILS_Result;

    }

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





    [Serializable]
    public class lastfive
    {

        public string ID;
       public string last12records;
        public string RESULT;
        public string drawtime;
        public string drawtime1;
        public float winner;
        public string ServerTime;
        public int ticketcount;
        public string DrawID;
        public string CURRENTDRAWID;
        public string CURRENTDRAWTIME;
    }

    [Serializable]
    public class lastfiveObj
    {


        public lastfive[] api_result;

    }


    [Serializable]
    public class statusBool
    {
        public gamesA[] games;
    }


    [Serializable]
    public class gamesA
    {
        public bool gameStatus;
        public string gameName;
    }

    // Start is called before the first frame update
    void Start()
    {
        sceneLoad = 2;
        id.text = loginID.logedId;
        balance.text = buttonLogic.mainMoney.ToString();
        prevIm.sprite = previews[0];
        allVal = GameObject.Find("allVal").GetComponent<allval>();
        apiTouchDisable.SetActive(true);
        StartCoroutine(boolApiFunc());
        lastApi();





    }
    public double timer;
    public DateTime dateValue5;
    public DateTime datevalue2;


    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        TimeSpan stopWatch = TimeSpan.FromSeconds(timer);






        if (stopWatch.Minutes > 9)
        {
            timetext.text = stopWatch.Minutes.ToString() + ":" + stopWatch.Seconds.ToString();
            if (stopWatch.Seconds < 10)
            {
                timetext.text = stopWatch.Minutes.ToString() + ":0" + stopWatch.Seconds.ToString();
            }


        }
        else
        {
            timetext.text = "0" + stopWatch.Minutes.ToString() + ":" + stopWatch.Seconds.ToString();
            if (stopWatch.Seconds < 10)
            {
                timetext.text = "0" + stopWatch.Minutes.ToString() + ":0" + stopWatch.Seconds.ToString();
            }
                
        }

        if (timer < 20)
        {
            EventSystem.current.SetSelectedGameObject(null);
            qty.text = "";
            lpTouchDisable.SetActive(true);
        }
        if (timer < 0)
        {
            lastApi();
            timer = 300;
        }
        


    }





    public void lpToggle()
    {
        lp = !lp;
        if (lp)
        {
            playBut.interactable = false;
            lpTouchDisable.SetActive(false);
            for (int i =0; i < imageRef.Length; i++)
            {
                imageRef[i].sprite = highlightIm[i];
            }
            lptog.interactable = false;
            lpPlaybutton.interactable = false;
            scanButton.interactable = false;
            StartCoroutine(ticketAll());

        }
        else
        {
            playBut.interactable = true;
            lpTouchDisable.SetActive(true);
            for(int i = 0; i < imageRef.Length; i++)
            {
                imageRef[i].sprite = normalIm[i];
            }

          
        }
    }



    public void playButton()
    {
        
        SceneManager.LoadScene(sceneLoad);
    }



    public void soratScene()
    {
        sceneLoad = 2;
        prevIm.sprite = previews[0];
    }

    public void reportButton()
    {
        SceneManager.LoadScene(8);
    }

    public void textValChange()
    {
        int temp;
        int.TryParse(qty.text, out temp);

        totalmult.text = (temp * 60).ToString();

    }


    public void diceScene()
    {
        sceneLoad = 3;
        prevIm.sprite = previews[1];
    }

    public void abScene()
    {
        sceneLoad = 4;
        prevIm.sprite = previews[2];
    }

    public void wheelScene()
    {
        sceneLoad = 5;
        prevIm.sprite = previews[3];
    }

    public void tweleveScene()
    {
        sceneLoad = 6;
        prevIm.sprite = previews[4];
    }

    public void HorseScene()
    {
        sceneLoad = 7;
        prevIm.sprite = previews[5];
    }

    public void exitFunc()
    {

        allVal.laastHorse = "";
        allVal.lasta2b2 = "";
        allVal.lastdice = "";
        allVal.lastsorat = "";
        allVal.lasttwelveNums = "";
        allVal.lastwheel = "";

       SceneManager.LoadScene(0);
    }







    

    public void clam()
    {
        totalWin = 0;

        StartCoroutine(claimPointsFunc());
    }

    IEnumerator claimPointsFunc()
    {
       
        for (int i = 0; i < winScans.Length; i++)
        {

            Debug.Log("Ran");
            scanDone = false;
            if (winScans[i].Length > 2)
            {
                StartCoroutine(claimPointsApi(winScans[i], i));
                while (!scanDone)
                {
                    yield return null;
                }
            }




        }

        for (int i = 0; i < winScans.Length; i++)
        {
            winScans[i] = " ";
        }
        anim.SetActive(false);
    }




    public void localTicketIndi()
    {
        StartCoroutine(ticketAll());
    }


    public void ticketLocalButton()
    {
        int temp;
        int.TryParse(qty.text, out temp);

        if (temp * 60 <= buttonLogic.mainMoney && temp != 0)
        {
            localTic = "";
            touchDisable.gameObject.SetActive(true);
            StartCoroutine(

            startLocalTicket());
        }
       


    }


    public void localScanButton()
    {
      
        

        if (PlayerPrefs.HasKey(scanNum.text))
        {
            for (int i = 0; i < 6; i++)
            {
                scanTextAc[i].text = "";
                scanEmote[i].sprite = null;
                scanTextIm[i].sprite = null;
            
            }
            totalResults = 0;
            StartCoroutine(scanAll());
        }
        
       
    }

    public void lastApi()
    {
        StartCoroutine(getLastApiAll());
    }




    IEnumerator scanAll()
    {

        Debug.Log(PlayerPrefs.GetString(scanNum.text));
        string[] splitArray = PlayerPrefs.GetString(scanNum.text).Split(',');


        for (int i = 0; i < 6; i++)
        {
            switch (i)
            {

                case 0:
                    loginID.urlFour = "https://sorat-api.example/Home/";

                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 1:
                    loginID.urlFour = "https://horse-api.example/Home/";
                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 2:
                    loginID.urlFour = "https://a2b2-api.example/Home/";

                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 3:
                    loginID.urlFour = "https://wheel-api.example/Home/";

                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 4:
                    loginID.urlFour = "https://twelve-api.example/Home/";
                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 5:
                    loginID.urlFour = "https://dice-api.example/Home/";

                    StartCoroutine(scanAPI(splitArray[i], i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }

                    break;
            }




        }

        scanNum.text = "";
    }








    IEnumerator scanAPI(string ticketNum, int i)
    {


        scanObj jsonObject = new scanObj();


        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Get_TICKETDETAILS?username=" + loginID.logedId +   "&TICKETNUMBER=" + ticketNum);
        Debug.Log(loginID.urlFour + "Get_TICKETDETAILS?username=" + loginID.logedId +   "&TICKETNUMBER=" + ticketNum);
        yield return www.SendWebRequest();


        Debug.Log(www.downloadHandler.text);


        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(4);
        }



        else
        {
            jsonObject = JsonUtility.FromJson<scanObj>(www.downloadHandler.text);
            totalResults++;
            claimTicket = ticketNum;
            okButton.interactable = true;
            string[] narration = jsonObject.Get_TICKETDETAILS_Result[0].NARRATION.Split(',');
            
            anim.SetActive(true);
            if (narration[0] == "ALREADY CLAIMED")
            {
                scanEmote[i].sprite = alreadyClaimed;
                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);
                scanTextIm[i].sprite = alreadyText;
                ticketInfoText.SetActive(true);
                scanTextAc[i].text = narration[1];

            }
            else if (narration[0] == "YOU WIN")
            {
                switch (i)
                {
                    case 0:
                        scanEmote[i].sprite = soratRef[int.Parse(narration[1])];
                        break;
                    case 1:
                        scanEmote[i].sprite = horseRef[int.Parse(narration[1])];
                        break;
                    case 2:
                        scanEmote[i].sprite = ATwoRef[int.Parse(narration[1])];
                        break;
                    case 3:
                        scanEmote[i].sprite = WheelRef[int.Parse(narration[1])];
                        break;
                    case 4:
                        scanEmote[i].sprite = TwelveRef[int.Parse(narration[1])];
                        break;
                    case 5:
                        Debug.Log(i);
                        scanEmote[i].sprite = diceRef[int.Parse(narration[1])];
                        break;
                }

                winScans[i] = ticketNum;

                totalWin += jsonObject.Get_TICKETDETAILS_Result[0].WINAMOUNT;

                youWin = true;

                Debug.Log(i);
                scanTextIm[i].sprite = winImtext;
                ticketInfoText.SetActive(true);
                scanTextAc[i].text = "Win Points : " + jsonObject.Get_TICKETDETAILS_Result[0].WINAMOUNT.ToString("f0");
            }
            else if (narration[0] == "YOU LOSE")
            {
                scanTextIm[i].sprite = lostText;

                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);
                scanEmote[i].sprite = lost;
                ticketInfoText.SetActive(false);
            }
            else if (narration[0] == "DELETED")
            {
                scanTextIm[i].sprite = deleteText;
                scanEmote[i].sprite = deleted;
                ticketInfoText.SetActive(false);
                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);

            }
            else if (narration[0] == "INVALID TICKET")
            {
                scanEmote[i].sprite = invalid;
                scanTextIm[i].sprite = invalidtext;
                ticketInfoText.SetActive(false);
                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (narration[0] == "RESULT NOT DECLARED")
            {
                scanTextIm[i].sprite = notDecText;
                scanEmote[i].sprite = notDeclared;
                ticketInfoText.SetActive(false);
                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (narration[0] == "INVALID COUNTER")
            {
                scanTextIm[i].sprite = invalidtext;
                scanEmote[i].sprite = counter;
                ticketInfoText.SetActive(false);
                Debug.Log(jsonObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }


        }


        totalWIntxt.text = totalWin.ToString();




        scanDone = true;
    }











    IEnumerator startLocalTicket()
    {
        int moneytime = 0;
        moneyInput = int.Parse(qty.text);





        if (File.Exists(path))
        {
            File.Delete(path);
        }
        path = Application.dataPath + "/printlp.pdf";
        var font = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        var fontTwo = iTextSharp.text.FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        
        
        



        using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            iTextSharp.text.Rectangle rectPageSize = new iTextSharp.text.Rectangle(210f, 800f);

            iTextSharp.text.Document document = new iTextSharp.text.Document(rectPageSize, 1, 1, 1, 1);
            iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fileStream);
            document.Open();
            document.NewPage();


            for (int y =0; y < 6; y++)
            {


                info = "";
                info2 = "";

                info3 = "";
                int randomUse = UnityEngine.Random.Range(0, 7);
                int lastRandom = randomUse + 3;
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = 0;
                }

                while (moneytime < moneyInput)
                {
                    Debug.Log(moneytime);



                    for (int i = randomUse; i < lastRandom; i++)
                    {
                        if (moneytime < moneyInput)
                        {
                            points[i] += 10;
                            moneytime++;



                        }
                    }
                }












                switch (y)
                {

                    case 0:
                        for (int i = 0; i < points.Length; i++)
                        {

                            info += i.ToString() + ",";
                            info2 += points[i].ToString() + ",";
                            info3 += "1,";
                        }




                        loginID.urlFour = "https://sorat-api.example/Home/";
                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }
              





                        var paragraph = new iTextSharp.text.Paragraph(String.Format("ID : " + loginID.logedId), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);




                        paragraph = new iTextSharp.text.Paragraph(String.Format("Draw Time :" + nextDrawTime.text + "        Date: " + System.DateTime.Today.Date.ToString()), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);





                        paragraph = new iTextSharp.text.Paragraph(String.Format("Ticket Number  : " + tickNumStr), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);




                        paragraph = new iTextSharp.text.Paragraph(String.Format("DOP    :   " + System.DateTime.Now.ToString()), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);



                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);





                        paragraph = new iTextSharp.text.Paragraph(String.Format("Game  :      Sorat"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);





                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);






                        paragraph = new iTextSharp.text.Paragraph(String.Format("Name                                Qty"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);




                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);




                        for (int i = 0; i < points.Length; i++)
                        {
                            if (points[i] > 0)
                            {
                                paragraph = new iTextSharp.text.Paragraph(String.Format("                             "), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                                paragraph = new iTextSharp.text.Paragraph(String.Format(""), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                                var picTest = iTextSharp.text.Image.GetInstance(Application.dataPath + "/Sprites/Print_sprites/" + i.ToString() + ".png");
                                picTest.ScaleToFit(70f, 70f);
                                paragraph = new iTextSharp.text.Paragraph();
                                paragraph.Add(new iTextSharp.text.Chunk(picTest, 0, 0));
                                paragraph.Add(new iTextSharp.text.Phrase("           " + points[i].ToString(), fontTwo));

                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);

                                paragraph = new iTextSharp.text.Paragraph(String.Format("-----------------------------------------------------------"), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                            }


                        }





                        moneytime = 0;

                        break;

                    case 1:
                        for (int i = 0; i < 10; i++)
                        {

                            info += i.ToString() + ",";
                            info2 += points[i].ToString() + ",";
                            info3 += "1,";
                        }









                        loginID.urlFour = "https://horse-api.example/Home/";
                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }


                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Game  :      Horse Game"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);




                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);





                        paragraph = new iTextSharp.text.Paragraph(String.Format("Name                     Qty"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);





                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);



                        for (int i = 0; i < points.Length; i++)
                        {

                            if (points[i] > 0)
                            {
                                paragraph = new iTextSharp.text.Paragraph();

                                switch (i)
                                {
                                    case 0:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                  " + points[i].ToString(), font));
                                        break;
                                    case 1:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                  " + points[i].ToString(), font));
                                        break;
                                    case 2:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                     " + points[i].ToString(), font));
                                        break;
                                    case 3:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                  " + points[i].ToString(), font));
                                        break;
                                    case 4:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "              " + points[i].ToString(), font));
                                        break;
                                    case 5:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                " + points[i].ToString(), font));
                                        break;
                                    case 6:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "        " + points[i].ToString(), font));
                                        break;
                                    case 7:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                      " + points[i].ToString(), font));
                                        break;
                                    case 8:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                   " + points[i].ToString(), font));
                                        break;
                                    case 9:
                                        paragraph.Add(new iTextSharp.text.Phrase(horseNames[i] + "                     " + points[i].ToString(), font));
                                        break;
                                }



                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                            }

                        }








                        moneytime = 0;
                        break;
                    case 2:
                        for (int i = 0; i < 10; i++)
                        {

                            info += i.ToString() + ",";
                            info2 += points[i].ToString() + ",";
                            info3 += "1,";
                        }







                        loginID.urlFour = "https://a2b2-api.example/Home/";
                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }
                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);
                        paragraph = new iTextSharp.text.Paragraph(String.Format(" Game  :       A2B2"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Num      Qty"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        for (int i = 0; i < points.Length; i++)
                        {

                            if (points[i] > 0)
                            {
                                paragraph = new iTextSharp.text.Paragraph();

                                paragraph.Add(new iTextSharp.text.Phrase(aTwoNames[i] + "             " + points[i].ToString(), font));

                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);

                                paragraph = new iTextSharp.text.Paragraph(String.Format("-----------------------------------------------------------"), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                            }

                        }





                        moneytime = 0;

                        break;
                    case 3:
                        for (int i = 0; i < 10; i++)
                        {

                            info += i.ToString() + ",";
                            info2 += points[i].ToString() + ",";
                            info3 += "1,";
                        }




                        loginID.urlFour = "https://wheel-api.example/Home/";
                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Game  :      Wheel Game"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Num      Qty"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        for (int i = 0; i < points.Length; i++)
                        {

                            if (points[i] > 0)
                            {
                                paragraph = new iTextSharp.text.Paragraph();

                                paragraph.Add(new iTextSharp.text.Phrase(i.ToString() + "             " + points[i].ToString(), font));

                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);

                                paragraph = new iTextSharp.text.Paragraph(String.Format("-----------------------------------------------------------"), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);
                            }

                        }




                        moneytime = 0;

                        break;
                    case 4:
                        for (int i = 0; i < points.Length; i++)
                        {

                            info += i.ToString() + ",";
                            info2 += points[i].ToString() + ",";
                            info3 += "1,";
                        }


                        loginID.urlFour = "https://twelve-api.example/Home/";
                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }
                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Game  :      Twelve Numbers"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("Num      Qty"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);
                        int howMany = 0;

                        for (int i = 0; i < points.Length; i++)
                        {
                            howMany = i + 1;
                            if (points[i] > 0)
                            {
                                paragraph = new iTextSharp.text.Paragraph();

                                paragraph.Add(new iTextSharp.text.Phrase(howMany.ToString() + "             " + points[i].ToString(), font));

                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);

                                paragraph = new iTextSharp.text.Paragraph(String.Format("-----------------------------------------------------------"), font);
                                paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                                document.Add(paragraph);

                            }

                        }

                        moneytime = 0;















                        break;
                    case 5:




                        loginID.urlFour = "https://dice-api.example/Home/";

                        betRange = UnityEngine.Random.Range(0, 3);


                        for (int i = 0; i < 10; i++)
                        {
                            if (i == betRange)
                            {

                                info2 += (moneyInput * 10).ToString() + ",";
                            }
                            else
                            {
                                info2 += "0,";
                            }
                            info += i.ToString() + ",";
                        

                        


                            info3 += "1,";
                        }

                        StartCoroutine(sendInfoAPI(ticketNumbers[y]));
                        taskdone = false;
                        while (!taskdone)
                        {
                            yield return null;
                        }



                        paragraph = new iTextSharp.text.Paragraph(String.Format("Game  :     Dice"), fontTwo);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        paragraph = new iTextSharp.text.Paragraph(String.Format("----------------------------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                            "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                            "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                            "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                            "), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        var picTestTwo = iTextSharp.text.Image.GetInstance(Application.dataPath + "/Sprites/xerox.png");
                        picTestTwo.ScaleToFit(130f, 130f);
                        paragraph = new iTextSharp.text.Paragraph();
                        paragraph.Add(new iTextSharp.text.Chunk(picTestTwo, 0, 0));


                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);
               


                        if (betRange == 0)
                        {
                            paragraph = new iTextSharp.text.Paragraph("    " + (moneyInput * 10).ToString(), font);
                            Debug.Log(betRange);

                        }
                        else if (betRange == 1)
                        {
                            paragraph = new iTextSharp.text.Paragraph("                         " + (moneyInput * 10).ToString(), font);
                            Debug.Log(betRange);
                        }
                        else if (betRange == 2)
                        {
                            paragraph = new iTextSharp.text.Paragraph("                                               " + (moneyInput * 10).ToString(), font);
                            Debug.Log(betRange);
                        }
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);







                        paragraph = new iTextSharp.text.Paragraph(String.Format("-----------------------------------------------------------"), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);







                        paragraph = new iTextSharp.text.Paragraph(String.Format("Points  : " + (moneyInput * 60).ToString()), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);














                        paragraph = new iTextSharp.text.Paragraph(String.Format("FOR AMUSEMENT PURPOSE ONLY."), font);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);


                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "));
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);

                        paragraph = new iTextSharp.text.Paragraph(String.Format("                                    "));
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);



                        var content = writer.DirectContent;
                        var barcode = new iTextSharp.text.pdf.Barcode128();
                        barcode.TextAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                        barcode.Code = tickNumStr;
                        barcode.StartStopText = false;
                        barcode.CodeType = iTextSharp.text.pdf.Barcode128.CODE128;
                        barcode.Extended = true;
                        var codeEmage = barcode.CreateImageWithBarcode(content, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);
                        paragraph = new iTextSharp.text.Paragraph();
                        paragraph.Add(new iTextSharp.text.Chunk(codeEmage, 0, 0));
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        document.Add(paragraph);



                        document.Close();
                        writer.Close();
                        moneytime = 0;
                        touchDisable.gameObject.SetActive(false);


                        break;


                }



            }



        }
        lptog.interactable = true;
        PrintFiles();



    }





    private void PrintFiles()
    {
        Debug.Log(path);
        if (path == null)
            return;
        if (File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            var process = new Process
            {
                StartInfo =
                {
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true,
                    FileName = path,
                    Verb = "Print"

                }
            };
            process.EnableRaisingEvents = true;
            process.Exited += (sender, e) =>
            {
                File.Delete(process.StartInfo.FileName);
                process.Dispose();
            };
            process.Start();
            lptog.isOn = false;
            lptog.interactable = true ;
            qty.text = "";
        }
        catch (Exception ex)
        {
            print(ex);
        }
    }






    IEnumerator ticketAll()
    {
        localTic = "";
        if (PlayerPrefs.HasKey("lastTic"))
        {
            tickNumStr = (int.Parse(PlayerPrefs.GetString("lastTic")) + 1).ToString();

            PlayerPrefs.SetString("lastTic", tickNumStr);

        }
        else
        {
            tickNumStr = 1.ToString();
            PlayerPrefs.SetString("lastTic", tickNumStr);

        }



        for (int i = 0; i < 6; i++)
        {
            switch (i)
            {

                case 0:
                    loginID.urlFour = "https://sorat-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 1:
                    loginID.urlFour = "https://horse-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 2:
                    loginID.urlFour = "https://a2b2-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 3:
                    loginID.urlFour = "https://wheel-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 4:
                    loginID.urlFour = "https://twelve-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 5:
                    loginID.urlFour = "https://dice-api.example/Home/";
                    StartCoroutine(ticketInfAPI(i));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }

                    break;
            }
                
  

        }

        


        lptog.interactable = true;
        lpPlaybutton.interactable = true;
        scanButton.interactable = true;







    }



    IEnumerator ticketInfAPI(int i)
    {

      


        ticketNumarray jsonObject = new ticketNumarray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        Debug.Log(loginID.urlFour + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return www.SendWebRequest();



        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(4);
        }
        else
        {
            jsonObject = JsonUtility.FromJson<ticketNumarray>(www.downloadHandler.text);



            ticketNumbers[i] = jsonObject.SaveTicket_Generatenew2_result[0].Ticket_Number;
            localTic += jsonObject.SaveTicket_Generatenew2_result[0].Ticket_Number + ",";






            Debug.Log(www.downloadHandler.text);
            Debug.Log(jsonObject.SaveTicket_Generatenew2_result[0].Ticket_Number);

            PlayerPrefs.SetString(tickNumStr, localTic);
            Debug.Log(PlayerPrefs.GetString(tickNumStr));



            scanDone = true;


        }

    }




    IEnumerator claimPointsApi(string tickNum, int i)
    {

        switch (i)
        {

            case 0:
                loginID.urlFour = "https://sorat-api.example/Home/";
       
                break;
            case 1:

                loginID.urlFour = "https://horse-api.example/Home/";
                break;
            case 2:
                loginID.urlFour = "https://a2b2-api.example/Home/";
    
                break;
            case 3:

                loginID.urlFour = "https://wheel-api.example/Home/";
                break;
            case 4:
                loginID.urlFour = "https://twelve-api.example/Home/";
        
                break;
            case 5:
                loginID.urlFour = "https://dice-api.example/Home/";
        

                break;
        }


        claimpointsArray jsonObject = new claimpointsArray();
        Debug.Log(loginID.urlFour + "Get_ClaimDetails/?username=" + loginID.logedId + "&TICKETNUMBER=" + tickNum);
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Get_ClaimDetails/?username=" + loginID.logedId  + "&TICKETNUMBER=" + tickNum);
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            jsonObject = JsonUtility.FromJson<claimpointsArray>(www.downloadHandler.text);
            Debug.Log(www.downloadHandler.text);
            buttonLogic.mainMoney = jsonObject.Get_ClaimDetails_Result[0].BALANCE_POINTS;
            balance.text = buttonLogic.mainMoney.ToString();
        }
        scanDone = true;

    }

    IEnumerator sendInfoAPI(string ticketNumber)
    {

        resultsInfo jsonObject = new resultsInfo();

        WWWForm form = new WWWForm();

        form.AddField("drawtime", nextDrawTime.text);
        form.AddField("drawid", currentdrawid);
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        form.AddField("totalqty", moneyInput * 10);
        form.AddField("totalpoints", moneyInput * 10);
        form.AddField("number", info);
        form.AddField("qty", info2);
        form.AddField("point", info3);
        form.AddField("numbers1", info);
        form.AddField("setnames", info3);
        form.AddField("IMEIno", "58671329587321");




        Debug.Log(info2);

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

            jsonObject = JsonUtility.FromJson<resultsInfo>(www.downloadHandler.text);








            if (www.error != null)
            {
                Debug.Log("Error" + www.error);
                SceneManager.LoadScene(0);
            }
            else
            {
                if (jsonObject.api_result[0].Status != "False")
                {
                    taskdone = true;

                }
                else
                {
                    SceneManager.LoadScene(1);
                }
                buttonLogic.mainMoney = jsonObject.api_result[0].Balance;
                balance.text = buttonLogic.mainMoney.ToString();

            }


        }


     




    }

    #region last results
    public IEnumerator getLastApiAll()
    {
        Debug.Log("how");
        for (int i = 0; i < 6; i++)
        {
            switch (i)
            {

                case 0:
                    loginID.urlFour = "https://sorat-api.example/Home/";
               

                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
                    break;
                case 1:
                    loginID.urlFour = "https://horse-api.example/Home/";
                  
                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
                    break;
                case 2:
                    loginID.urlFour = "https://a2b2-api.example/Home/";
                



                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
                    break;
                case 3:
                    loginID.urlFour = "https://wheel-api.example/Home/";
                  
                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
                    break;
                case 4:
                    loginID.urlFour = "https://twelve-api.example/Home/";
                   
                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
                    break;
                case 5:
                    loginID.urlFour = "https://dice-api.example/Home/";
               

                    StartCoroutine(lastfiveAPI(i));
                    lastDone = false;
                    while (!lastDone)
                    {
                        yield return null;
                    }
              
                    break;
            }





        }
        if (lptog.isOn)
        {
            lpTouchDisable.SetActive(false);
        }
        apiTouchDisable.SetActive(false);
    }


    public IEnumerator lastfiveAPI(int i)
    {


        lastfiveObj jsonObject = new lastfiveObj();

        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Fun_sp_last5result/?PlayerID=" + loginID.logedId);
        Debug.Log(loginID.urlFour + "Fun_sp_last5result/?PlayerID=" + loginID.logedId);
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
            jsonObject = JsonUtility.FromJson<lastfiveObj>(www.downloadHandler.text);







            dateValue5 = System.DateTime.Parse(jsonObject.api_result[0].CURRENTDRAWTIME);


            nextDrawTime.text = dateValue5.ToString("h:mm");






            int imageNumber = int.Parse(jsonObject.api_result[0].RESULT);

            currentdrawid = jsonObject.api_result[0].CURRENTDRAWID;
         

      
            datevalue2 = System.DateTime.Parse(jsonObject.api_result[0].ServerTime);
            DateTime dateValue = System.DateTime.Parse(jsonObject.api_result[0].CURRENTDRAWTIME);
            datetime3 = jsonObject.api_result[0].CURRENTDRAWTIME;
            timer = (dateValue - datevalue2).TotalSeconds;

      


        switch (i)
            {
                case 0:
                    sor.sprite = soratRef[imageNumber];
                    break;
                case 1:
                    hor.sprite = horseRef[imageNumber];
                    break;
                case 2:
                    atw.sprite = ATwoRef[imageNumber];
                    break;
                case 3:
                    whee.sprite = WheelRef[imageNumber];
                    break;
                case 4:
                    twel.sprite = TwelveRef[imageNumber];
                    break;
                case 5:
                    die.sprite = diceRef[imageNumber];
                    break;
            }



            lastDone = true;






        }

    }



    #endregion






    IEnumerator boolApiFunc()
    {

        statusBool jsonObject = new statusBool();



        UnityWebRequest www = UnityWebRequest.Get("https://status-check.example/getStatus");

        www.timeout = 4;
        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);


        jsonObject = JsonUtility.FromJson<statusBool>(www.downloadHandler.text);




        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            string gameNametoCheck = "SixOnePC";

            for(int i =0; i < jsonObject.games.Length; i++)
            {
                if (jsonObject.games[i].gameName == gameNametoCheck)
                {
                    if(jsonObject.games[i].gameStatus == false)
                    {
                        SceneManager.LoadScene(0);
                    }
                }
            }
        }

    }



}
