using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class moneyClass : MonoBehaviour
{
    public float money, prevMoney, limiter, multiHelp;
    public Image buttonImage;
    public TextMeshProUGUI moneyText;
}
