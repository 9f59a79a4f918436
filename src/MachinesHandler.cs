/*
 * Shows JointButton when a collider tagged CAR enters this trigger and hides it when a CAR-tagged
 * collider exits, so the button is visible while such a collider is inside.
 */
using UnityEngine;
using UnityEngine.UI;
public class MachinesHandler : MonoBehaviour
{
    public Button JointButton;
    public Slider Healthbar;
    public bool isAnimating = true;



    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "CAR")
        {

            JointButton.gameObject.SetActive(true);


        }


    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "CAR")
        {

            JointButton.gameObject.SetActive(false);

        }

    }



}
