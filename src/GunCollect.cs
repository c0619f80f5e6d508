/*
 * Sets up a pickup with a random animator value from 1 to 8 in "tt". It can be shot after one
 * second and destroys itself after three seconds unless shot. A shot cancels that timeout, sends
 * it down fast and enlarges it. Touching the player passes the tt value to UIGamePlay and removes
 * the pickup.
 */
using UnityEngine;

public class GunCollect : MonoBehaviour
{
    private bool actiontrigger;
    private Animator myAnimator;
    private UIGamePlay uiGamePlay;
    private SoundControl soundControl;

    private float speed = 5;

    private void Start()
    {
        uiGamePlay = GameObject.Find("UIGamePlay").GetComponent<UIGamePlay>();
        myAnimator = GetComponent<Animator>();
        soundControl = FindObjectOfType<SoundControl>();
        // The int Random.Range excludes its upper bound, so 1 to 8 comes out, and each value has a
        // case.
        int number = Random.Range(1, 9);
        switch (number)
        {
            case 1:
                myAnimator.SetInteger("tt", 1);
                break;
            case 2:
                myAnimator.SetInteger("tt", 2);
                break;
            case 3:
                myAnimator.SetInteger("tt", 3);
                break;
            case 4:
                myAnimator.SetInteger("tt", 4);
                break;
            case 5:
                myAnimator.SetInteger("tt", 5);
                break;
            case 6:
                myAnimator.SetInteger("tt", 6);
                break;
            case 7:
                myAnimator.SetInteger("tt", 7);
                break;
            case 8:
                myAnimator.SetInteger("tt", 8);
                break;
        }

        // Until this fires, shots pass through with no effect.
        Invoke("invokeactiontrigger", 1);

        Invoke("invokedestroy_bomb", 3f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (actiontrigger)
        {
            if (other.gameObject.tag == "shoot_thuong" || other.gameObject.tag == "shoot_laze" || other.gameObject.tag == "shoot_lua" || other.gameObject.tag == "shoot_lienthanh")
            {
                CancelInvoke("invokedestroy_bomb");
                // The downward velocity is speed times 3, which is 15 units per second.
                GetComponent<Rigidbody2D>().velocity = Vector3.down * speed * 3;
                transform.localScale = new Vector3(1.5f, 1.5f);
                soundControl.sItemCollect();
            }
        }
        // Player contact collects the pickup whether or not actiontrigger is set.
        if (other.gameObject.tag == "myplayer")
        {
            // The value read here is the one chosen in Start.
            uiGamePlay.showTextGun(myAnimator.GetInteger("tt"));
            Destroy(gameObject);
        }
    }

    private void invokeactiontrigger()
    {
        actiontrigger = true;
    }

    private void invokedestroy_bomb()
    {
        Destroy(gameObject);
    }
}
