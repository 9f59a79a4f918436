using UnityEngine;

/// <summary>
/// Switches on a sound object the first time something tagged "dirt" enters this trigger.
/// </summary>
public class Patch_Sound : MonoBehaviour {

	// Use this for initialization
	public AudioSource CheckSound2;
	void Start () {
        // The sound object starts inactive so its audio begins only when it is switched on.
        CheckSound2.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider target)
    {
        // The sound object is never switched off again, so later touches make no further change.
        if (target.gameObject.tag == "dirt")
        {
            CheckSound2.gameObject.SetActive(true);
        }
    }

}
