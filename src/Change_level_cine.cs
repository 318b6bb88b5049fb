using UnityEngine;

public class Change_level_cine : MonoBehaviour
{
    public string scene;

    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.cinematique = false;
    }

    // Update is called once per frame
    void Update()
    {        
        // Runs once per frame, so a load request is issued every frame until the scene changes.
        for (int i =0; i != 1; i++)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
        }
    }
}
