/*
 * Dims a light over maxTime seconds from when the object wakes.
 */
using UnityEngine;

public class FadeLight : MonoBehaviour {

	public Light lightToDim;
	public float maxTime = 30.0F;
	
	private float mEndTime;
	private float mStartTime;

	void Awake ()
	{
		mStartTime = Time.time;
		mEndTime = mStartTime + maxTime;
    }

	void Update () 
	{
		if ( lightToDim )
		{
			// Reversed bounds give 1 at start, falling to 0 at mEndTime and clamped afterwards, so
			// intensity goes 4 to 0.
			lightToDim.intensity = Mathf.InverseLerp( mEndTime, mStartTime, Time.time ) * 4;
		}
	}
}
