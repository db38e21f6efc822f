/*
 * Sets the parent player's grounded flag from 2D contact with Ground-tagged objects: true while
 * touching, false on leaving.
 */
using UnityEngine;

public class scr_Check_Ground : MonoBehaviour
{

    private scr_Player_Controller Player;


    // Start is called before the first frame update
    void Start()
    {
        Player = GetComponentInParent<scr_Player_Controller>();
    }

    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            Player.grounded = true;
        }
    }

    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            // Leaving any one Ground object clears the flag even if another is still touched.
            Player.grounded = false;
        }
    }
}
