/*
 * Opens one randomly chosen door by deactivating it at start; the other doors stay active.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {
    public GameObject[] Doors;
    int i;
    // Use this for initialization
    void Start ()
    {
        i = Random.Range(0, Doors.Length);
        Doors[i].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
