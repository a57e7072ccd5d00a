/*
 * Moves or animates an object according to Inspector flags. Some flags translate the object back
 * and forth, others spin it at a fixed rate, and others set the playback speed of a named
 * Animation clip. MoveUpWait and MoveDownWait call each other through Invoke, swapping MoveUp and
 * Movedown every WaitTime seconds. Update applies the matching direction each frame.
 */
using System;
using UnityEngine;

public class ArrowMovement : MonoBehaviour
{
    public bool UpDown;
    public bool LeftRight;
    public bool DownUp;
    public bool RightLeft;
    public bool Rotate;
    public bool ForwardBack;
    public bool BackForward;
    public bool Rotator;
    public bool SeeSaw;
    public bool StickMoveUp;

    /// <summary>
    /// Phase flags: exactly one of the two is true at any time, swapped by the Invoke chain.
    /// </summary>
    private bool MoveUp;
    private bool Movedown;
    /// <summary>
    /// The phase length is written each frame by whichever translation flag is set. If several are
    /// set, the last one checked in Update wins, with RightLeft checked last.
    /// </summary>
    private float WaitTime;
    private Boolean OneTime=true;
    // Use this for initialization
    private void Start()
    {
        // Start runs before the first Update, so the first phase is scheduled while WaitTime is
        // still the default 0. Later phases use the value Update has set.
        MoveUpWait();
    }
    // Update is called once per frame
    private void Update()
    {
        if (StickMoveUp)
        {
            // The clip must exist under this name on an Animation component, or the indexer
            // returns nothing to set.
            this.gameObject.GetComponent<Animation>()["StickMove"].speed = 0.3f;
        }
        if (SeeSaw)
        {
            this.gameObject.GetComponent<Animation>()["SeeSaw"].speed = 0.3f;
        }
        if (ForwardBack)
        {
            // Example: 0.5 s at 1 unit/s moves the object 0.5 units along its local forward axis
            // before it reverses.
            WaitTime = 0.5f;
            if (MoveUp)
            {
                this.transform.Translate(Vector3.forward * 1 * Time.deltaTime);
            }
            if (Movedown)
            {
                this.transform.Translate(Vector3.back * 1 * Time.deltaTime);
            }
        }
        if (BackForward)
        {
            // Example: 1 s at 2 units/s gives a 2-unit swing.
            WaitTime = 1;
            if (MoveUp)
            {
                this.transform.Translate(Vector3.back * 2 * Time.deltaTime);
            }
            if (Movedown)
            {
                this.transform.Translate(Vector3.forward * 2 * Time.deltaTime);
            }
        }
        if (Rotate)
        {
            // Rotate spins the object 50 degrees per second about its local x axis.
            this.transform.Rotate(Vector3.right, 50 * Time.deltaTime);
        }
        if (Rotator)
        {
            this.transform.Rotate(Vector3.up, 30 * Time.deltaTime);
        }
        if (UpDown)
        {
            // Example: 1.5 s at 1 unit/s gives a 1.5-unit rise and fall.
            WaitTime = 1.5f;
            if (MoveUp)
            {
                this.transform.Translate(Vector3.up * 1 * Time.deltaTime);
            }
            if (Movedown)
            {
                this.transform.Translate(Vector3.down * 1 * Time.deltaTime);
            }
        }
        if (DownUp)
        {
            WaitTime = 1.5f;
            if (MoveUp)
            {
                this.transform.Translate(Vector3.down * 1 * Time.deltaTime);
            }
            if (Movedown)
            {
                this.transform.Translate(Vector3.up * 1 * Time.deltaTime);
            }
        }
        if (LeftRight)
        {
            this.gameObject.GetComponent<Animation>()["LeftRight"].speed = 0.2f;
        }
        if (RightLeft)
        {
            // Example: 4 s at 0.5 units/s gives a 2-unit sideways swing.
            WaitTime = 4;
            if (MoveUp)
            {
                this.transform.Translate(Vector3.left * 0.5f * Time.deltaTime);
            }
            if (Movedown)
            {
                this.transform.Translate(Vector3.right * 0.5f * Time.deltaTime);
            }
        }
    }
    private void MoveUpWait()
    {
        MoveUp = true;
        Movedown = false;
        // Each call schedules the other, so the oscillation continues for the object's lifetime.
        Invoke("MoveDownWait", WaitTime);

    }
    private void MoveDownWait()
    {
        MoveUp = false;
        Movedown = true;
        Invoke("MoveUpWait", WaitTime);

    }
}
