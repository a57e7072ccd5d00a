/*
 * Ends the game when the player enters this trigger, then destroys the trigger object.
 */
using UnityEngine;

public class OnFall : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			GameManager.Instance.GameOver();
			Destroy(this.gameObject);
		}
	}
}
