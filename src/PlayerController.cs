using System.IO.Pipes;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D playerRB;
    private Animator playerAnim;
    public float maxSpeed;
    private bool grounded;
    //permet de savoir si notre personnage peut se déplacer
    private bool CanMove = true;
    public LayerMask groundLayer;
    public Transform groundCheck;
    public float jumpPower;

    //prkd
    private bool facingRight = true;
    private float groundCheckRadius = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        playerRB = GetComponent<Rigidbody2D>();
        playerAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //si notre personnage touche le sol
        if(grounded == true){
            //animation dejump quand le joueur appuie sur la touche de saut e
            if (Input.GetAxis("Jump") > 0 && CanMove == true)
            {
                playerAnim.SetBool("IsGrounded",false);
                // Vertical speed is zeroed first so every jump gets the same height, whether the
                // player was rising or falling.
                playerRB.velocity = new Vector2(playerRB.velocity.x,0);
                playerRB.AddForce(new Vector2(0,jumpPower), ForceMode2D.Impulse);
                grounded = false;
            }
        }
        //est ce que le salut est connecté à la couche sol
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, groundLayer);
        //assigner le bool IsGrounded a la variable grounded
        playerAnim.SetBool("IsGrounded",grounded);
        float move = Input.GetAxis("Horizontal");
        // Horizontal speed is set directly, not pushed by force. Move is in [-1, 1], e.g. 0.5 with
        // maxSpeed 8 gives 4.
        playerRB.velocity = new Vector2(move*maxSpeed,playerRB.velocity.y);
        playerAnim.SetFloat("MoveSpeed",Mathf.Abs(move));
        if(CanMove == true){
            //je change le sens du personnage en fonctiin de sa direction
            if (move < 0 && facingRight == true)
            {
                Flip();
            }
            else if (move > 0 && facingRight == false)
            {
                Flip();
            }
        }
        else {
            // Overrides the horizontal speed set above but keeps the vertical one, so a frozen
            // player still falls.
            playerRB.velocity = new Vector2(0,playerRB.velocity.y);
            playerAnim.SetFloat("MoveSpeed",0);
        }
    }

    private void Flip()
    {
        facingRight = !facingRight;
        // Rotating 180° around Y mirrors the sprite and all its children, groundCheck included.
        gameObject.transform.Rotate(0f,180.0f,0f);
    }

    public void knockback(float power)
    {
         // The impulse is power minus the current vertical speed. With mass 1 the vertical speed
         // becomes exactly power, e.g. -3 and power 5 gives an impulse of 8 and a speed of 5.
         playerRB.AddForce(new Vector2(0,power - playerRB.velocity.y), ForceMode2D.Impulse);
    }

    public void ToggleCanMove(){
        // This is a toggle, so every call that freezes the player needs a matching call to free
        // it.
        CanMove = !CanMove;
    }
    
    public bool GetIsGrounded(){
        return grounded;
    }
    public bool GetCanMove(){
        return CanMove;
    }
}
