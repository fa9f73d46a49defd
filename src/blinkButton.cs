/*
 * Pulses the Image between black and green while startBlink is set, and stops the screen from
 * dimming once the component starts.
 */
using UnityEngine.UI;
using UnityEngine;

public class blinkButton : MonoBehaviour
{
    public Image image;
    public Color color;
    public bool startBlink = false;
    bool changeColor = false;
    Color highlight = new Color(54, 166, 16,1);
    int multiplier = 5;
    void Start()
    {
        image = GetComponent<Image>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Update()
    {
        if (startBlink)
        {
            // PingPong bounces between 0 and 0.9 at five times game speed, so the colour never
            // becomes fully green.
            image.color = Color.Lerp(Color.black, Color.green, Mathf.PingPong(Time.time * this.multiplier, 0.9f));
        }
    }
}
