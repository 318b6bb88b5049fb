/*
 * Falling hazard that deals 1 damage when the player enters its trigger. It destroys its root
 * object one frame after groundCheck's 0.4-radius circle touches groundLayer.
 */
using UnityEngine;

public class arrow : MonoBehaviour
{

    private bool grounded;
    private float groundCheckRadius = 0.4f;
    public LayerMask groundLayer;
    public Transform groundCheck;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the result stored last frame, so destruction happens one frame after ground
        // contact.
        if (grounded)
        {
            GameObject.Destroy(gameObject.transform.root.gameObject);
            grounded = false;
        }

        // Stored for the next frame.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, groundLayer);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponent<PlayerInventory>().Degats(1);
        }
    }
}
