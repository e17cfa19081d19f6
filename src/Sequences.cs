using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        Sequence mySequence=DOTween.Sequence();
        //Append -> Secuencial
        mySequence.Append(target.DOMoveY(2f,1.0f));
        
        //Sincronizar con la anterior //Join -> Paralelo
        mySequence.Join(target.DORotate(new Vector3(0,135,0),1.0f));
        
        // Appended after the joined pair at 1 s, so the sequence lasts 2 s.
        mySequence.Append(target.DOScaleY(0.2f,1.0f));
        
        //El parámetro 0 es cuando comienza la secuencia
        //Terminar a la misma hora que el otro
        mySequence.Insert(0,target.DOMoveX(4,mySequence.Duration(true)).SetRelative());
        
        // An even count of four yoyo loops ends back at the starting state.
        mySequence.SetLoops(4,LoopType.Yoyo);
    }

}
