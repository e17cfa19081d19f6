using UnityEngine;

public class trampaBebe : MonoBehaviour
{
    public Transform bebe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
        
            // Each Player entry spawns another child, 18 right and 3 below the trigger.
            Transform bImg = Instantiate(bebe,this.transform);
            bImg.localPosition = new Vector3(18,-3,0);
        }
    }
}
