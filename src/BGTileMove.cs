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
            // Past one tile height below origin, reset to one height above.
            if ( transform.position.y <= -transform.GetComponent<Renderer>().bounds.size.y ) 
            {
                transform.position = new Vector3(transform.position.x, transform.GetComponent<Renderer>().bounds.size.y, transform.position.z);
            }
        }
    }
}
