/*
 * Turns off the assigned Animator when disableAnimator is called, freezing its current pose.
 */
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class animDisable : MonoBehaviour
{
    public Animator anim;
    public void disableAnimator()
    {
        anim.enabled = false;
    }
}
