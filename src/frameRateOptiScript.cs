/*
 * Two public methods cap the application's target frame rate at 50 or 24 frames per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class frameRateOptiScript : MonoBehaviour
{
    public void frameRateOpti()
    {
        Application.targetFrameRate = 50;
    }
    public void frameRateOptitwo()
    {
        Application.targetFrameRate = 24;
    }
}
