/*
 * While the tool button is held down, raises the tool's z angle by 0.2 degrees per frame, starting
 * from 334. After about 120 frames it passes 358, and then, once only, it sets Global's
 * stop-checking flag and hides the button. It also makes the Limos child chosen by the Auto pref
 * non-kinematic, so physics moves it. Releasing the button pauses the rotation where it is.
 */
using UnityEngine;

public class toolcontrol : MonoBehaviour
{
    bool isbtnup;
    public GameObject tool;
    public GameObject btn;
    float toolAngle=334;
    public bool isonce;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      
        if (isbtnup)
        {
            if (tool.transform.eulerAngles.z < 359&&!isonce)
            {
                toolAngle+=0.2f;
                tool.transform.rotation = Quaternion.Euler(359.8f, 231.64f, toolAngle);
                if (tool.transform.eulerAngles.z >358)
                {
                    Debug.Log("inside stop checking distance");
                    Global.Instance.isStopCheckingDistance = true;
                    btn.SetActive(false);
                    isonce = true;
                    GameObject.Find("Limos").transform.GetChild(PlayerPrefs.GetInt("Auto")).GetComponent<Rigidbody>().isKinematic = false;
                }
            }
        }
    }
    public void toolbtnPressedupstate()
    {
        isbtnup = false;
    }
    public void toolbtnPresseddownstate()
    {
        isbtnup = true;
    }
}
