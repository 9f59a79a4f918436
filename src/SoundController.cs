/*
 * Keeps global sound on or off across sessions through the vol pref, where 0 means on and 1 means
 * off. It shows the matching one of this object's first two children as the current state. Start
 * applies the saved state, and the two buttons save and apply a new one.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("vol") == 0)
        {
            AudioListener.volume = 1;
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            AudioListener.volume = 0;
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    public void OnButton()
    {
        PlayerPrefs.SetInt("vol", 0);
        AudioListener.volume = 1;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
    }
    public void OffButton()
    {
        PlayerPrefs.SetInt("vol", 1);
        AudioListener.volume = 0;
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
    }
}
