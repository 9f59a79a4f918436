using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gets variables related to a mini map.
/// </summary>
[RequireComponent(typeof(Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    /// <summary>
    /// Gets the RectTransform of the Inner Map.
    /// </summary>
    public RectTransform InnerMapRect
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
    /// Gets the radius of the game map (world)
    /// </summary>
    /// <returns>The map radius.</returns>
    public float getMapRadius()
    {
        // Local corners are measured from the pivot, and corners[0] is the bottom-left. With a
        // centered pivot, the radius is half the shorter side, so 200x150 gives 75. An off-center
        // pivot changes the result.
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float radius;

        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            radius = Mathf.Abs(corners[0].x);
        }
        else
        {
            radius = Mathf.Abs(corners[0].y);
        }

        return radius;
    }
}
