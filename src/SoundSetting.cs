/*
 * Drives a settings dialog with two controls, both saved in PlayerPrefs. A slider sets one
 * AudioSource's volume. A toggle enables or disables every AudioSource on the Canvas object. Start
 * restores the saved volume, or 0.5 when none is saved, and restores the toggle state, where
 * SoundOnOff 0 means off. It also swaps the button sprite to match. The toggle flips that pref and
 * applies it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSetting : MonoBehaviour
{
    [Header("Apply Audiosource of All GamePlay on Canvus")]
    public GameObject SettingDialouge;
    public Slider volumeslider;
    public Button soundbtn;
    public Sprite soundon;
    public Sprite soundoff;
    [Header("Audio Sourse Refrence")]
    public AudioSource audiosources;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        print("Slider playerpref" + PlayerPrefs.GetFloat("volumevaluefromslider"));
        // The 0.5 fallback matches the one UIHandler uses for Canvas sources, so both start at the
        // same level before the slider is touched.
        audiosources.volume = PlayerPrefs.GetFloat("volumevaluefromslider", .5f);
        print("Slider vslue" + audiosources.volume);
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = false;
            }

            soundbtn.GetComponent<Image>().sprite = soundoff;
        }
        else
        {
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = true;
            }

            soundbtn.GetComponent<Image>().sprite = soundon;
        }
    }
    public void SliderValue()
    {
        // normalizedValue maps the slider's position into 0 to 1 whatever its min and max are; for
        // example, value 15 on a 10 to 20 slider is saved as 0.5.
        PlayerPrefs.SetFloat("volumevaluefromslider", volumeslider.normalizedValue);
        print(PlayerPrefs.GetFloat("volumevaluefromslider"));
        audiosources.volume = PlayerPrefs.GetFloat("volumevaluefromslider", 1);
    }
    public void SoundOnOff()
    {
        print("clic" + PlayerPrefs.GetInt("SoundOnOff", 0));
        // The pref is read with a default of 0, so the first press ever turns sound on.
        if (PlayerPrefs.GetInt("SoundOnOff", 0) == 0)
        {
            PlayerPrefs.SetInt("SoundOnOff", 1);
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = true;
            }

            soundbtn.GetComponent<Image>().sprite = soundon;
        }
        else
        {
            PlayerPrefs.SetInt("SoundOnOff", 0);
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = false;
                soundbtn.GetComponent<Image>().sprite = soundoff;
            }
        }
        print("clic" + PlayerPrefs.GetInt("SoundOnOff", 0));
    }
    public void ShowDialogue()
    {
        SettingDialouge.SetActive(true);
    }
}
