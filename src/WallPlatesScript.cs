/*
 * Four seconds after the player enters this trigger, makes this object's Rigidbody non-kinematic
 * and turns on gravity so the plate drops.
 */
using UnityEngine;

public class WallPlatesScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {


        if (other.GetComponent<Collider>().tag == "Player")
        {
            Invoke("NowKinematicOff",4f);
            
        }

            
        
    }
    void NowKinematicOff()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.GetComponent<Rigidbody>().useGravity = true;
    }

}
