using UnityEngine;
using UnityEngine.UI;



public class DildoGift : MonoBehaviour
{

    private GameController gc;
    private Animator anim;
    private Collider2D col;
    public bool triggered = false;
    bool xxx = false;
    
    void Start()
    {
        anim = GetComponent<Animator>();
        // Needs a Canvas object carrying GameController.
        GameObject canvas = GameObject.Find("Canvas");
        gc = canvas.GetComponent<GameController>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered)
        {
            anim.SetBool("SeekForPrey",true);
        }
    }
    

        
    /// <summary>
    /// While triggered and overlapping, schedules one hitPlayer 0.5 s later unless one is pending.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (triggered && !IsInvoking("hitPlayer"))
        {
            this.col = col;
            Invoke("hitPlayer",0.5f);
        }
    }
    
    /// <summary>
    /// Uses the last overlapping collider, which must carry a PlayerController.
    /// </summary>
    void hitPlayer()
    {
        col.gameObject.GetComponent<PlayerController>().playable = false;
        gc.RestaVida();
    }
    
}
