/*
 * Activates PaintPoint on each physics step that a collider tagged CAR stays inside this trigger;
 * this script never deactivates it.
 */
using UnityEngine;

public class PaintearScript : MonoBehaviour
{
    public GameObject PaintPoint;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     void OnTriggerStay(Collider target1)
    {
        if (target1.gameObject.tag == "CAR")
        {
            PaintPoint.SetActive(true);

        }


    }
}
