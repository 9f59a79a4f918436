/*
 * Swaps a level's part between two scene states and, while held or toggled, rocks the active part
 * back and forth about its local x axis. The level number, read from the saved "LevelNo"
 * preference, picks a slot in the On, Off and FirstOffObjects arrays: level 1 uses slot 0, 9 uses
 * 1, 3 uses 2, 8 uses 3 and 4 uses 4. UI button handlers show the On object and hide its Off or
 * first-time counterpart, or restore the Off object, and switch which joint buttons and the
 * particle object are visible. Update reads the IsRotating flag those handlers set and drives the
 * rocking with the isChecking and IsUp direction pair.
 */
using UnityEngine;

public class OnOffManager : MonoBehaviour {
    /// <summary>
    /// Shown by animateButton for the current level's slot and rocked by Update; the array needs at
    /// least five entries, since slot 4 is used.
    /// </summary>
    public GameObject[] On;
    /// <summary>
    /// Each used entry needs a BoxCollider, since UNanimateButton enables it for every listed level
    /// and animateButton disables it for levels 1, 3 and 4.
    /// </summary>
    public GameObject[] Off;
    /// <summary>
    /// Hidden instead of Off the first time animateButton runs after Start.
    /// </summary>
    public GameObject[] FirstOffObjects;
    /// <summary>
    /// Hidden whenever animateButton runs and shown whenever UNanimateButton runs, whatever the
    /// level.
    /// </summary>
    public GameObject JointPointPartical;

    /// <summary>
    /// Set only by the three button handlers at the bottom; while false, Update does nothing, and
    /// the rocking direction is kept for the next start.
    /// </summary>
    private bool IsRotating = false;
    /// <summary>
    /// Degrees per second about local x, scaled by Time.deltaTime; at 30 and 60 frames per second
    /// each frame turns 0.5 degrees.
    /// </summary>
    public float rotationSpeed = 0.01f;

    /// <summary>
    /// True while the part swings back toward the lower bound; isChecking is true while it swings
    /// forward, and Update flips the pair at each bound.
    /// </summary>
    private bool IsUp = false;

    /// <summary>
    /// One flag shared by all levels: after the first animateButton call, later calls take the Off
    /// branch even for a different level.
    /// </summary>
    private bool IsFirstTime = true;
    private bool isChecking = true;
    private bool IsUpRotating = false;
    /// <summary>
    /// AnimateButton, UnjointButton and jointButton are shown or hidden by animateButton and
    /// UNanimateButton.
    /// </summary>
    public GameObject AnimateButton;
    public GameObject UnAnimateButton;
    public GameObject jointButton;
    public GameObject UnjointButton;
    // Use this for initialization
    int levelno;
    /// <summary>
    /// Resets the time scale to 1 so Time.deltaTime, and with it the rocking, is not zero, starts
    /// the swing forward, and caches the level for Update; the button handlers reread the
    /// preference on every call instead, so a later change reaches them but not Update.
    /// </summary>
    void Start () {
        Time.timeScale = 1f;
        isChecking = true;
        IsFirstTime = true;
        levelno = PlayerPrefs.GetInt("LevelNo", 0);
    }
	
