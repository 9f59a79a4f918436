using UnityEngine;

/// <summary>
/// The scene's game manager, found by SwitchingManager.
/// </summary>
public class GameManager : MonoBehaviour
{
}
