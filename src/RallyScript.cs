/*
 * Two seconds after the player enters this trigger, plays MovingObj's Moving animation at 0.4
 * times normal speed.
 */
using UnityEngine;

public class RallyScript : MonoBehaviour
{
    public GameObject MovingObj;
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            Invoke("AnimationOn",2f);
        }


    }

    void AnimationOn()
    {
        MovingObj.GetComponent<Animation>().Play("Moving");
        MovingObj.GetComponent<Animation>()["Moving"].speed = 0.4f;
    }

}
