/*
 * Shows the cat action button while an object tagged Player is inside this trigger, and hides it
 * when that object leaves.
 */
using UnityEngine;

public class ScratchConditioner : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            DestructionGameManager.Instance.CatActionBtn.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            DestructionGameManager.Instance.CatActionBtn.SetActive(false);
        }
    }
}
