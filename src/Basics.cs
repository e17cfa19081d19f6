/*
 * Moves two transforms back and forth endlessly with DOTween, once through a shortcut and once
 * through a generic tween.
 */
using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;
    // Start is called before the first frame update
    void Start()
    {
        //Activations
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        // SetRelative makes the target an offset from the start, and -1 loops with Yoyo repeat
        // forever.
        cubeA.DOMove(new Vector3(-2f,2f,0f),1.0f).SetRelative().SetLoops(-1,LoopType.Yoyo);
        
        DOTween.To(()=>cubeB.position,x=>cubeB.position=x,new Vector3(-2f,2f,0),1.0f).SetRelative().SetLoops(-1,LoopType.Yoyo);
    }
}
