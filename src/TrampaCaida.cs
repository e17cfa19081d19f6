using UnityEngine;

public class TrampaCaida : MonoBehaviour
{
    public Transform bomb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
        
            // Each Player entry spawns another bomb as a child, 3 units above the trigger.
            Transform bombImg = Instantiate(bomb,this.transform);
            bombImg.localPosition = new Vector3(0,3,0);
        }
    }
}
