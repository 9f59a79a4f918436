using UnityEngine;

/// <summary>
/// A map marker: the SpriteRenderer on this object is its map icon, shown exactly while isActive.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public bool isActive
    {
        get { return GetComponent<SpriteRenderer>().enabled; }
        set { GetComponent<SpriteRenderer>().enabled = value; }
    }
}
