using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField]
    private Transform target2Follow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps its own z so the camera stays at its depth before the 2D scene.
        transform.position = new Vector3(target2Follow.position.x,target2Follow.position.y,transform.position.z);
    }
}
