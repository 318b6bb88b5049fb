/*
 * Pickup that, on player contact, destroys its whole root hierarchy, adds gainCoroname to the
 * player's PlayerInventory and spawns CoronameSound. Destroy is deferred to the end of the frame,
 * so the following lines still run.
 */
using UnityEngine;

public class CoronameController : MonoBehaviour
{

    public int gainCoroname;
    public GameObject CoronameSound;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject.Destroy(gameObject.transform.root.gameObject);
            collision.gameObject.GetComponent<PlayerInventory>().GainCoroname(gainCoroname);
            Instantiate(CoronameSound, transform.position, Quaternion.identity);
        }
    }
}
