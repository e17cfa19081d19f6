using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A/D move the transform directly and Space jumps. While not playable, the body is flung and
/// Level_1 is reloaded two seconds later.
/// </summary>
public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private float walkSpeed = 10f;
    [SerializeField]
    private float jumpForce = 10f;
    private float speed;
    
    public bool isGorunded;
    public bool playable = true;
    
    private SpriteRenderer rd;
    private Animator anim;
    private Rigidbody2D player;
    private bool movedInThisFrame;
    private float deathTimer;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GetComponent<Rigidbody2D>();
        rd = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reset each frame, so the walk state shows only when a key moved the player this frame.
        movedInThisFrame = false;
        if (playable)
        {
            speed = walkSpeed;
            if (!isGorunded)
            {
                // Air control is a third of ground speed: with walkSpeed 10 that is about 3.33
                // units/s.
                speed = walkSpeed / 3;
            }

            // D wins when both keys are held.
            if (Input.GetKey(KeyCode.D))
            {
                movedInThisFrame = true;
                this.transform.position += new Vector3((speed) * Time.deltaTime, 0, 0);
                rd.flipX = false;
            }
            else if (Input.GetKey(KeyCode.A))
            {
                movedInThisFrame = true;
                this.transform.position -= new Vector3((speed) * Time.deltaTime, 0, 0);
                rd.flipX = true;
            }

            // The animation state changes only on the ground, so jump state 2 stays until landing.
            if (isGorunded)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    anim.SetInteger("State", 2);
                    player.AddForce(new Vector2(0, jumpForce));
                    // Cleared at once so the jump cannot repeat until a Floor collision sets it
                    // again.
                    isGorunded = false;
                }
                else if (movedInThisFrame)
                {
                    anim.SetInteger("State", 1);
                }
                else
                {
                    anim.SetInteger("State", 0);
                }
            }
        }
        else
        {
            // Unparent the camera so it does not follow the spinning body.
            Camera.main.transform.SetParent(null);
            player.AddForce(new Vector2(-19000, 19000));
            player.AddTorque(190000);
            // Reload only after two seconds, so the game over and the fling are seen.
            deathTimer += Time.deltaTime;
            if (deathTimer >= 2)
            {
                SceneManager.LoadScene("Level_1");
            }
        }
    }


    /// <summary>
    /// Any collision with a Floor-tagged object grounds the player; only a jump clears it.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals("Floor"))
        {
            isGorunded = true;
        }
        movedInThisFrame = true;
    }
}
