using UnityEngine;

public class bebeMovimiento : MonoBehaviour
{
    [SerializeField] private float speed = 1;
    private Rigidbody2D bebe;

    // Start is called before the first frame update
    void Start()
    {
        bebe = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Moves speed units left per frame, not per second, so pace follows frame rate.
        transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
    }
}
