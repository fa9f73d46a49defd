/*
 * Shows the glow object while a pointer is held down on this UI element and hides it on release;
 * selection updates are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class buttonSprite : MonoBehaviour, IUpdateSelectedHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject glow;

    public void OnUpdateSelected(BaseEventData data)
    {
    }

    public void OnPointerDown(PointerEventData data)
    {
        glow.SetActive(true);
    }
    public void OnPointerUp(PointerEventData data)
    {
        glow.SetActive(false);
    }
}
