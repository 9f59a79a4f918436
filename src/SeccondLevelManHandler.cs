/*
 * Swaps between two player objects while this object is inside a "field" trigger, and counts
 * movement there toward the level's progress bar. Entering the field activates the second player
 * at the main player's position and rotation and hides the main player. Leaving the field does the
 * reverse. While inside, each physics step with joystick input adds to the bar's value.
 */
using UnityEngine;

public class SeccondLevelManHandler : MonoBehaviour
{
    public GameObject MainPlayer;
    public GameObject BeejWalaPlayer;
    public Sliderfilling sliderValue;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("field"))
        {
            BeejWalaPlayer.gameObject.SetActive(true);
            BeejWalaPlayer.transform.position = MainPlayer.transform.position;
            BeejWalaPlayer.transform.rotation = MainPlayer.transform.rotation;
            MainPlayer.gameObject.SetActive(false);

        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("field"))
        {
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                // Sliderfilling divides this by MaxValue, which is 50 by default, so 1000 steps
                // with input fill the bar and call GameComplete.
                sliderValue.currentValue = sliderValue.currentValue + 0.05f;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("field"))
        {
            MainPlayer.gameObject.SetActive(true);
            MainPlayer.transform.position = BeejWalaPlayer.transform.position;
            MainPlayer.transform.rotation = BeejWalaPlayer.transform.rotation;
            BeejWalaPlayer.gameObject.SetActive(false);
        }
    }
}
