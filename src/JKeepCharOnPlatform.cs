/*
 * Parents the player to this platform while the player is inside its trigger so it is carried
 * along, and detaches it on exit.
 */
using UnityEngine;

public class JKeepCharOnPlatform : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.transform.SetParent(transform);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.transform.SetParent(null);
        }
    }

}
