/*
 * Marks the game as won the first time the player enters this trigger, as long as
 * StaticVariables.HurdleCross has reached this point's HurdleCross requirement.
 */
using UnityEngine;

public class FInishPointScript : MonoBehaviour {
    public int HurdleCross;
    bool OneCollider = true;
    // Use this for initialization
    void Start () {
		
	}
	

    void OnTriggerEnter (Collider other ) {
        if (other.gameObject.tag == "Player" && HurdleCross <= StaticVariables.HurdleCross && OneCollider)
        {
            OneCollider = false;
            StaticVariables.GameSuccess = true;
        }
	}
}
