/*
 * Exposes this object's RectTransform through a property that looks it up on first access and
 * caches it; RequireComponent keeps the component present for that lookup.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
    private RectTransform _rectTransform;

    /// <summary>
    /// Gets the RectTransform on the game object.
    /// </summary>
    public RectTransform MarkerGroupRect
    {
        get
        {
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }
}
