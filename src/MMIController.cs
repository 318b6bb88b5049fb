/*
 * Melee enemy that, while target is inside TargetDistance, moves toward it, faces it and starts an
 * attack on a timer. Each attack opens a 0.5 s window through IsinAttack. OnTriggerStay2D consumes
 * the window to deal NbrDegats to the player. Flip tracks facing with facingRight and a 180°
 * rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MMIController : MonoBehaviour
{

    public int NbrDegats;
    public float speed;
    public float TargetDistance;
    public Transform target;

    private Animator MMIAnim;
    private Rigidbody2D MMIRB;
    private SpriteRenderer MMIRenderer;

    private bool facingRight;

    private float timebtwattack;
    public float StartTimeBtwAttack;

    /// <summary>
    /// True only between the attack trigger and 0.5 s later, or until a hit consumes it.
    /// </summary>
    private bool IsinAttack;


    // Start is called before the first frame update
    void Start()
    {
        MMIRB = GetComponent<Rigidbody2D>();
        MMIRenderer = GetComponent<SpriteRenderer>();
        MMIAnim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            // There is no inner stop distance, so it keeps closing in until MoveTowards puts it on
            // the target.
            if (Vector2.Distance(transform.position, target.position) < TargetDistance)
            {
                transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

                MMIAnim.SetBool("Run", true);

                if (transform.position.x < target.position.x)
                {
                    if (!facingRight)
                    {
                        Flip();
                    }

                }
                else
                {
                    if (facingRight)
                    {
                        Flip();
                    }
                }

                // Counting happens only while the target is in range; the timer starts at 0, so
                // the first attack opens at once.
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
            else { MMIAnim.SetBool("Run", false); }
        }
    }

    IEnumerator handleattack()
    {
        IsinAttack = true;
        MMIAnim.SetTrigger("Attack");
        yield return new WaitForSeconds(0.5f);
        // Closes the window whether or not a hit landed.
        IsinAttack = false;
    }

    void Flip()
    {
        facingRight = !facingRight;
        transform.Rotate(0f, 180f, 0f);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, TargetDistance);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Hits once per attack window, also a player already overlapping when the window opens.
        if(collision.tag == "Player" && IsinAttack)
        {
            collision.GetComponent<PlayerInventory>().Degats(NbrDegats);
            IsinAttack = false;
        }
    }


}
