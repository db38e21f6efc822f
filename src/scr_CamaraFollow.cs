using UnityEngine;



public class scr_CamaraFollow : MonoBehaviour
{
    public GameObject follow;

    public Vector2 minCamPos, maxCamPos;
    public float smoothTime;

    private Vector2 velocity;

    void Start()
    {
        
    }

    
    void FixedUpdate()
    {
        // Only x is smoothed; y is never driven toward the target, so vertical follow only happens
        // through the clamp below.
        float posX = Mathf.SmoothDamp(transform.position.x, follow.transform.position.x,  ref velocity.x, smoothTime);

        transform.position = new Vector3(Mathf.Clamp(posX,minCamPos.x,maxCamPos.x),Mathf.Clamp(transform.position.y, minCamPos.y, maxCamPos.y), transform.position.z);
    }
}
