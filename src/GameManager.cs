/*
 * Singleton that survives scene loads and holds the coroname count, player life, dialogue progress
 * and the cinematique flag. Awake keeps the first instance and destroys any later copy. Update
 * clears "dialogue1" objects once two dialogues are done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public static GameManager Instance;

    public int coronames;

    public GameObject EndUI;

    public int player_life = 10;

    public int dialogue;

    public bool cinematique;

    private void Awake()
    {
        // A copy created by reloading a scene destroys itself here, so the surviving instance
        // keeps its counters.
        if(Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
        // EndUI is kept across loads as well, together with this object.
        DontDestroyOnLoad(EndUI);
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if(dialogue >= 2)
        {
            foreach(GameObject obj in GameObject.FindGameObjectsWithTag("dialogue1"))
            {
                Destroy (obj);
            }
        }
    }

    public void play()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Cinématique");
    }

    public void replay()
    {
        // Life and coronames go back to their starting values before the active scene reloads.
        player_life = 10;
        coronames = 0;
        Instance.cinematique = false;
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);

    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void win()
    {
        // Requires a UIController on this same GameObject.
        this.GetComponent<UIController>().EndGame();
    }

}
