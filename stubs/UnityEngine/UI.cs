// Stand-in for Unity: UI, TextMeshPro, event system, scene management and audio mixer types.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
        public int characterLimit;
        public TouchScreenKeyboardType keyboardType;
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IUpdateSelectedHandler { void OnUpdateSelected(BaseEventData data); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData data); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData data); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;
        /// <summary>Set by the host: loads the scene named, after the frame in which a script asked for it.</summary>
        public static Action<string> loader = name => Debug.Log("No host loads scene " + name);
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex.ToString();
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
