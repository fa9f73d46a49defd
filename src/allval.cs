using UnityEngine;

public class allval : MonoBehaviour
{
    public string laastHorse, lasta2b2, lastdice, lastsorat, lasttwelveNums, lastwheel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
