/*
 * A Unity component that only holds a recieveClass reference.
 */
using UnityEngine;

public class recieveHelpSorat : MonoBehaviour
{

    public recieveClass receiveclass;
}
