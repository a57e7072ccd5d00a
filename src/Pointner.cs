/*
 * Points this object at the creature that each level targets, and on levels with two creatures it
 * also turns a child of the player toward the second one. Start reads the saved level number,
 * finds the target by tag and, on two-creature levels, switches that child on. Update then turns
 * both objects every frame. Target2 starts as this object itself, so the second LookAt always has
 * something to aim at.
 */
using UnityEngine;

public class Pointner : MonoBehaviour
{



    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static Pointner Instance;
    public GameObject Target;
    public GameObject Target2;
    private int currentLevel;


    //------------------------------------
    void Start()
    {
        // Default for one-creature levels, so the player child turned in Update still has an
        // object to look at.
        Target2 = this.gameObject;
        Instance = this;

       // The key is spelled CurentLevel and must match the key used wherever the level is saved. A
       // missing key gives 0, which selects the first level.
       currentLevel = PlayerPrefs.GetInt("CurentLevel");

        // FindGameObjectWithTag returns an active object with the tag, or null if there is none. A
        // level number outside 0 to 29 leaves Target unset.
        if (currentLevel == 0)
        {
            Target = GameObject.FindGameObjectWithTag("foodCorner");

        }
        else if (currentLevel == 1)
        {
            Target = GameObject.FindGameObjectWithTag("CatAlly");

        }
        else if (currentLevel == 2)
        {
            Target = GameObject.FindGameObjectWithTag("mouse");

        }
        else if (currentLevel == 3)
        {
            Target = GameObject.FindGameObjectWithTag("chicken");

        }
        else if (currentLevel == 4)// new enemy duck
        {
            Target = GameObject.FindGameObjectWithTag("duck");

        }
        else if (currentLevel == 5)// new enemy eagle
        {
            Target = GameObject.FindGameObjectWithTag("eagle");

        }
        else if (currentLevel == 6)/// new enemy Spider
        {
            Target = GameObject.FindGameObjectWithTag("spider");

        }
        else if (currentLevel == 7)//new enemy squirrel
        {
            Target = GameObject.FindGameObjectWithTag("squirrel");

        }
        else if (currentLevel == 8)/// new enemy snake
        {
            Target = GameObject.FindGameObjectWithTag("snake");

        }
        else if (currentLevel == 9)// double enemy(spider and lobster)
        {
            // The object at child 3 and then child 1 of the player is the one that Update aims at
            // Target2. It is switched on only on two-creature levels, and the path depends on the
            // child order in the player's hierarchy.
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("spider");
            Target2 = GameObject.FindGameObjectWithTag("lobster");

        }
        else if (currentLevel == 10) // //// new enemy Rabbit
        {
            Target = GameObject.FindGameObjectWithTag("rabbit");

        }
        else if (currentLevel == 11)// double enemy eagle chicken
        {
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("eagle");
            Target2 = GameObject.FindGameObjectWithTag("chicken");

        }
        else if (currentLevel == 12)// double enemy spider/lobster
        {
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("spider");
            Target2 = GameObject.FindGameObjectWithTag("lobster");

        }
        else if (currentLevel == 13)// new enemy frog
        {
            Target = GameObject.FindGameObjectWithTag("frog");

        }
        else if (currentLevel == 14)// ne enemy turtle
        {
            Target = GameObject.FindGameObjectWithTag("turtle");

        }
        else if (currentLevel == 15)//mouse
        {
            // Levels 15 to 27 repeat the targets of levels 2 to 14 in the same order; for example,
            // level 22 matches level 9 with spider and lobster.
            Target = GameObject.FindGameObjectWithTag("mouse");

        }
        else if (currentLevel == 16)// chicken
        {
            Target = GameObject.FindGameObjectWithTag("chicken");

        }
        else if (currentLevel == 17)// duck
        {
            Target = GameObject.FindGameObjectWithTag("duck");

        }
        else if (currentLevel == 18)// eagle
        {
            Target = GameObject.FindGameObjectWithTag("eagle");

        }
        else if (currentLevel == 19)// new enemy spider
        {
            Target = GameObject.FindGameObjectWithTag("spider");

        }
        else if (currentLevel == 20)// squller
        {
            Target = GameObject.FindGameObjectWithTag("squirrel");

        }
        else if (currentLevel == 21)// snake
        {
            Target = GameObject.FindGameObjectWithTag("snake");

        }
        else if (currentLevel == 22)// new enemies (spider/lobster)
        {
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("spider");
            Target2 = GameObject.FindGameObjectWithTag("lobster");

        }
         else if (currentLevel == 23)// rabit
        {
            Target = GameObject.FindGameObjectWithTag("rabbit");

        }
         else if (currentLevel == 24)// new enemies (eagle/chicken)
        {
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("eagle");
            Target2 = GameObject.FindGameObjectWithTag("chicken");

        }
        else if (currentLevel == 25)// new enemies (spider/lobster)
        {
            GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            Target = GameObject.FindGameObjectWithTag("spider");
            Target2 = GameObject.FindGameObjectWithTag("lobster");
        }
        else if (currentLevel == 26)// new enemies (frog)
        {
            Target = GameObject.FindGameObjectWithTag("frog");

        }
        else if (currentLevel == 27)// new enemies (turtle)
        {
            Target = GameObject.FindGameObjectWithTag("turtle");

        }
        else if (currentLevel == 28)// new enemies (eagle)
        {
            // Levels 28 and 29 reuse eagle and squirrel as single targets.
            Target = GameObject.FindGameObjectWithTag("eagle");

        }
        else if (currentLevel == 29)// new enemies (squirrel)
        {
            Target = GameObject.FindGameObjectWithTag("squirrel");

        }

    }
    //------------------------

    void Update()
    {

        // Both calls need non-null targets. Target is null if the level has no matching active
        // object, and Target2 is null if the lobster or chicken is not found.
        transform.LookAt(Target.transform);
        // On one-creature levels Target2 is this object, so the player child turns toward the
        // pointer itself.
        GameManager.Instance.myplayer.transform.GetChild(3).GetChild(1).transform.LookAt(Target2.transform);

    }
}
