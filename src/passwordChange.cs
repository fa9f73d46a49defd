/*
 * Runs a password-change form. updatePassword checks that the new and confirm fields match, then
 * starts the changePasswordAPI coroutine. That coroutine posts the retailer id with the old and
 * new passwords and shows the outcome in passResult. Only an exact success string in the JSON
 * reply activates passwordChanged.
 */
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

        // A single space is written rather than an empty string, so the two new-password fields
        // still compare equal right after a reset.
        newPassword.text = " ";
         confirmPassword.text = " ";
         oldPassword.text = " ";

    }
    public void updatePassword()
    {
        // Only the two new fields are compared here, and the old password is just sent. Two
        // matching blank fields also pass this check.
        if(newPassword.text == confirmPassword.text)  
        {
            StartCoroutine(changePasswordAPI());
        }
        else
        { passResult.text = "New Passwords do not match"; }
       
    }

  

    IEnumerator changePasswordAPI()
    {
        passwordObj passinfo = new passwordObj();

        //Send Api request to change the password
        WWWForm form = new WWWForm();
        form.AddField("retailerid", loginID.logedId);
        form.AddField("oldpassword", oldPassword.text);
        form.AddField("newpassword", newPassword.text);
        using UnityWebRequest www = UnityWebRequest.Post("https://api.game-server.example/Home/Fun_Change_Password/", form);
        // The log shows the retailer id as a query string, but the request carries all three
        // fields in the POST body.
        Debug.Log("https://api.game-server.example/Home/Fun_Change_Password/?retailerid=" + loginID.logedId);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        // A transport or HTTP error shows its text and ends the coroutine, and the body is not
        // parsed.
        if (www.error != null)
        {
            passResult.text = www.error;
            yield break;
        }
        //parse the response 
        passinfo = JsonUtility.FromJson<passwordObj>(www.downloadHandler.text);
        
       // Success needs a non-empty api_result whose first Column1 is exactly "Password updated.";
       // any other text, case or a missing array takes the failure branch.
       if (passinfo != null && passinfo.api_result != null && passinfo.api_result.Length > 0 && passinfo.api_result[0].Column1== "Password updated.") 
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
        /// <summary>
        /// JsonUtility matches by field name, so api_result and Column1 must equal the response
        /// keys exactly.
        /// </summary>
        public passwordclass[] api_result;

    }

}
