using UnityEngine;

public class BGTileMove : MonoBehaviour 
{
    void Start () 
    {
        
    }

    void Update () 
    {
        if ( Stt.bgtilemove ) 
        {
            // One unit per second, in local space.
            transform.Translate(new Vector3(0f, -Time.deltaTime, 0f));
            // Past one tile height below origin, move up two heights, above the other tile, keeping the overshoot.
            if ( transform.position.y <= -transform.GetComponent<Renderer>().bounds.size.y ) 
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + 2 * transform.GetComponent<Renderer>().bounds.size.y, transform.position.z);
            }
        }
    }
}
