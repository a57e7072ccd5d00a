/*
 * Swings a hazard back and forth. FirstOne and SecondOne call each other through Invoke every
 * second, flipping which of two target rotations Update slerps toward. Each public flag picks its
 * own pair of Euler targets. If more than one flag is set, the flags checked later in Update
 * overwrite the rotation in the same frame.
 */
using UnityEngine;

public class ElementMovement : MonoBehaviour {

    public bool RotatePart;
    public bool ForwardPart;
    public bool UpDownRotate;
    bool first;
    bool second;
	// Use this for initialization
	void Start () {
        FirstOne();
    }
    void FirstOne ()
    {
        first = true;
        second = false;
        Invoke("SecondOne", 1f);
    }
    void SecondOne()
    {
        second = true;
        first = false;
        Invoke("FirstOne", 1f);
    }
	// Update is called once per frame
	void Update () {
        if (RotatePart)
        {
            if (first)
            {
                // Slerping by Time.deltaTime covers only a fraction of the remaining angle each
                // frame. Within each 1 s half-cycle the part approaches the target but does not
                // reach it before heading back.
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 90, -30), Time.deltaTime);

            }
            if (second)
            {
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 90, 30), Time.deltaTime);
                
            }
        }
        if (ForwardPart)
        {
            if (first)
            {
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 90, 45), Time.deltaTime);
            }
            if (second)
            {
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 90, -45), Time.deltaTime);
            }
        }
        if(UpDownRotate)
        {
            if (first)
            {
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(278, 90, -90), Time.deltaTime);
            }
            if (second)
            {
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(278, -92, 92), Time.deltaTime);
            }
        }

	}
}
