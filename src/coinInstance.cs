using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Both Unity callbacks are empty, so attaching this changes nothing.
/// </summary>
public class coinInstance : MonoBehaviour
{
    int valueHold;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
