/*
 * Groups chip and bet money fields; static mainMoney holds the player balance that loginID writes
 * after a successful login.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonLogic : MonoBehaviour
{
    public moneyClass[] buttons;
    public Image image;
    public float middleMoney, indiMon;
    public static float chipMoney, betMoney, coinCancel, refund;
    public TMPro.TextMeshProUGUI coinVal;
    /// <summary>
    /// Static, so the one balance value is shared by every instance and survives scene loads.
    /// </summary>
    public static float mainMoney;
    Color colortwo = new Color(255f, 255f, 255f, 0);
    Color color = new Color(255f, 255f, 255f, 1);
    private static GameObject buttonName;

    public float thisVal;
    public float previousVal;
    public Color imageColor;
}
