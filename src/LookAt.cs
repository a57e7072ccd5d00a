/*
 * Turns this object every frame to face the GameManager's player whenever one exists.
 */
using UnityEngine;
public class LookAt : MonoBehaviour
{
    void Update()
    {
        if (GameManager.Instance.myplayer != null)
        {
            transform.LookAt(GameManager.Instance.myplayer.transform);
        }
      
    }
}
