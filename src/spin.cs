/*
 * Spins the object around its local up axis at RotationSpeed degrees per second.
 */
using UnityEngine;

public class spin : MonoBehaviour {

    [Range(0f, 1000f)]
    public float RotationSpeed;

    void Start()
    {
    
    }

   // Update is called once per frame
    void Update()
    {
        // At zero speed the object stays still.
        transform.Rotate(Vector3.up * Time.deltaTime * RotationSpeed);
    }
}
