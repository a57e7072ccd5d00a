/*
 * Caches this object's GUITexture component when the scene starts.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
	GUITexture texture; 
	// Use this for initialization
	void Start () {
		texture = this.transform.GetComponent <GUITexture> ();
	}
}
