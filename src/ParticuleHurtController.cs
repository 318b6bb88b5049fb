/*
 * Deals Degats to the player each time the player enters this trigger.
 */
using UnityEngine;

public class ParticuleHurtController : MonoBehaviour
{

    public int Degats;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            collision.GetComponent<PlayerInventory>().Degats(Degats);
        }
    }
}
