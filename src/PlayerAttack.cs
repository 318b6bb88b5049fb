/*
 * On the E key, when the cooldown has elapsed and PlayerController reports the player grounded and
 * able to move, it plays the attack. After 0.5 s it damages every enemy-layer collider in the
 * attackRange circle through EnemyInventory. CantMoveDuringAttack disables movement for
 * StartTimeBtwAttack seconds, the same length as the cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{

    public Rigidbody2D playerRB;
    private Animator playerAnim;

    public float cooldown;

    public Transform attackpos;
    public LayerMask enemies;
    public float attackRange;
    public int damage;


    public float StartTimeBtwAttack;

    // Start is called before the first frame update
    void Start()
    {
        playerAnim = GetComponent<Animator>();
        playerRB = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        // cooldown is reset to StartTimeBtwAttack on each attack and counts down only while
        // positive.
        if (cooldown <= 0)
        {
            if (Input.GetKeyDown(KeyCode.E) && GetComponent<PlayerController>().GetIsGrounded() && GetComponent<PlayerController>().GetCanMove())
            {
                StartCoroutine(handleattack());
                // ToggleCanMove inverts the flag, so this coroutine's two calls restore movement
                // after the wait.
                StartCoroutine(CantMoveDuringAttack());
                cooldown = StartTimeBtwAttack;
            }
        }
        else
        { 
            cooldown -= Time.deltaTime; 
        }
    }

    IEnumerator handleattack()
    {
        playerAnim.SetTrigger("attack");
        yield return new WaitForSeconds(0.5f);
        // Enemies are gathered at the moment the delay ends, not when the key was pressed.
        Collider2D[] HitEnemies = Physics2D.OverlapCircleAll(attackpos.position, attackRange, enemies);
        foreach (Collider2D enemy in HitEnemies)
        {
            enemy.GetComponent<EnemyInventory>().Degats(damage);
            // Pushes the player once per enemy hit; velocity (3, -1) gives an impulse of (5, 2),
            // and two enemies push twice.
            playerRB.AddForce(new Vector2(2 + playerRB.velocity.x, 1 - playerRB.velocity.y), ForceMode2D.Impulse);
        }
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(attackpos.position, attackRange);

    }

    IEnumerator CantMoveDuringAttack()
    {
        GetComponent<PlayerController>().ToggleCanMove();
        yield return new WaitForSeconds(StartTimeBtwAttack);
        GetComponent <PlayerController>().ToggleCanMove();
    }
}
