/*
 * Each time a Player-tagged collider enters, spawns a saltona copy as a child at local offset 15
 * right and 3 up.
 */
using UnityEngine;

public class TrampaSaltona : MonoBehaviour
{
    public Transform saltona;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
        
            Transform saltonaImg = Instantiate(saltona,this.transform);
            saltonaImg.localPosition = new Vector3(15,3,0);
        }
    }
}
