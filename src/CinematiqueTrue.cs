using UnityEngine;

public class CinematiqueTrue : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Setting the flag in Start marks this scene as a cutscene.
        GameManager.Instance.cinematique = true;
    }
}
