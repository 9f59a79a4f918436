/*
 * Hides both car buttons on wake, then shows the enter button while an object tagged MyPlayer is
 * inside this trigger, and the exit button while isDriving is set.
 */
using UnityEngine;

public class CarManager : MonoBehaviour
{
    public GameObject carEnterBTN, carExitBTN;
    /// <summary>
    /// Static, so every instance and any other script share one driving state.
    /// </summary>
    public static bool isDriving = false;
    // Use this for initialization
    void Awake()
    {
        carEnterBTN.SetActive(false);
        carExitBTN.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (isDriving)
        {
            carExitBTN.SetActive(true);
        }
        else
        {
            carExitBTN.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            carEnterBTN.SetActive(true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            carEnterBTN.SetActive(false);
        }
    }
}
