/*
 * Drives the login screen. Start quits if another process with the product's name is running,
 * prefills the last saved login name and records device details. EnterFunc calls loginTrig, which
 * starts the logInCall coroutine to POST the credentials and device fields to the LoginClient
 * endpoint. On a true Status the balance and points go into statics, local print history is wiped
 * if the user changed, and logInSuccess loads scene 1 after one second; otherwise the warning icon
 * is shown. The statics carry the session to other scenes, for example logedId on printed tickets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System.IO;
using UnityEngine.SceneManagement;

public class loginID: MonoBehaviour
{
    public GameObject exclam;
    /// <summary>
    /// Static login name, read by printWheel1 when it prints the retailer line on tickets.
    /// </summary>
    public static string logedId;

    public static string url = "https://api38.sample-host.example/Home/";

    public static string urlTwo = "https://ftapi.sample-host.example/Home/";

    public static string urlThree = "https://diceapi.sample-host.example/Home/";

    public static string urlFour = "https://ng2api1.sample-host.example/Home/";

    public static string password;

    public static string gameName;

    public TMPro.TextMeshProUGUI networkErrortext;

    public static string networkError;

    public TMP_InputField logId;
    public TMP_InputField passwordId;

    /// <summary>
    /// JsonUtility fills public fields by exact, case-sensitive key name, so these fields must
    /// match the server's JSON keys.
    /// </summary>
    [System.Serializable]
    public class Player
    {
        public bool Status;
        public float BALANCE_POINTS;
        public float recievedPoints;
        public float sentPoints;
        public string parentid;
        public string Message;
        public string ISACTIVE;
        public string AgentID;
        public string version;
        public string CustomerName;
        public string CustomerID;
    }
    [System.Serializable]
    public class loginObj
    {
        public Player[] LoginClient_Result;
    }
    [System.Serializable]
    public class Playerdraw
    {
        public string drawtime;
    }
    [System.Serializable]
    public class loginObjdraw
    {
        public Playerdraw[] getmynextdrawdetails_Result;
    }
    [System.Serializable]
    public class Block
    {
        public bool IS_Block;
    }
    TextAsset statusBool;
    public static string imei, deviceName, ram;
    public static int infoSent;
    public static float balanceID, recievedpoints, sentPoints;
    public void Start()
    {
        urlFour = "https://ng2api1.sample-host.example/Home/";
        int count = 0;
        // This process also matches its own name, so a count above 1 means a second instance is
        // running.
        foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
        {
            if (p.ProcessName == Application.productName)
            {
                count++;
            }
        }
        if (count > 1)
        {
            Application.Quit();
        }
        Debug.Log("network = " + networkError);
        // GetString returns an empty string when no name has been saved yet.
        logId.text = PlayerPrefs.GetString("playerName");
        menuPanel.authenticate = true;


        deviceName = SystemInfo.deviceModel;
        imei = SystemInfo.deviceUniqueIdentifier;

        ram = SystemInfo.systemMemorySize.ToString();


        // The label shows whatever networkError held when the scene started; EnterFunc later
        // clears the static but not this label.
        networkErrortext.text = networkError;
    }
    public void numKeyboard()
    {
        logId.keyboardType = TouchScreenKeyboardType.NumberPad;
    }
    public void report()
    {
        SceneManager.LoadScene(3);
    }
    public void exitFunc()
    {
        Application.Quit();
    }
    public void EnterFunc()
    {
        exclam.SetActive(false);
        loginTrig();
        networkError = "";
    }
    public void changeTimeZone()
    {
        // FindSystemTimeZoneById throws TimeZoneNotFoundException on platforms that do not know
        // this id; the converted time is only logged.
        TimeZoneInfo indiaTime = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
        Debug.Log(TimeZoneInfo.ConvertTime(System.DateTime.Now, indiaTime));
    }
    void loginTrig()
    {
        logedId = logId.text;
        password = passwordId.text;
        // Both fields are required; empty or whitespace-only input returns without any message to
        // the user.
        if (string.IsNullOrWhiteSpace(logedId) || string.IsNullOrWhiteSpace(password))
        {
            return;
        }
        StartCoroutine(logInCall(logedId, password));
    }


    IEnumerator logInCall(string userName, string passwordText )
    {
        urlFour = "https://ng2api1.sample-host.example/Home/";
        
        imei = SystemInfo.deviceUniqueIdentifier;
        loginObj loginInfo = new loginObj();
        // The password is masked here, so this log line never contains it.
        Debug.Log(urlFour + "LoginClient/?username=" + userName + "&password=***" + "&IMEIno=" + imei + "&mobiledesc=" + ram);
        WWWForm form = new WWWForm();
        form.AddField("username", userName);
        form.AddField("password", passwordText);
        form.AddField("IMEIno", imei);
        form.AddField("mobiledesc", ram);
        using UnityWebRequest www = UnityWebRequest.Post(urlFour + "LoginClient/", form);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);

        // A network or HTTP failure is only logged; neither the warning icon nor the error label
        // changes.
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            loginInfo = JsonUtility.FromJson<loginObj>(www.downloadHandler.text);
            // Indexing [0] throws if the server returns an empty result array.
            if (loginInfo.LoginClient_Result[0].Status)
            {
                buttonLogic.mainMoney = loginInfo.LoginClient_Result[0].BALANCE_POINTS;
                Debug.Log(buttonLogic.mainMoney);
                recievedpoints = loginInfo.LoginClient_Result[0].recievedPoints;

                // When the name differs from the last saved one, every file in the six
                // printHistory game folders is deleted, removing the previous user's ticket PDFs;
                // GetFiles throws if a folder does not exist.
                if (PlayerPrefs.GetString("playerName") != logedId)
                {
                    DirectoryInfo dire = new DirectoryInfo(Application.dataPath + "/printHistory/ATwo/");
                    foreach (var file in dire.GetFiles())
                    {
                        file.Delete();
                    }
                    DirectoryInfo dire1 = new DirectoryInfo(Application.dataPath + "/printHistory/dice/");
                    foreach (var file in dire1.GetFiles())
                    {
                        file.Delete();
                    }
                    DirectoryInfo dire2 = new DirectoryInfo(Application.dataPath + "/printHistory/horse/");
                    foreach (var file in dire2.GetFiles())
                    {
                        file.Delete();
                    }
                    DirectoryInfo dire3 = new DirectoryInfo(Application.dataPath + "/printHistory/sorat/");
                    foreach (var file in dire3.GetFiles())
                    {
                        file.Delete();
                    }
                    DirectoryInfo dire4 = new DirectoryInfo(Application.dataPath + "/printHistory/twelve/");
                    foreach (var file in dire4.GetFiles())
                    {
                        file.Delete();
                    }
                    DirectoryInfo dire5 = new DirectoryInfo(Application.dataPath + "/printHistory/wheel/");
                    foreach (var file in dire5.GetFiles())
                    {
                        file.Delete();
                    }
                }

                // Saved only after the comparison above, so that check always compares against the
                // previous login.
                PlayerPrefs.SetString("playerName", logedId);
                sentPoints = loginInfo.LoginClient_Result[0].sentPoints;

                password = passwordText;
                StartCoroutine(logInSuccess());
            }
            else
            {
                exclam.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides the warning, waits one second, then loads the scene at build index 1.
    /// </summary>
    IEnumerator logInSuccess()
    {
        exclam.SetActive(false);

        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(1);
    }

    IEnumerator logInCalldraw()
    {
        loginObjdraw loginInfo = new loginObjdraw();
        // The login name is appended directly after the question mark, with no key=value pair.
        UnityWebRequest www = UnityWebRequest.Get(url + "getmynextdrawdetails?" + logedId);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        loginInfo = JsonUtility.FromJson<loginObjdraw>(www.downloadHandler.text);

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
    }


}
