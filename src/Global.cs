/// <summary>
/// Flags shared across the scene, through one instance that is never null.
/// </summary>
public class Global
{
    public static readonly Global Instance = new Global();

    public bool isStopCheckingDistance;
}
