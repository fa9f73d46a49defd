using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class rePrintTwelve : MonoBehaviour
{
    public string dataPath;
    public Button button;
    public TextMeshProUGUI textName;
}
