using UnityEngine;

public class PlayerPositionManager : MonoBehaviour
{
    /// <summary>
    /// The level being played: the number UIHandler saves as "LevelNo", 0 when nothing is saved.
    /// </summary>
    public static int currentLevel
    {
        get { return PlayerPrefs.GetInt("LevelNo", 0); }
    }
}
