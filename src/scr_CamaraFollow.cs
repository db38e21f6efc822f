/*
 * Each physics step, eases the camera toward the followed object's x and y, clamps it inside a
 * rectangle and keeps its z unchanged.
 */
using UnityEngine;



public class scr_CamaraFollow : MonoBehaviour
{
    public GameObject follow;

    public Vector2 minCamPos, maxCamPos;
    public float smoothTime;

    /// <summary>
    /// Per-axis speeds that SmoothDamp reads and updates between calls.
    /// </summary>
    private Vector2 velocity;

    void Start()
    {
        
    }

    
    void FixedUpdate()
    {
        float posX = Mathf.SmoothDamp(transform.position.x, follow.transform.position.x,  ref velocity.x, smoothTime);
        float posY = Mathf.SmoothDamp(transform.position.y, follow.transform.position.y, ref velocity.y, smoothTime);

        transform.position = new Vector3(Mathf.Clamp(posX,minCamPos.x,maxCamPos.x),Mathf.Clamp(posY, minCamPos.y, maxCamPos.y), transform.position.z);
    }
}
