/*
 * Saves Screenshot.png at four times screen resolution every frame F is held.
 */
using UnityEngine;

public class ScreenShotsScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey ("f")) {
			print ("Screen Shot");
			Application.CaptureScreenshot ("Screenshot.png",4);

		}
	}
}
