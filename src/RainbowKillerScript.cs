using UnityEngine;

public class RainbowKillerScript : MonoBehaviour
{
    public Animator anim;
    public bool playAnim;
    private bool isPlayerOnKillZone;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Starts paused; ActivateRainbowKiller sets speed to 1 to play it.
        anim.speed = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // While armed, logs every frame.
        if (isPlayerOnKillZone)
        {
            Debug.Log("kill");
        }

    }

    void killNow()
    {

        // Arms only when playAnim is set; dontKill clears it unconditionally.
        if (playAnim)
        {
            isPlayerOnKillZone = true;
        }
    }

    void dontKill()
    {
        isPlayerOnKillZone = false;
    }
}