	// Update is called once per frame
	void Update () {
        // Rocks On[slot] between two bounds on the x component of its local rotation quaternion,
        // which for a pure x rotation is the sine of half the angle.
        if (IsRotating ==true)
        {
            // A level missing from the cases, including the default 0, leaves everything still.
            switch (levelno)
            {
                // Level 1 uses slot 0 with an upper bound of 0.085, roughly 9.8 degrees for a pure
                // x rotation, and a lower bound of -0.018, roughly -2.1 degrees.
                case 1:
                    print(On[0].transform.rotation.x);
                    print("checking" + isChecking);

                    if (isChecking)
                    {
                        // Turns forward by rotationSpeed times deltaTime degrees in local space
                        // this frame.
                        On[0].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[0].transform.localRotation.x > 0.085f) || isChecking == false)
                        {
                            // Crossing the bound reverses direction; the IsUp block below then
                            // runs in the same frame, so the part already starts turning back.
                            isChecking = false;
                            IsUp = true;
                            print(On[0].transform.rotation.x);
                        }
                    }

                    if (IsUp)
                    {
                        On[0].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[0].transform.localRotation.x < -0.018f) || IsUp == false)
                        {
                            // Below the lower bound the swing turns forward again on the next
                            // frame.
                            IsUp = false;
                            isChecking = true;
                            print("local up");
                        }
                    }
                    break;
                // Level 9 repeats the pattern on slot 1 with an upper bound of 0.066.
                case 9:
                    print("checking" + isChecking);

                    if (isChecking)
                    {
                        On[1].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[1].transform.localRotation.x > 0.066) || isChecking == false)
                        {
                            isChecking = false;
                            IsUp = true;
                            print(On[1].transform.localRotation.x);
                        }
                    }

                    if (IsUp)
                    {
                        On[1].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[1].transform.localRotation.x < -0.018f) || IsUp == false)
                        {
                            IsUp = false;
                            isChecking = true;
                            print("local up");
                        }
                    }
                    break;
                // Level 3 uses slot 2, bound 0.077.
                case 3:
                    print("checking" + isChecking);

                    if (isChecking)
                    {
                        On[2].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[2].transform.localRotation.x > 0.077f) || isChecking == false)
                        {
                            isChecking = false;
                            IsUp = true;
                            print(On[2].transform.localRotation.x);
                        }
                    }

                    if (IsUp)
                    {
                        On[2].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[2].transform.localRotation.x < -0.018f) || IsUp == false)
                        {
                            IsUp = false;
                            isChecking = true;
                            print("local up");
                        }
                    }
                    break;

                // Level 4 uses slot 4, bound 0.077, with no logging apart from the bound crossing.
                case 4:
                    if (isChecking)
                    {
                        On[4].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[4].transform.localRotation.x > 0.077f) || isChecking == false)
                        {
                            isChecking = false;
                            IsUp = true;
                            print(On[4].transform.localRotation.x);
                        }
                    }

                    if (IsUp)
                    {
                        On[4].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[4].transform.localRotation.x < -0.018f) || IsUp == false)
                        {
                            IsUp = false;
                            isChecking = true;
                            print("local up");
                        }
                    }
                    break;
                // Level 8 uses slot 3, bound 0.077.
                case 8:
                    print(On[3].transform.rotation.x);
                    print("checking" + isChecking);

                    if (isChecking)
                    {
                        On[3].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[3].transform.localRotation.x > 0.077f) || isChecking == false)
                        {
                            isChecking = false;
                            IsUp = true;
                            print(On[3].transform.rotation.x);
                        }
                    }

                    if (IsUp)
                    {
                        On[3].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
                        if ((On[3].transform.localRotation.x < -0.018f) || IsUp == false)
                        {
                            IsUp = false;
                            isChecking = true;
                            print("local up");
                        }
                    }
                    break;
            }


        }
       
	}
    /// <summary>
    /// Called from the UI to attach the part: shows On[slot], hides the matching first-time or Off
    /// object, shows UnjointButton and AnimateButton and hides jointButton; unknown levels only
    /// hide the particle object.
    /// </summary>
    public void animateButton()
    {
        switch (PlayerPrefs.GetInt("LevelNo", 0))
        {
            case 9:
                // First call only: moves the active map marker from the object named mapmarker to
                // the one tagged endpoint.
                if (IsFirstTime)
                {
                    // GameObject.Find and FindWithTag see only active objects; if either is
                    // missing or lacks MapMarker, this throws and the rest of the call is skipped,
                    // leaving IsFirstTime still true.
                    GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
                    GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
                    FirstOffObjects[1].SetActive(false);
                    On[1].SetActive(true);
                    IsFirstTime = false;
                }
                else
                {
                    On[1].SetActive(true);
                    Off[1].SetActive(false);
                }
                UnjointButton.SetActive(true);
                AnimateButton.SetActive(true);
                jointButton.SetActive(false);
                break;
            case 8:
                if (IsFirstTime)
                {
                    GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
                    GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
                    On[3].SetActive(true);
                    FirstOffObjects[3].SetActive(false);
                    IsFirstTime = false;
                }
                else
                {
                    On[3].SetActive(true);
                    Off[3].SetActive(false);
                }
                UnjointButton.SetActive(true);
                AnimateButton.SetActive(true);
                jointButton.SetActive(false);
                break;
            case 1:
                if (IsFirstTime)
                {
                    GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
                    GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
                    On[0].SetActive(true);
                    FirstOffObjects[0].SetActive(false);
                    IsFirstTime = false;
                }
                else
                {
                    On[0].SetActive(true);
                    // Levels 1, 3 and 4 also disable Off's collider and move it under the object
                    // named OnableOBjects before hiding it; levels 8 and 9 only hide it.
                    Off[0].transform.GetComponent<BoxCollider>().enabled = false;
                    Off[0].transform.parent = GameObject.Find("OnableOBjects").transform;
                    Off[0].SetActive(false);
                }
                UnjointButton.SetActive(true);
                AnimateButton.SetActive(true);
                jointButton.SetActive(false);
                break;
            case 3:
                if (IsFirstTime)
                {
                    GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
                    GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
                    On[2].SetActive(true);
                    FirstOffObjects[2].SetActive(false);
                    IsFirstTime = false;
                }
                else
                {
                    On[2].SetActive(true);
                    Off[2].transform.GetComponent<BoxCollider>().enabled = false;
                    Off[2].transform.parent = GameObject.Find("OnableOBjects").transform;
                    Off[2].SetActive(false);
                }
                UnjointButton.SetActive(true);
                AnimateButton.SetActive(true);
                jointButton.SetActive(false);
                break;
            case 4:
                if (IsFirstTime)
                {
                    GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
                    GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
                    On[4].SetActive(true);
                    FirstOffObjects[4].SetActive(false);
                    IsFirstTime = false;
                }
                else
                {
                    On[4].SetActive(true);
                    Off[4].transform.GetComponent<BoxCollider>().enabled = false;
                    Off[4].transform.parent = GameObject.Find("OnableOBjects").transform;
                    Off[4].SetActive(false);
                }
                UnjointButton.SetActive(true);
                AnimateButton.SetActive(true);
                jointButton.SetActive(false);
                break;
        }
        // Runs after the switch, so it also happens for levels without a case.
        JointPointPartical.SetActive(false);
    }
    /// <summary>
    /// Called from the UI to detach the part: restores Off[slot] with its collider and at scene
    /// root, hides On[slot], and swaps UnjointButton for jointButton; AnimateButton stays visible
    /// and IsRotating is left unchanged.
    /// </summary>
    public void UNanimateButton()
    {
        switch (PlayerPrefs.GetInt("LevelNo", 0))
        {
            case 1:
                Off[0].SetActive(true);
                // A null parent moves it to the scene root, undoing the reparenting done by
                // animateButton.
                Off[0].transform.parent = null;
                Off[0].transform.GetComponent<BoxCollider>().enabled = true;
                On[0].SetActive(false);
                UnjointButton.SetActive(false);
                jointButton.SetActive(true);
                break;
            case 3:
                Off[2].SetActive(true);
                Off[2].transform.parent = null;
                Off[2].transform.GetComponent<BoxCollider>().enabled = true;
                On[2].SetActive(false);
                UnjointButton.SetActive(false);
                jointButton.SetActive(true);
                break;
            case 4:
                Off[4].SetActive(true);
                Off[4].transform.parent = null;
                Off[4].transform.GetComponent<BoxCollider>().enabled = true;
                On[4].SetActive(false);
                UnjointButton.SetActive(false);
                jointButton.SetActive(true);
                break;
            case 8:
                Off[3].SetActive(true);
                Off[3].transform.parent = null;
                Off[3].transform.GetComponent<BoxCollider>().enabled = true;
                On[3].SetActive(false);
                UnjointButton.SetActive(false);
                jointButton.SetActive(true);
                break;
            case 9:
                Off[1].SetActive(true);
                Off[1].transform.parent = null;
                Off[1].transform.GetComponent<BoxCollider>().enabled = true;
                On[1].SetActive(false);
                UnjointButton.SetActive(false);
                jointButton.SetActive(true);
                break;
        }
        // Shown for any level, matching the unconditional hide in animateButton.
        JointPointPartical.SetActive(true);
    }
    /// <summary>
    /// Paired with AnimationButtonDown for press-and-hold rocking; AnimateButtonFunction toggles
    /// instead, and mixing the two just overwrites the same flag.
    /// </summary>
    public void AnimationButtonUp()
    {
        IsRotating = false;
    }
    public void AnimationButtonDown()
    {
        IsRotating = true;
    }
    public void AnimateButtonFunction()
    {
        IsRotating = !IsRotating;
    }
}
