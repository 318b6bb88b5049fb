using UnityEngine;

public class Change_level_cine : MonoBehaviour
{
    public string scene;
    private bool loading;

    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.cinematique = false;
    }

    // Update is called once per frame
    void Update()
    {        
        // Runs once per frame, but the load is requested only once.
        for (int i =0; i != 1 && !loading; i++)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
            loading = true;
        }
    }
}
