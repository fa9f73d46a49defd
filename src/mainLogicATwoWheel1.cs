using System;
using UnityEngine;
using TMPro;

public class mainLogicATwoWheel1 : MonoBehaviour
{
    public GameObject num;
    public GameObject reprintObj;
    public string ticketNumprint;
    public DateTime dateValue5;
    public float betMoneyTarget;
    public TextMeshProUGUI nextDrawText;
    public buttonHoldATwoWheel1[] all;
}
