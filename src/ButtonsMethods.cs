/*
 * Button handlers that load scenes or quit, plus a walk that sets a player body's x velocity to
 * dir times speed. Once the walk timer reaches timeWalking, Update loads Level_1 when dir is 1 or
 * quits when dir is -1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsMethods : MonoBehaviour
{
    [SerializeField] private Rigidbody2D playerRG;
    [SerializeField] private float timeWalking = 2;
    [SerializeField] private float speed = 2;
    private float timer = 0;
    private int dir = 0;
    
    void Update()
    {
        walk();

        if (timer >= timeWalking)
        {
            if (dir == 1)
            {
                SceneManager.LoadScene("Level_1");
            }
            else if (dir == -1)
            {
                Application.Quit();
            }
            
        }
        
    }

    public void NewGame()
    {
        dir = 1;
        SceneManager.LoadScene("Level_1");
    }

    public void Exit()
    {
        
        Application.Quit();
    }
    
    public void showCredits()
    {
        SceneManager.LoadScene("Credits");
    }
    
    public void goHomeMenu()
    {
        SceneManager.LoadScene("Main_Menu");
    }
    
    private void walk()
    {
        playerRG.velocity = new Vector2(dir * speed, 0);
        if (timer <= timeWalking)
        {
            // Abs(dir) keeps the timer at zero while dir is 0, so nothing switches until a button
            // sets dir.
            timer = timer+Time.deltaTime*Mathf.Abs(dir);
        }
    }
    
}
