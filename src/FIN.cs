using UnityEngine;

public class FIN : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("WESH");       
       // Loads the ending on contact with any trigger collider, not only the player.
       UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Cinematique de fin");
    }
}
