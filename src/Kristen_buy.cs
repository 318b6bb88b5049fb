using UnityEngine;

public class Kristen_buy : MonoBehaviour
{
    public GameObject Life;
    public GameObject ErrorSound;

    public Transform LifeSpawnLocation;
    private int lastBuyFrame;

    private void OnTriggerStay2D(Collider2D collision)
    {
        // GetButtonDown is true for only one frame, so a purchase needs a press while already
        // overlapping; a frame with several physics steps still buys once.
        if(collision.tag == "Player" && Input.GetButtonDown("Ouvrir") && Time.frameCount != lastBuyFrame)
        {
            lastBuyFrame = Time.frameCount;

            // Costs one coin per life; with zero coins only the error sound plays.
            if (collision.GetComponent<PlayerInventory>().GetCoroname() > 0)
            {
                collision.GetComponent<PlayerInventory>().LoseCoroname(1);
                Instantiate(Life, LifeSpawnLocation.position, Quaternion.identity);
            }
            else
            {
                Instantiate(ErrorSound, transform.position, Quaternion.identity);
            }
        }
    }

}
