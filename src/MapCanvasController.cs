/*
 * Turns the minimap's arrow each frame with the heading of the player that GameManager hands it.
 */
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
    public MapArrow mapArrow;

    void Update()
    {
        if (playerTransform)
        {
            mapArrow.rotate(Quaternion.AngleAxis(-playerTransform.eulerAngles.y, Vector3.forward));
        }
    }
}
