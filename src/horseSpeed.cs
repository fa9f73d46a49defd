using UnityEngine;

public class horseSpeed : MonoBehaviour
{
    public bool startRace;
    public float speed;

    void Update()
    {
        if (startRace)
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
        }
    }
}
