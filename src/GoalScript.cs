/*
 * Marks the level won the first time an object tagged Football enters this trigger; later entries
 * are ignored.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour
{
    bool OneCollider = true;


    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Football" && OneCollider)
        {
            OneCollider = false;

            print("Game Success");
            StaticVariables.GameSuccess = true;
        }

    }

}
