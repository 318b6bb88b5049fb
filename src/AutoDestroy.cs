using UnityEngine;

public class AutoDestroy : MonoBehaviour
{

    public float aliveTime;

    // Start is called before the first frame update
    void Start()
    {
        // Schedules destruction aliveTime seconds after Start; zero destroys at frame end.
        Destroy(gameObject, aliveTime);
    }
}
