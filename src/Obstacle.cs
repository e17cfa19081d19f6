/*
 * Drives a body's vertical velocity. It rises at upwardsSpeed until StartToFall runs, then falls
 * at fallSpeed. If it has touched a Floor-tagged trigger, it first rises for timeOfBouncing
 * seconds and then falls.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    
    
    [SerializeField] private float upwardsSpeed = 0.1f;
    [SerializeField] private float fallSpeed = 0.1f;
    [SerializeField] private float timeOfBouncing = 0.5f;

    private float bounceTime = 0;

    private Rigidbody2D rg;
    
    private bool TouchFloor;
    private bool bounced;
    private bool isPlaying = true;
    
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

        if (!isPlaying)
        {
            
        
            if (TouchFloor)
            {
            

                // bounced is only ever set to true, so it bounces once. With the defaults it rises
                // at 0.1 for 0.5 s, then falls for good.
                if (bounced)
                {
                    rg.velocity = Vector3.up * -fallSpeed;
                }
                else
                {
                    rg.velocity = Vector3.up * upwardsSpeed;
                    bounceTime += Time.deltaTime;

                    if (bounceTime >= timeOfBouncing)
                    {
                        bounced = true;
                    }

                }
            }
            else
            {
                rg.velocity = Vector3.up * -fallSpeed;
            }
        }
        else
        {
            rg.velocity = Vector3.up * upwardsSpeed;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.CompareTag("Floor"))
        {
            TouchFloor = true;
        }
        else if (col.CompareTag("Player"))
        {
            
            
        }
    }

    /// <summary>
    /// This is the only place isPlaying becomes false, which switches Update to the fall and bounce
    /// branch.
    /// </summary>
    void StartToFall()
    {
        isPlaying = false;
    }
    
    
}
