using System;
using UnityEngine;
using TMPro;

public class mainLogicATwo2 : MonoBehaviour
{
    public int resultNum;
    public GameObject reprintObj;
    public string ticketNumprint;
    public DateTime dateValue5;
    public float betMoneyTarget;
    public TextMeshProUGUI nextDrawText;
    public buttonHoldATwoWheel1[] all;
}
