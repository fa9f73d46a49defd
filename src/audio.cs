/*
 * Holds an AudioMixer reference assigned in the Inspector; the class defines no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class audio : MonoBehaviour
{
    public AudioMixer audioMixer;
}
