/*
 * Spins the object every frame while rotate is true.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RotateObject : MonoBehaviour {
    public bool rotate = true;

	// Use this for initialization
	void Start () {
        rotate = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (rotate)
        {
            // 7 degrees per second around the object's local up axis, independent of frame rate.
            transform.Rotate(Vector3.up * 7 * Time.deltaTime);
        }
	}
}
