using UnityEngine;

public class recieveClass : MonoBehaviour
{
}
