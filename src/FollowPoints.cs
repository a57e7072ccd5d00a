/*
 * Walks an enemy through the children of FollowWays in order at 1.5 units per second, always
 * facing its current waypoint.
 */
using UnityEngine;

public class FollowPoints : MonoBehaviour {
	public Transform FollowWays;
	int index = 0;
	Animator anim;

	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator> ();
		anim.SetBool ("enemyMove", true);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,FollowWays.GetChild(index).transform.position,Time.deltaTime*1.50f);
		transform.LookAt (FollowWays.GetChild (index).transform);
		// Moves on to the next waypoint when within 0.5 units, and stays on the last child once it
		// gets there.
		if(Vector3.Distance(transform.position,FollowWays.GetChild(index).position)<0.5f && (index < FollowWays.childCount - 1))
		{
			index++;
		}

		// Stops the walk animation only when the position exactly equals child 22's position.
		// MoveTowards lands exactly on that point once the enemy arrives there.
		if (transform.position==FollowWays.GetChild (22).transform.position) {
			anim.SetBool ("enemyMove", false);
		}
	}
}
