using UnityEngine;

public class StopRotation : MonoBehaviour
{
    Vector3 pos;
    Quaternion rot;
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale carries over between scenes, so this clears any slow-down left by a pause
        // or the end of a game.
        Time.timeScale = 1;
        pos= transform.position;
        rot = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
       transform.position=pos;
        transform.rotation = rot;
    }
}
