/*
 * Moves the object along its local z axis at 3 units per second, and when it enters a
 * Checker-tagged trigger it returns to the InitialPoint-tagged object found in Start.
 */
using UnityEngine;

public class TranformZ : MonoBehaviour
{
    GameObject InitialPoint;

    // Use this for initialization
    void Start()
    {
        InitialPoint = GameObject.FindGameObjectWithTag("InitialPoint");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, 0, 3) * Time.deltaTime);
    }



    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Checker")
        {
            print("OOOOOOOoooooo");

            transform.position = InitialPoint.transform.position;
                
        }
    }
}
