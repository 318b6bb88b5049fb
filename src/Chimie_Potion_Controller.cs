/*
 * Sets its velocity to 8 units/s along its spawn-time right axis. Any trigger contact destroys it,
 * and a player contact also deals Degats and spawns SonPotion.
 */
using UnityEngine;

public class Chimie_Potion_Controller : MonoBehaviour
{

    public int Degats;
    public GameObject SonPotion;

    private Rigidbody2D RB;

    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody2D>();
        RB.velocity = transform.right * 8;

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            collision.GetComponent<PlayerInventory>().Degats(Degats);
            Instantiate(SonPotion, transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
        Debug.Log("OK");
    }
}
