/*
 * On player entry, spawns Audio and disables the player's movement for DureeDialogue seconds. On
 * exit, it destroys itself and raises GameManager.dialogue, which at 2 makes GameManager remove
 * every "dialogue1" object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public GameObject Audio;
    public float DureeDialogue;

    public GameObject Player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Instantiate(Audio,transform.position, Quaternion.identity);
            StartCoroutine(NotMove());
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(gameObject);

            GameManager.Instance.dialogue ++; 
        }
    }

    IEnumerator NotMove()
    {
        // ToggleCanMove inverts the flag, so this toggle and the one after the wait return
        // movement to its earlier state.
        Player.GetComponent<PlayerController>().ToggleCanMove();
        yield return new WaitForSeconds(DureeDialogue);
        Player.GetComponent<PlayerController>().ToggleCanMove();
    }
}
