/*
 * Ranged enemy that walks toward target while it is between half of TargetDistance and
 * TargetDistance, and throws Potion on a timer whenever it is within TargetDistance. handleattack
 * clears CanMove during the 0.5 s throw and sets it back afterward, which stops movement only.
 * Flip turns the object 180° and keeps facingRight in step with that rotation. Update does nothing
 * while target is unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chimie_Controller : MonoBehaviour
{

    public int NbrDegats;
    public float speed;
    public float TargetDistance;
    public Transform target;

    private Animator ChimieAnim;
    private Rigidbody2D ChimieRB;
    private SpriteRenderer ChimieRenderer;

    /// <summary>
    /// Starts false; only Flip changes it, so it always matches how many half turns have been
    /// applied.
    /// </summary>
    private bool facingRight;


    public GameObject Potion;

    public Transform LancerPotion;

    private bool CanMove = true;

    private float timebtwattack;
    public float StartTimeBtwAttack;


    // Start is called before the first frame update
    void Start()
    {
        ChimieRB = GetComponent<Rigidbody2D>();
        ChimieRenderer = GetComponent<SpriteRenderer>();
        ChimieAnim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            // With TargetDistance 6, it walks only between 3 and 6 units away. Closer than 3 it
            // stands and throws; beyond 6 it idles.
            if (Vector2.Distance(transform.position, target.position) < TargetDistance && Vector2.Distance(transform.position, target.position) > TargetDistance / 2 && CanMove == true)
            {
                transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

                ChimieAnim.SetBool("Run", true);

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
            }
            else { ChimieAnim.SetBool("Run", false); }

            // This check includes the inner half, so it keeps throwing while standing. The timer
            // counts down only while the target is in range, and starts at 0 for an immediate
            // first throw.
            if (Vector2.Distance(transform.position, target.position) <= TargetDistance)
            {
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
        }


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

        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, TargetDistance / 2);
    }

    /// <summary>
    /// It flips the flag rather than setting it, so calls must come in pairs; handleattack makes
    /// two, restoring the prior value.
    /// </summary>
    public void ToggleCanMove()
    {
        CanMove = !CanMove;
    }

    IEnumerator handleattack()
    {
        Debug.Log("Entre");
        ToggleCanMove();
        ChimieAnim.SetTrigger("Attack");
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Fin du wait");
        // The potion is spawned with LancerPotion's rotation, and Chimie_Potion_Controller
        // launches it along that local right axis.
        Instantiate(Potion, LancerPotion.position, LancerPotion.rotation);
        ToggleCanMove();
      
    }
}
