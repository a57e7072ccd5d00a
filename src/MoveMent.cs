/*
 * Moves this object back and forth between Point1 and Point2 at 2 units per second while facing
 * its target. Start picks the first target from the object's own name. Entering a trigger object
 * named point2 or Point1 switches the target to the other point.
 */
using UnityEngine;

public class MoveMent : MonoBehaviour
{
    public Transform Point1;
    public Transform Point2;
    Transform target;
    void Start()
    {
        if (gameObject.name == "cat2")
            target = Point2;
        else if (gameObject.name == "cat3")
            target = Point1;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 2 * Time.deltaTime);
        transform.LookAt(target);
    }

    void OnTriggerEnter(Collider col)
    {
        print( col.gameObject.name);
        if (col.gameObject.name == "point2")
        {
            target = Point1;
        }
        else if (col.gameObject.name == "Point1")
        {
            target = Point2;
        }

    }

}
