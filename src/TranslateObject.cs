/*
 * Slides the object along x between -7 and 7, keeping y and z.
 */
using UnityEngine;

public class TranslateObject : MonoBehaviour {
	
	// Update is called once per frame
	void Update () 
    {
        transform.position = new Vector3(Mathf.PingPong(Time.time * 2, 14) - 7, transform.position.y, transform.position.z);
	}
}
