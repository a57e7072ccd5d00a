/*
 * Wraps one UI element's RectTransform, which is found on first use and logged as an error if it
 * is absent, and lets other code set that element's rotation directly.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {

    private RectTransform _arrowRect;
    public RectTransform ArrowRect
    {
        get
        {
            if (!_arrowRect)
            {
                 _arrowRect = GetComponent<RectTransform>();

                 //alert if missing RectTransform component
                 if (!_arrowRect)
                 {
                      Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                 }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// Roate this arrow.
    /// </summary>
    /// <param name="quat">Quaternion. Should be created by Quaternion.AngleAxis() function.</param>
    public void rotate(Quaternion quat)
    {
         // Sets the world rotation rather than the local one, so any rotation of the parents is
         // replaced rather than added to.
         ArrowRect.rotation = quat;
    }

}
