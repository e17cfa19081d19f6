using UnityEngine;

public class TrampaCasa : MonoBehaviour
{
    public Animator casa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Set on every physics step while inside; never cleared here.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
        
            casa.SetBool("casaTrampa",true);
        }
    }
}
