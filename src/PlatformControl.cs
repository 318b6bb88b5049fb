/*
 * Moves between pos1 and pos2 at speed, heading first to startpos. It carries the player by
 * parenting them to the platform while they overlap its trigger. Start must run before the first
 * Update sets nextpos.
 */
using UnityEngine;

public class PlatformControl : MonoBehaviour
{

    public Transform pos1;
    public Transform pos2;
    public float speed;

    public Transform startpos;

    Vector2 nextpos;

    // Start is called before the first frame update
    void Start()
    {
        nextpos = startpos.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's Vector3 == allows a tiny tolerance, and MoveTowards lands exactly on its goal
        // once the step exceeds the remaining distance, so arrival is detected.
        if(transform.position == pos1.position)
        {
            nextpos = pos2.position;
        }

        if (transform.position == pos2.position)
        {
            nextpos = pos1.position;
        }

        // nextpos is a Vector2, so the new position has z set to 0.
        transform.position = Vector2.MoveTowards(transform.position, nextpos, speed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // As a child, the player inherits the platform's motion each frame.
            collision.transform.SetParent(transform);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Returns the player to the scene root when leaving.
            collision.transform.SetParent(null);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawLine(pos1.position, pos2.position);
    }
}
