/*
 * Counts player entries into the cheese triggers of the level and hides each one entered. The
 * count is shared by all cheeses and starts at 0 with the scene. It requests level completion once
 * the count reaches 13.
 */
using UnityEngine;

public class CheeseCount : MonoBehaviour
{
    static int count;
	void Start ()
	{
        count = 0;
	}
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
