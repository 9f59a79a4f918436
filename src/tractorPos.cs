using UnityEngine;

public class tractorPos : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// A person reaching the tractor gets the Canvas's SwitchingManager to enter it.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Person")
        {
            GameObject.Find("Canvas").SendMessage("enterCar");
        }
    }
}
