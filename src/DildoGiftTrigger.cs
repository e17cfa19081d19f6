/*
 * Arms the DildoGift object. Entering this trigger while the player is airborne sets its triggered
 * flag at once and starts a timer. Update also sets the flag whenever the timer has reached
 * maxTime.
 */
using UnityEngine;

public class DildoGiftTrigger : MonoBehaviour
{
    [SerializeField]
    private float maxTime = 0f;
    DildoGift dg;
    private PlayerController pc;
    // Start is called before the first frame update
    private float timer = 0f;
    private bool startCounting = false;
    void Start()
    {
        GameObject dildoGift = GameObject.Find("DildoGift");
        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        dg = dildoGift.GetComponent<DildoGift>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startCounting)
        {   
            
            timer += Time.deltaTime; 
        }

        if (timer >= maxTime)
        {
            dg.triggered = true;
        }
    }
    
    private void OnTriggerEnter2D(Collider2D col)
    {

        // isGorunded comes from PlayerController, which clears it on a jump and sets it on the
        // next Floor collision.
        if (!pc.isGorunded)
        {
            startCounting = true;
            dg.triggered = true;

        }
    }
    
}
