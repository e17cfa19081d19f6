using UnityEngine;

public class BombScript : MonoBehaviour
{

    private Animator anim;
    /// <summary>
    /// 0 means not yet set off.
    /// </summary>
    private int state = 0;
    private SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    
    private void OnTriggerEnter2D(Collider2D col) {
        // The state guard starts the explosion animation only on the first Player contact.
        if (col.tag.Equals("Player") && state == 0) {
            anim.SetInteger("Animation", 1);
            state = 1;
            Debug.Log("Kill, BombScript");

        }
    }

    void flipY() {
        sr.flipY = true;
    }

}
