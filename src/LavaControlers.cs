/*
 * On trigger entry, a "Player" gets knockback(Power) and 1 damage, and a "Boss" gets 5 damage and
 * knockback(1600). This needs the matching components on each.
 */
using UnityEngine;

public class LavaControlers : MonoBehaviour
{

    public float Power;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponent<PlayerController>().knockback(Power);
            collision.GetComponent<PlayerInventory>().Degats(1);
        }

        // Checked independently of the player branch; a "Boss" must have EnemyInventory and
        // BossController.
        if (collision.tag == "Boss")
        {
            collision.GetComponent<EnemyInventory>().Degats(5);
            collision.GetComponent<BossController>().knockback(1600);

        }
    }

}
