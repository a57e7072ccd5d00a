/*
 * Counts player entries into this trigger and hides the object each time. It requests level
 * completion once the count reaches 13.
 */
using UnityEngine;

public class CheeseCount : MonoBehaviour
{
    int count;
	void OnTriggerEnter (Collider col)
	{
        if (col.gameObject.tag == "Player")
        {
            count++;
          print(count);
            gameObject.SetActive(false);
            if (count >= 13)
            {
                GameManager.Instance.LevelCompletefunction();
            }
        }
	}
}
