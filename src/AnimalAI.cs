/*
 * Drives a NavMeshAgent animal that patrols between waypoints chosen by its tag and the saved
 * "Mode" setting, and chases an object tagged Player once that player has attacked. Start picks a
 * first waypoint, Update steers toward Target every frame, and the trigger callbacks change
 * Target: reaching a WayPoint picks a different waypoint, and staying near the player after an
 * attack targets the player. Leaving the trigger sets PlayerOut; once the player is more than 10
 * units away, Update hides the enemy UI, clears the attack flag and sends the animal back to
 * patrol. The waypoint arrays and UI come from GameManager.Instance, and the attack flag is shared
 * through Attack.instance.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System;

public class AnimalAI : MonoBehaviour
{
    /// <summary>
    /// Where the agent is sent every frame: either a patrol waypoint's transform or the player's
    /// transform while chasing.
    /// </summary>
    public Transform Target;
    private NavMeshAgent AgentAi;
    private Animator anim;
    /// <summary>
    /// Set when a Player enters the trigger. Update reads it only while PlayerOut is true, and
    /// PlayerOut is only set by a Player leaving, so an enter has always happened first.
    /// </summary>
    private GameObject player;
    /// <summary>
    /// Set by OnTriggerExit and cleared in Update once the player is more than 10 units away. While
    /// it is true, the distance check runs every frame.
    /// </summary>
    private bool PlayerOut;

    /// <summary>
    /// Mode 0 uses the normal waypoint arrays, and modes 1 and 2 both use the "Mode" arrays. Any
    /// other saved value picks nothing here, so Target keeps whatever was assigned in the
    /// Inspector.
    /// </summary>
    private void Start()
    {
        anim = GetComponent<Animator>();
        AgentAi = GetComponent<NavMeshAgent>();
        if (PlayerPrefs.GetInt("Mode")==0)
        {
            animalTarget();
        }
       else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            ModeAnimaltarget();
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            ModeAnimaltarget();
        }

        // Turns the walk animation on at spawn. Reaching a waypoint turns it off, and picking the
        // next waypoint turns it on again.
        anim.SetBool("enemyMove", true);
    }
    private void Update()
    {
        // SetDestination runs every frame, so when Target is the player's transform the path
        // follows the player as it moves.
        AgentAi.SetDestination(Target.position);
        if (PlayerOut)
        {
        
        // Example: the player leaves the trigger at 8 units. Target is still the player, so the
        // animal keeps running at speed 4 from OnTriggerExit. Only when the gap passes 10 does the
        // block below send it back to patrol at speed 2.
        if (Vector3.Distance(player.transform.position, this.transform.position) > 10)
        {
            PlayerPrefs.SetInt("FollowPlayer", 0);
                print("distance increased from 10");
            GameManager.Instance.EnemyFill.fillAmount =1;
            // Hides the object three parents above the enemy fill image, which holds the enemy
            // health UI, after resetting the fill to full.
            GameManager.Instance.EnemyFill.transform.parent.parent.parent.gameObject.SetActive(false);
            GetComponent<NavMeshAgent>().speed = 2;
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                animalTarget();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                ModeAnimaltarget();
            }
            else if (PlayerPrefs.GetInt("Mode") == 2)
            {
                ModeAnimaltarget();
            }
                // Clears the shared attack flag so OnTriggerStay stops retargeting onto the player
                // on a later touch until the player attacks again.
                Attack.instance.Attacked = false;
                PlayerOut = false;
        }
    }
    }
    /// <summary>
    /// Trigger entry either advances the patrol at a waypoint or, for the player, enables the
    /// attack button. The stored player is later used for the distance check.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "WayPoint")
        {
            anim.SetBool("enemyMove", false);
            // The default patrol handles mode 0 and any value other than 1 or 2. This matches
            // Start only for 0, 1 and 2.
            if (PlayerPrefs.GetInt("Mode") != 1 && PlayerPrefs.GetInt("Mode") != 2 )
            {
                ReTargetEnemyWay(col.gameObject);
            }
            else
            {
                ModeReTargetEnemyWay(col.gameObject);
            }
            
        }
        else if (col.gameObject.tag == "Player")
        {
            player = col.gameObject;
           
            // The attack button can only be pressed while the player is inside this animal's
            // trigger. OnTriggerExit disables it again.
            GameManager.Instance.AttackButton.GetComponent<Button>().interactable = true;
        }
    }
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The chase starts only after the player has attacked. Slowing to 0.5 lets the player
            // stay within reach while being followed.
            if(Attack.instance.Attacked == true)
            {
                Target = col.transform;
                GetComponent<NavMeshAgent>().speed = 0.5f;
            }
           
        }
    }

    /// <summary>
    /// Raising speed to 4 makes the animal rush after the departing player. Update decides when to
    /// give up.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerOut=true;
            GameManager.Instance.AttackButton.GetComponent<Button>().interactable = false;
            GetComponent<NavMeshAgent>().speed = 4;
        }
    }

    /// <summary>
    /// Picks a random waypoint for this animal's tag from the default arrays, never the one just
    /// reached. Tags not listed leave Target unchanged, and the walk animation stays off.
    /// </summary>
    void ReTargetEnemyWay(GameObject obj)
    {
        if (tag == "squirrel")
        {
            // The integer overload of Random.Range excludes its upper bound, so i is 0, 1 or 2 and
            // only the first three array entries are ever used.
            int i = UnityEngine.Random.Range(0, 3);
            // If the draw lands on the waypoint just touched, the method calls itself to draw
            // again. Example: touching entry 1 and drawing 1 recurses until 0 or 2 comes up, so
            // the animal always leaves for a different point.
            if (obj == GameManager.Instance.SquirrelWaypoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.SquirrelWaypoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if(tag == "turtle")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.turtleWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.turtleWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "frog")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.frogWays[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.frogWays[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "snake")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.SnakeWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.SnakeWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "mouse")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.mouseWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.mouseWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "lobster")
        {
            int i = UnityEngine.Random.Range(0, 3);
            // Lobsters and spiders share one waypoint array in the default mode, so both species
            // patrol the same three points.
            if (obj == GameManager.Instance.LobsterNspiderWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.LobsterNspiderWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }else if(tag =="spider")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.LobsterNspiderWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.LobsterNspiderWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "duck")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.DuckWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.DuckWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }else if (tag == "chicken")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ChickenWaysPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ChickenWaysPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "rabbit")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.RabbitWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.RabbitWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "eagle")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.EagleWayPoints[i])
            {
                ReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.EagleWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
    }
    /// <summary>
    /// Chooses a random starting waypoint, index 0 to 2, from the "Mode" arrays. The turtle, snake
    /// and frog tags have no branch here, so their Target is not changed.
    /// </summary>
    void ModeAnimaltarget()
    {
        if (tag == "mouse")
        {
            Target = GameManager.Instance.ModemouseWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "duck")
        {
            Target = GameManager.Instance.ModeDuckWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "chicken")
        {
            Target = GameManager.Instance.ModeChickenWaysPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "rabbit")
        {
            Target = GameManager.Instance.ModeRabbitWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "eagle")
        {
            Target = GameManager.Instance.ModeEagleWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "lobster")
        {
            Target = GameManager.Instance.ModeLobsterNspiderWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "spider")
        {
            Target = GameManager.Instance.ModeSpiderWaypoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if(tag == "squirrel")
        {
            Target = GameManager.Instance.ModeSquirrelWaypoints[UnityEngine.Random.Range(0, 3)].transform;
        }
    }
    /// <summary>
    /// Chooses a random starting waypoint, index 0 to 2, from the default arrays. Lobster and
    /// spider both draw from the shared array.
    /// </summary>
    void animalTarget()
    {
        if (tag == "squirrel")
        {
            Target = GameManager.Instance.SquirrelWaypoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "spider")
        {
            Target = GameManager.Instance.LobsterNspiderWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "lobster")
        {
            Target = GameManager.Instance.LobsterNspiderWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "turtle")
        {
            Target = GameManager.Instance.turtleWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "snake")
        {
            Target = GameManager.Instance.SnakeWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "frog")
        {
            Target = GameManager.Instance.frogWays[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "mouse")
        {
            Target = GameManager.Instance.mouseWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "duck")
        {
            Target = GameManager.Instance.DuckWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "chicken")
        {
            Target = GameManager.Instance.ChickenWaysPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "eagle")
        {
            Target = GameManager.Instance.EagleWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
        else if (tag == "rabbit")
        {
            Target = GameManager.Instance.RabbitWayPoints[UnityEngine.Random.Range(0, 3)].transform;
        }
    }
    /// <summary>
    /// Mode counterpart of ReTargetEnemyWay. It uses the same redraw-on-repeat rule but draws from
    /// the "Mode" arrays, with no branch for the turtle, snake or frog tags.
    /// </summary>
    void ModeReTargetEnemyWay(GameObject obj)
    {
        if (tag == "mouse")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModemouseWayPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModemouseWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
       
        else if (tag == "chicken")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeChickenWaysPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeChickenWaysPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "rabbit")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeRabbitWayPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeRabbitWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "duck")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeDuckWayPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeDuckWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "eagle")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeEagleWayPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeEagleWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "lobster")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeLobsterNspiderWayPoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeLobsterNspiderWayPoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "squirrel")
        {
            int i = UnityEngine.Random.Range(0, 3);
            if (obj == GameManager.Instance.ModeSquirrelWaypoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeSquirrelWaypoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
        else if (tag == "spider")
        {
            int i = UnityEngine.Random.Range(0, 3);
            // Unlike the default patrol, spiders in mode 1 or 2 have their own waypoint array,
            // separate from the lobster one.
            if (obj == GameManager.Instance.ModeSpiderWaypoints[i])
            {
                ModeReTargetEnemyWay(obj);
            }
            else
            {
                Target = GameManager.Instance.ModeSpiderWaypoints[i].transform;
            }
            anim.SetBool("enemyMove", true);
        }
    }
}
