using UnityEngine;

public class RollingObstacleTrigger : MonoBehaviour
{
    private RollingCat rc;

    // Start is called before the first frame update
    void Start()
    {
        GameObject rollingCat = GameObject.Find("RollingCat");
        rc = rollingCat.GetComponent<RollingCat>();
    }
    
    /// <summary>
    /// Any collider entering starts the cat; needs an object named RollingCat.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        rc.goForPlayer = true;
    }
}
