/*
 * Tracks the player's lives in vida and shows them as three heart images. Lives above one survive
 * scene reloads through the "life" PlayerPrefs key. RestaVida decrements the count, saves it and
 * reloads Level_1. Start reads the key back, hides the lost hearts and briefly shows the restart
 * text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    
    public Image life1; 
    public Image life2;
    public Image life3;
    public Text gameOver;
    public Text restart;
    [SerializeField]
    private Vector3 respawnPos;
    [SerializeField]
    private Transform plyer;
    [SerializeField] private Animator anim;

    private PlayerController pc;
    private Rigidbody2D rg;
    
    private int vida = 3;

    private void Start()
    {
        
        if (PlayerPrefs.HasKey("life"))
        {
            vida = PlayerPrefs.GetInt("life");
           
            if (vida == 2)
            {
                life1.enabled = false;
                restart.enabled = true;
                // The delay of 2 removes the restart Text component two seconds after it is shown.
                GameObject.Destroy(restart,2);
                
            } else if (vida == 1)
            {
                life1.enabled = false;
                life2.enabled = false;
                restart.enabled = true;
                GameObject.Destroy(restart,2);
                
            }
            
            
            
            
        }
        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        rg = player.GetComponent<Rigidbody2D>();
    }

    public void RestaVida()
    {
        if (vida > 1)
        {
            
            vida--;
            PlayerPrefs.SetInt("life",vida);
            SceneManager.LoadScene("Level_1");

        }
        else if (vida == 1)
        {
            // Deleting the key makes the next load start again from the default 3 lives. Clearing
            // playable then starts PlayerController's fling and its reload after two seconds.
            PlayerPrefs.DeleteKey("life");
            Destroy(life3);
            vida--;
            gameOver.enabled = true;
            anim.SetInteger("State",-1);
            pc.playable = false;

        }
    }

    private void quitLife()
    {
        vida--;
        anim.SetInteger("State",-1);
        pc.playable = false;
    }
}
