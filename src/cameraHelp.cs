using UnityEngine;

public class cameraHelp : MonoBehaviour
{
    public bool startRace;
}
