/*
 * Chases the object tagged "Player" once it comes within detectionRadius, and inside
 * StoppingDistance stands still and attacks on a timer. Start caches the target and this object's
 * Animator and Rigidbody2D. Update then picks approach or attack each frame from the distance, and
 * Flip turns the sprite toward the target. handleattack runs as a coroutine and applies damage to
 * player-layer colliders through PlayerInventory after a wind-up. knockback lets other scripts
 * launch it vertically.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2Controller : MonoBehaviour
{
    public Rigidbody2D enemyRB;

    public float speed;
    public int Degats;
    private Animator enemyanim;

    public float detectionRadius;
    private Transform Target;
    public float StoppingDistance;

    public Transform attackposen;
    public LayerMask player;
    public float attackRangeEn;

    private float timebtwattack;
    public float StartTimeBtwAttack;

    // Start is called before the first frame update
    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        enemyanim = GetComponent<Animator>();
        enemyRB = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

        // Measured every frame, so the target must exist for the whole scene or this line throws.
        float distance = Vector2.Distance(Target.position, transform.position);

        if (distance < StoppingDistance)
        {
            transform.position = Vector2.MoveTowards(transform.position, Target.position, 0 * Time.deltaTime);
            enemyanim.SetFloat("MoveSpeed", 0);
            Flip();

            // The timer starts at 0, so the first attack fires on the first frame inside
            // StoppingDistance. Outside that range the countdown pauses.
            if (timebtwattack <= 0)
            {
                StartCoroutine(handleattack());
                timebtwattack = StartTimeBtwAttack;
            }
            else
            {
                timebtwattack -= Time.deltaTime;
            }
        }

        else if (distance <= detectionRadius)
        {
            enemyanim.SetFloat("MoveSpeed", Mathf.Abs(speed));

            transform.position = Vector2.MoveTowards(transform.position, Target.position, speed * Time.deltaTime);
            Flip();
        }
    }

    IEnumerator handleattack()
    {
        enemyanim.SetTrigger("Attack");
        // Hits are checked 0.4 s after the trigger, so a player who leaves the circle during the
        // wind-up is not damaged.
        yield return new WaitForSeconds(0.4f);
        Collider2D[] hitplayer = Physics2D.OverlapCircleAll(attackposen.position, attackRangeEn, player);
        foreach (Collider2D playerCollider in hitplayer)
        {
            // Each collider found must carry a PlayerInventory.
            playerCollider.GetComponent<PlayerInventory>().Degats(Degats);
        }
    }

    void Flip()
    {
        // Equal x leaves the current rotation unchanged.
        if (Target.position.x - transform.position.x > 0)
        {
            transform.localEulerAngles = new Vector2(0, -180);
        }

        else if (Target.position.x - transform.position.x < 0)
        {
            transform.localEulerAngles = new Vector2(0, 0);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, detectionRadius);

        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, StoppingDistance);

        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(attackposen.position, attackRangeEn);
    }

    public void knockback(float power)
    {
        // The impulse's y part is power minus the current vertical speed; power 1600 with
        // velocity.y -2 gives 1602, so a falling boss gets a bigger push.
        enemyRB.AddForce(new Vector2(0, power - enemyRB.velocity.y), ForceMode2D.Impulse);

    }
}
