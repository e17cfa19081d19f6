/*
 * Keeps its animation frozen until fall turns true, which TriggerArrowDick sets on entry. After
 * activateKill has run, any trigger entry makes the player unplayable.
 */
using UnityEngine;

public class DildoStriker : MonoBehaviour
{
    
    private bool ableToKill;
    private PlayerController pc;
    public bool fall;
    private Animator anim;
    
    void Start()
    {
        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        anim = GetComponent<Animator>();
        // Speed 0 freezes the clip until fall is set.
        anim.speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (fall)
        {
            anim.speed = 1;
        }
    }
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (ableToKill)
        {
            pc.playable = false;
        }
    }

    private void activateKill()
    {
        ableToKill = true;
    }
}
