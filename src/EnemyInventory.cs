/*
 * Holds an enemy's Life. Degats subtracts from it, then either spawns DamageSound or, at zero or
 * below, calls Death, which spawns DeathSound and destroys the object.
 */
using UnityEngine;

public class EnemyInventory : MonoBehaviour
{
    public int Life;
    public GameObject DeathSound;
    public GameObject DamageSound;

    public void Degats(int nbrDegats)
    {
        Life -= nbrDegats;

        // Life 3 hit for 5 becomes -2 and dies; overkill is not clamped.
        if (Life <= 0)
        {
            Death();
        } else
        {
            Instantiate(DamageSound, transform.position, Quaternion.identity);
        }

        Debug.Log("-1 life boss");
    }

    public void Death()
    {
        Instantiate(DeathSound, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
