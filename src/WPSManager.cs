/*
 * Moves this object toward the child waypoints of WPSObj at 8 units per second, turning to face
 * the current one each frame. Touching a "WP" trigger advances to the next child, wrapping from
 * the last back to the first.
 */
using UnityEngine;

public class WPSManager : MonoBehaviour
{
    private int i = 0;
    public Transform Target;
    public GameObject WPSObj;

    void Start()
    {
        Target = WPSObj.transform.GetChild(i);
    }

    void Update()
    {
        transform.LookAt(Target);
        transform.Translate(Vector3.forward * Time.deltaTime * 8);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "WP")
        {
            if (i < WPSObj.transform.childCount - 1)
            {
                i++;
            }
            else
            {
                i = 0;
            }

            Target = WPSObj.transform.GetChild(i);
        }
    }

}
