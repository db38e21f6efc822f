using UnityEngine;

public class scr_Obstaculo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
            {
            float playerSize = 0.4f;
            // Knockback fires only if the player's centre is at most 0.4 above this obstacle, so
            // landing well on top does nothing.
            if(transform.position.y + playerSize >= col.transform.position.y)
                {
                // Sends this obstacle's x so the player can push away from it.
                col.SendMessage("ObstaculoKnockBack", transform.position.x);
            }
        }
    }
}
