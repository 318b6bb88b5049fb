using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{

    public GameObject UIOption;
    public GameObject UIMain;



    // Start is called before the first frame update
    void Start()
    {
        // Options panel starts hidden; UIMain is left as set in the scene.
        UIOption.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void play()
    {
        // Scene name must match a scene in the build exactly, including the accent.
        SceneManager.LoadSceneAsync("Cinématique");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
