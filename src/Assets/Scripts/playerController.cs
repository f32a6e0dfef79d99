/*
 * Pushes a Rigidbody with force each physics step, mapping the horizontal and vertical input axes
 * onto world X and Z, scaled by speed.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
    public float speed;
    private Rigidbody rb;
    

    void Start()
    {
        rb = GetComponent<Rigidbody>();

    }

    private void FixedUpdate()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);
        rb.AddForce(movement * speed);
    }
}
