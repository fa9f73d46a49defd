/*
 * On each 2D trigger entry, stores the entering object as mainLog.num, overwriting the previous
 * one.
 */
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class wheelHitbox1 : MonoBehaviour
{
    public  mainLogicATwoWheel1 mainLog;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        mainLog.num = collision.gameObject;
    }
}
