using UnityEngine;

public class TemporalPlayerControl : MonoBehaviour
{
    [SerializeField]
    private float speed = 0.1f;
    private Rigidbody2D rg;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // With no key held the last velocity is kept; speed is in units per second.
        if (Input.GetKey(KeyCode.D))
        {
            rg.velocity = Vector2.right * speed;
        }
        else if(Input.GetKey(KeyCode.A))
        {
            rg.velocity = Vector2.left * speed;
        }
    }
}
