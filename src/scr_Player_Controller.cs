/*
 * Drives a 2D character. Update reads jump keys and feeds the animator, and FixedUpdate applies
 * ground friction, horizontal force, a speed cap, facing and any queued jump. The child ground
 * checker writes grounded, and knockback briefly blocks horizontal input.
 */
using UnityEngine;

public class scr_Player_Controller : MonoBehaviour
{
    public bool grounded;
    public float maxSpeed = 5f;
    public float speed = 2f;
    public float powerJump = 6.5f;
    /// <summary>
    /// Set in Update and consumed in FixedUpdate, so a key press between physics steps is not lost.
    /// </summary>
    private bool jump;

    private Rigidbody2D rgdPersonaje;
    private Animator Anim;

    private bool movement = true;

    // Start is called before the first frame update
    void Start()
    {
        rgdPersonaje = GetComponent<Rigidbody2D>();
        Anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Anim.SetBool("bSuelo", grounded);
        Anim.SetFloat("fSpeed",Mathf.Abs(rgdPersonaje.velocity.x));
        
        if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(1))
            if (grounded)
            {
                jump = true;
            }

        

        

    }

    void FixedUpdate()
    {
        Vector3 fixedvelocity = rgdPersonaje.velocity;
        // When grounded, keeps 75% of horizontal speed each step, e.g. 4 becomes 3.
        fixedvelocity.x *= 0.75f;

        if (grounded)
        {
            rgdPersonaje.velocity = fixedvelocity;
        }

        float h = Input.GetAxis("Horizontal");

        if (!movement)
        {
            h = 0;
        }

        rgdPersonaje.AddForce(Vector2.right * speed * h);
        

        // Caps horizontal speed after the force is applied, e.g. 7 becomes 5 with the default
        // maxSpeed.
        float limitedSpeed = Mathf.Clamp(rgdPersonaje.velocity.x, -maxSpeed, maxSpeed);
        rgdPersonaje.velocity = new Vector2(limitedSpeed, rgdPersonaje.velocity.y);

        if(h > 0.1f)
            {
            transform.localScale = new Vector3(1f, 1f, 1f);
            }
        if (h < -0.1f)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        if (jump)
        {
            // Zeroing vertical speed first gives the same jump height whether falling or rising.
            rgdPersonaje.velocity = new Vector2(rgdPersonaje.velocity.x, 0);
            rgdPersonaje.AddForce(Vector2.up * powerJump,ForceMode2D.Impulse);
            jump = false;
        }

        if (rgdPersonaje.velocity.x > 0 || rgdPersonaje.velocity.x < 0)
        {
            Debug.Log(rgdPersonaje.velocity.x);
        }

    }

    void OnBecameInvisible()
    {
        transform.position = new Vector3(0, 0, -2);
    }

    public void ObstaculoKnockBack(float enemyPosX)
    {
        jump = true;
        // Sign is 1 when the obstacle is at or right of the player, so the impulse pushes left,
        // away from it.
        float side = Mathf.Sign(enemyPosX - transform.position.x);
        rgdPersonaje.AddForce(Vector2.left * side * powerJump, ForceMode2D.Impulse);

        movement = false;
        Invoke("EnableMovement", 0.7f);

    }

    void EnableMovement()
    {
        movement = true;
    }
}
