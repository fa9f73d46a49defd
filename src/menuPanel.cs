using UnityEngine;

public class menuPanel : MonoBehaviour
{
    public static bool authenticate;
}
