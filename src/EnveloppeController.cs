/*
 * Removes this object when the player touches its trigger.
 */
using UnityEngine;

public class EnveloppeController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
