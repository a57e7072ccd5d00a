/*
 * Every frame casts a ray one unit along eventPoint's local down direction and draws it in the
 * editor. It prints one of two messages depending on whether the collider it hits is tagged Stick.
 */
using UnityEngine;

public class RayCastingProblem : MonoBehaviour
{
    public Transform eventPoint;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        Vector3 downward = eventPoint.TransformDirection(Vector3.down);

        Debug.DrawRay(eventPoint.position, downward, Color.blue);
        RaycastHit hit;
        if (Physics.Raycast(eventPoint.position, downward, out hit, 1f))
        {
            if (hit.collider.tag == "Stick")
            {

                print("Come");
            }
            else{print("Come 2");}
        }
    }
}
