using UnityEngine;

public class buttonHoldATwoWheel1 : MonoBehaviour
{
    public float Money;
    public string names;
}
