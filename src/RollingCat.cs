using UnityEngine;

public class RollingCat : MonoBehaviour
{
    public bool goForPlayer;
    [SerializeField] private float speed = 1;
    private Transform player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Once set off, rolls speed units per frame toward the player.
        if (goForPlayer)
        {
            float step = player.position.x < transform.position.x ? -speed : speed;
            transform.position += new Vector3(step, 0, 0);
        }
    }
}
