/*
 * Heart pickup: on player contact, destroys itself, adds gainvie to PlayerInventory and spawns the
 * reward effect.
 */
using UnityEngine;

public class HeartController : MonoBehaviour
{

    public int gainvie;
    public GameObject reward;


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            Destroy(gameObject);
            collision.gameObject.GetComponent<PlayerInventory>().GainVie(gainvie);
            Instantiate(reward,transform.position,Quaternion.identity);
        }
    }
}
