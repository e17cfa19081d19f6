using UnityEngine;

public class BouncingEnemy : MonoBehaviour
{
    [SerializeField]
    private float speed = -1;
    
    private Rigidbody2D rg;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // Y is rebuilt from x each frame: 2·|sin x| hops between 0 and 2.
        transform.position = new Vector2(transform.position.x + speed,2*Mathf.Abs(Mathf.Sin(transform.position.x)));
        
    }
}
