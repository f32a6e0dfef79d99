/*
 * Turns horizontal input into unit-length move requests on the attached CEController each frame.
 */
using UnityEngine;
using CharacterEngine.Controller;
using CharacterEngine.Primitives;

public class Player : MonoBehaviour
{
    protected CEController controller;

    protected bool grounding;

    void Awake()
    {
        controller = GetComponent<CEController>();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0.3f)
        {
            // Only the sign is kept, so any axis value past 0.3 requests a step of magnitude one.
            float val = Mathf.Sign(Input.GetAxis("Horizontal"));
            controller.Move(Vector3.right * val);
        }
    }


    void OnLanded()
    {
    }
}
