/*
 * Debug view that wraps three boxes in CECollider once, then each frame projects all three onto
 * the direction from b to a and draws each interval in its own colour.
 */
using UnityEngine;
using CharacterEngine.Primitives;

public class Test : MonoBehaviour
{

    public Transform a, b;
    public BoxCollider2D c, c1, c2;
    
    CECollider cec, cec1, cec2;


    // Start is called before the first frame update
    void Start()
    {
        cec = new CECollider(c);
        cec1 = new CECollider(c1);
        cec2 = new CECollider(c2);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 axis = (a.position - b.position).normalized;

        CEProjection projA = new CEProjection(cec, axis);
        CEProjection projB = new CEProjection(cec1, axis);
        CEProjection projC = new CEProjection(cec2, axis);

        // The segments lie on the line through the world origin, because the projection values are
        // signed distances from the origin along the axis.
        Debug.DrawLine(axis * projA.min, axis * projA.max, Color.red);
        Debug.DrawLine(axis * projB.min, axis * projB.max, Color.blue);
        Debug.DrawLine(axis * projC.min, axis * projC.max, Color.yellow);
    }
}
