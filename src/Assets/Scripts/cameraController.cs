/*
 * Keeps the camera at the offset from the player it had at start, applied in LateUpdate after
 * movement.
 */
using UnityEngine;

public class cameraController : MonoBehaviour
{
    public GameObject player;
    
    private Vector3 offset;
    
    

    void Start()
    {
        offset = transform.position - player.transform.position;
    }

    
    void LateUpdate()
    {
        transform.position = player.transform.position + offset;
    }
}
