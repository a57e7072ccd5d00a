/*
 * Gives other code the RectTransform of the marker container, which is looked up once and cached.
 * RequireComponent makes sure that such a component exists.
 */
using UnityEngine;

[RequireComponent (typeof (RectTransform))]
[AddComponentMenu("MiniMap/Marker Group")]
public class MarkerGroup : MonoBehaviour
{
    private RectTransform _rectTransform;
    public RectTransform MarkerGroupRect{
        get{
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }
}
