/*
 * Shows a sprite on any trigger entry, then loads Main_Menu two seconds later through a delayed
 * Invoke of loadMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour
{
    public SpriteRenderer sprit;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        
        sprit.enabled = true;
        
        Invoke("loadMenu",2);
        
    }

    void loadMenu()
    {
        SceneManager.LoadScene("Main_Menu");
    }
}
