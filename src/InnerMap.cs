/*
 * Reports a size for the minimap from its own RectTransform, which is looked up once and cached.
 * getMapRadius takes the bottom-left local corner and returns the smaller of its two distances
 * from the pivot.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;
    public  RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    /// <summary>
    /// Return map radius.
    /// Actuly radius is smaller than radius of map.
    /// </summary>
    public float getMapRadius()
    {
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);

        float width;
        // For a 200 by 100 rect with a centred pivot, corners[0] is (-100, -50), so this returns
        // 50, which is half the shorter side.
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            width = Mathf.Abs(corners[0].x);
        }
        else
        {
            width = Mathf.Abs(corners[0].y);
        }
        return width;
    }
}
