/*
 * Sets the AnimSpeed float on the Satellite object's Animator to 1 whenever any collider enters
 * this trigger, without checking tags.
 */
using UnityEngine;

public class SatelliteTriggerer : MonoBehaviour
{
    private Animator satelliteAnimator;
    // Start is called before the first frame update
    void Start()
    {
        GameObject satelliteObj = GameObject.Find("Satellite");
        satelliteAnimator = satelliteObj.GetComponent<Animator>();
    }

    

    private void OnTriggerEnter2D(Collider2D col)
    {
        satelliteAnimator.SetFloat("AnimSpeed",1);
    }
}
