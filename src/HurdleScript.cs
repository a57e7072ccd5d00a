/*
 * Turns player contact with a hurdle into game state. A solid collision plays two sounds, flags
 * the game as failed and lets the hurdle fall under physics. Passing through the trigger counts
 * one crossed hurdle, or fails the game when this object is tagged Net. The audio component is
 * found on HudCamera in Start.
 */
using UnityEngine;

public class HurdleScript : MonoBehaviour
{
    public GameObject AnimObject;

    AudioScript mAudioScript;
    /// <summary>
    /// OneCollider limits the crossing count to one per hurdle, and NoCollision limits the fail
    /// handling to one per hurdle.
    /// </summary>
    bool OneCollider = true;
    bool NoCollision = true;
    void Start()
    {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
    }



    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player" && NoCollision)
        {
            mAudioScript.playMusic(0);
            mAudioScript.playMusic(1);

         

            NoCollision = false;
            StaticVariables.GameFail = true;
            // Turning kinematic off hands the hurdle to the physics engine so the hit can knock it
            // over.
            GetComponent<Rigidbody>().isKinematic = false;

            // On levels 3 and 4 the hurdle's animation and its ArrowMovement are switched off so
            // they no longer drive it after the hit.
            if (StaticVariables.LevelCounter == 3 || StaticVariables.LevelCounter == 4)
            {
                AnimObject.GetComponent<Animation>().enabled = false;
                GetComponent<ArrowMovement>().enabled = false;
            }
            
            if (StaticVariables.LevelCounter == 4 || StaticVariables.LevelCounter == 2)
            {
                this.gameObject.AddComponent<BoxCollider>();
            }



        }
      

    }

    private void OnTriggerEnter(Collider other)
    {
        // Touching a Net trigger fails the game; in Level1 at counters 7 and 8 it also stops the
        // tagged rotators first.
        if (this.gameObject.tag == "Net" && other.gameObject.tag == "Player")
        {
            if (Application.loadedLevelName == "Level1")
            {
                if (StaticVariables.LevelCounter == 7)
                {
                    GameObject.FindWithTag("Rotator").GetComponent<ArrowMovement>().enabled = false;
                }
                else if (StaticVariables.LevelCounter == 8)
                {
                    GameObject.FindWithTag("Rotator").GetComponent<ArrowMovement>().enabled = false;
                    GameObject.FindWithTag("Rotator2").GetComponent<ArrowMovement>().enabled = false;
                    GameObject.FindWithTag("Rotator3").GetComponent<ArrowMovement>().enabled = false;        
                }


          
            }
      


            StaticVariables.GameFail = true;
        }

        if (other.gameObject.tag == "Player" && OneCollider)
        {
            OneCollider = false;
            StaticVariables.HurdleCross++;

        }
    }

    void Update()
    {



    }
}
