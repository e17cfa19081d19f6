/*
 * Takes a life through the Canvas GameController and plays the hit sound whenever an enemy-tagged
 * collider enters. enemy objects are destroyed, while undestructibleEnemy ones stay.
 */
using UnityEngine;

public class Resta : MonoBehaviour
{
    private GameController controller;

    public AudioSource golpe;
    // Start is called before the first frame update
    void Start()
    {
        
        GameObject canvas = GameObject.Find("Canvas");
        controller = canvas.GetComponent<GameController>();
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("enemy"))
        {
            controller.RestaVida();
            golpe.Play();
            // Once destroyed, this enemy cannot enter the trigger again.
            Destroy(other.gameObject);
        }
        else if(other.tag.Equals("undestructibleEnemy"))
        {
            controller.RestaVida();
            golpe.Play();
            
        }
        
    }
}
