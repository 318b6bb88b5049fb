using UnityEngine;

public class FIN : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("WESH");       
       // Loads the ending only when the player reaches it.
       if (collision.tag == "Player")
           UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Cinematique de fin");
    }
}
