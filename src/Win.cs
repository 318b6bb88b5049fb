using UnityEngine;

public class Win : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Called every frame while this component is enabled.
        GameManager.Instance.win();
    }
}
