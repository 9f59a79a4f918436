/*
 * Sets which cargo object is visible on a vehicle and swaps it when the vehicle drives into tagged
 * triggers. Start reads the saved SelectedTask, shows the one object matched to that task and
 * hides the rest. OnTriggerEnter then replaces that object with either Container or oiltank,
 * depending on the trigger's tag. The task numbers in Start and the catch tags in OnTriggerEnter
 * must stay paired, so that each swap hides what Start showed.
 */
using UnityEngine;
using DG.Tweening;

public class Car_Container : MonoBehaviour
{
    /// <summary>
    /// Container and oiltank are hidden by every Start branch and shown only by OnTriggerEnter; the
    /// other objects are per-task loads.
    /// </summary>
    public GameObject Container, Container1, Container2, Container4;
    public GameObject oiltank, oiltank1, oiltank2, oiltank3, oiltank4,oiltank5;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.GetInt("SelectedTask");

        // Task to object: 0 Container1, 1 oiltank1, 2 oiltank2, 4 oiltank3, 5 oiltank4, 6
        // Container2, 7 oiltank5, 8 Container4. Any other value, such as 3, runs no branch and
        // leaves every object as the scene set it.
        if (PlayerPrefs.GetInt("SelectedTask") == 0)
        {
            Container.gameObject.SetActive(false);
            Container1.gameObject.SetActive(true);
            Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
            oiltank1.gameObject.SetActive(false);
            oiltank2.gameObject.SetActive(false);
            oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);

        }
		else if(PlayerPrefs.GetInt("SelectedTask")==1)
		{
			Debug.Log ("Else hai");
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(true);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SelectedTask")==2)
		{
			Debug.Log ("Else hai 2 wala");
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(true);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SelectedTask")==4)
		{
			Debug.Log ("Else hai 2 wala");
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(true);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SelectedTask")==5)
		{
			Debug.Log ("Else hai 2 wala");
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(true);
			oiltank5.gameObject.SetActive(false);
		}
		// These checks are separate ifs rather than part of the else-if chain, but each compares
		// the same value to a different number, so at most one block runs.
		if (PlayerPrefs.GetInt("SelectedTask") == 6)
		{
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(true);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);
		}
			if (PlayerPrefs.GetInt("SelectedTask") == 7)
		{
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(false);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("SelectedTask")==8)
		{
			Container.gameObject.SetActive(false);
			Container1.gameObject.SetActive(false);
			Container2.gameObject.SetActive(false);
			Container4.gameObject.SetActive(true);

			oiltank.gameObject.SetActive(false);
			oiltank1.gameObject.SetActive(false);
			oiltank2.gameObject.SetActive(false);
			oiltank3.gameObject.SetActive(false);
			oiltank4.gameObject.SetActive(false);
			oiltank5.gameObject.SetActive(false);

		}
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each tag pairs with the task whose object it hides: catch with task 0, catch1 to catch4 with
    /// tasks 1, 2, 4 and 5, catch5 with 6, catch6 with 7, and catch7 with 8.
    /// </summary>
    private void OnTriggerEnter(Collider target)
    {
        // Tags are compared by string equality, and an object has one tag, so at most one of these
        // blocks runs per trigger.
        if (target.gameObject.tag == "catch")
        {
            Container.gameObject.SetActive(true);
            Container1.gameObject.SetActive(false);

        }
        if (target.gameObject.tag == "catch1")
        {
            // Entering a catch1 trigger when the task was not 1 still shows oiltank; hiding an
            // already hidden oiltank1 changes nothing.
            oiltank.gameObject.SetActive(true);
            oiltank1.gameObject.SetActive(false);
        }

        if (target.gameObject.tag == "catch2")
        {
            oiltank.gameObject.SetActive(true);
            oiltank2.gameObject.SetActive(false);
        }
        if (target.gameObject.tag == "catch3")
        {
            oiltank.gameObject.SetActive(true);
            oiltank3.gameObject.SetActive(false);
        }
        if (target.gameObject.tag == "catch4")
        {
            oiltank.gameObject.SetActive(true);
            oiltank4.gameObject.SetActive(false);
        }
		if(target.gameObject.tag=="catch5")
        {
            // Container is shown for three tags, so the loaded result looks the same for tasks 0,
            // 6 and 8.
            Container.gameObject.SetActive(true);
            Container2.gameObject.SetActive(false);

        }
		if(target.gameObject.tag=="catch6")
		{
			oiltank.gameObject.SetActive(true);
			oiltank5.gameObject.SetActive(false);
		}
		if(target.gameObject.tag=="catch7")
		{
			Container.gameObject.SetActive(true);
			Container4.gameObject.SetActive(false);

		}
    }
}
