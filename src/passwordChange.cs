using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.UI;

public class passwordChange : MonoBehaviour
{
    public TMP_InputField oldPassword;
    public TMP_InputField newPassword;
    public TMP_InputField confirmPassword;
    public GameObject passwordChanged;
    public TextMeshProUGUI passResult;


    public void resetPassword(){

        newPassword.text = " ";
         confirmPassword.text = " ";
         oldPassword.text = " ";

    }
    public void updatePassword()
    {
        if(newPassword.text == confirmPassword.text)  
        {
            StartCoroutine(takebuttonAPI());
        }
        else
        { passResult.text = "New Passwords do not match"; }
       
    }

  

    IEnumerator takebuttonAPI()
    {
        passwordObj passinfo = new passwordObj();

        //Send Api request to change the password
        UnityWebRequest www = UnityWebRequest.Get("http://api.game-server.example/Home/Fun_Change_Password/?retailerid=" + loginID.logedId + "&oldpassword=" + UnityWebRequest.EscapeURL(oldPassword.text) +"&newpassword="+UnityWebRequest.EscapeURL(newPassword.text));
        Debug.Log("http://api.game-server.example/Home/Fun_Change_Password/?retailerid=" + loginID.logedId);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        //parse the response 
        string WWWTextTemp = www.downloadHandler.text;
        passinfo = JsonUtility.FromJson<passwordObj>(WWWTextTemp);
        
       if (passinfo.api_result[0].Column1== "Password updated.") 
        {
            Debug.Log ("Password updated");

                passwordChanged.SetActive(true);

            passResult.text = "Password Updated";
        }
        else
        {
            passResult.text = "Invalid Password";
            Debug.Log ("password not updated");
        }
        
    }

    //Password changes classes

    [System.Serializable]
    public class passwordclass
    {

        public string Column1;

    }
    //Response class
    [System.Serializable]
    public class passwordObj
    {
        public passwordclass[] api_result;

    }

}
