using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public class info : MonoBehaviour
{
    public wheelRotation wheelrotation;
    public Image[] image;
    public Sprite[] soratRef;
    public TMP_InputField scanNum;
    public TextMeshProUGUI scanText;

    public void results()
    {
        for (int i = 0; i < image.Length; i++)
        {
            image[i].sprite = soratRef[int.Parse(wheelrotation.splitArray[i])];
        }
    }

    public void scan()
    {
        StartCoroutine(scanAPI());
    }

    IEnumerator scanAPI()
    {
        UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + scanNum.text);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            menuCombine.scanclass ticket = JsonUtility.FromJson<menuCombine.scanObj>(www.downloadHandler.text).Get_TICKETDETAILS_Result[0];
            scanText.text = ticket.NARRATION;
            if (ticket.WINAMOUNT > 0)
            {
                scanText.text += "\nWin Points : " + ticket.WINAMOUNT.ToString("f0");
            }
        }
    }
}
