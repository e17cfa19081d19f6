/*
 * Moves the object right by speed units each frame and destroys it after 15 seconds.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    [SerializeField] private float speed = 1;

    private float timer = 0;
    void Update()
    {
        transform.position += new Vector3(speed, 0, 0);

        timer += Time.deltaTime;

        if (timer > 15f)
        {
            Destroy(this.gameObject);
        }


    }
}
