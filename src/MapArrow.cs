using UnityEngine;

/// <summary>
/// This script handles the navigation hints
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    private RectTransform _arrowRect;

    /// <summary>
    /// Gets the RectTransform of the arrow
    /// </summary>
    public RectTransform ArrowRect
    {
        get
        {
            // The component is looked up once and cached. If it is missing, an error is logged and
            // nothing usable is returned, so rotate then fails.
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();
                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// Rotate the specified quat.
    /// </summary>
    /// <param name="quat">Quaternion rotation.</param>
    public void rotate(Quaternion quat)
    {
        // Sets the world rotation, not the local one, so a rotated parent does not add to it.
        ArrowRect.rotation = quat;
    }
}
