using UnityEngine;
using UnityEngine.SceneManagement;

public class ActivateRainbowKiller : MonoBehaviour
{
    [SerializeField]
    private float timeToDeath = 0.5f;
    private RainbowKillerScript rbk;
    private bool startCounting;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named Rainbow carrying RainbowKillerScript.
        GameObject rainbowKiller = GameObject.Find("Rainbow");
        rbk = rainbowKiller.GetComponent<RainbowKillerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // timeToDeath seconds (0.5 by default) after an entry the rainbow's paused animation plays.
        if (timer >= timeToDeath)
        {
            rbk.anim.speed = 1;
        }

        if (startCounting)
        {
            timer += Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        startCounting = true;
    }
    
}
