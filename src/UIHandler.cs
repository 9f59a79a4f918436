/*
 * Runs the in-game dialogs and level progression: help, pause, win and fail panels, a coin score
 * and the level unlock count, all held in PlayerPrefs. Awake hides every panel and applies the
 * saved sound choice to the Canvas's AudioSources. Pause, help, win and fail then slow time nearly
 * to a stop, and all but help mute those sources, while resume restores both. GameComplete, which
 * Sliderfilling calls when its bar fills, adds 200 coins and may unlock the next level.
 * LeveUpButtonPressed then advances LevelNo and either reloads gameplay or returns to level
 * selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour
{
    public GameObject HelpDialogue;
    public GameObject PauseScreenDialogue;
    public GameObject GameCompleteDialogue;
    public GameObject GameFailDialogue;
    public Text txtScore;
    int LevelNO;
    int UnLockedLev;
    int Scorevalue = 200;

    bool LevUpCheck;
    private void Awake()
    {
        HelpDialogue.SetActive(false);
        PauseScreenDialogue.SetActive(false);
        GameCompleteDialogue.SetActive(false);
        GameFailDialogue.SetActive(false);

        // SoundOnOff defaults to 0, so Canvas audio stays disabled until the player turns sound
        // on. When on, every Canvas source takes the saved slider volume, or 0.5 when none is
        // saved.
        if (PlayerPrefs.GetInt("SoundOnOff", 0) == 0)
        {
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = false;
            }
        }
        else
        {
            AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosources.Length; i++)
            {
                audiosources[i].enabled = true;
                audiosources[i].volume = PlayerPrefs.GetFloat("volumevaluefromslider", .5f);
            }
        }
    }

    void Start()
    {
        LevUpCheck = true;
        txtScore.text = PlayerPrefs.GetInt("CoinScore", 0).ToString();
        Time.timeScale = 1;
    }


    bool isPicPressed;

    public void PicButtonPressed()
    {

        GetComponent<CartObjecctsManager>().PicFunction();
    }

    public void DropButtonPressed()
    {
    }

    public void PauseButtonPressed()
    {

        AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosources.Length; i++)
        {
            audiosources[i].enabled = false;
        }


        PauseScreenDialogue.SetActive(true);

        // Time runs at a thousandth of normal speed rather than fully stopping.
        // ResumeButtonPressed, RestartButtonPressed and LeveUpButtonPressed set it back to 1.
        Time.timeScale = 0.001f;
    }

    public void ResumeButtonPressed()
    {
        Time.timeScale = 1;
        AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosources.Length; i++)
        {
            audiosources[i].enabled = true;
        }
        PauseScreenDialogue.SetActive(false);
        HelpDialogue.SetActive(false);
    }

    public void GameComplete()
    {
        Time.timeScale = 0.0001f;
        LevelNO = PlayerPrefs.GetInt("LevelNo");
        // With nothing saved, the first level is unlocked.
        UnLockedLev = PlayerPrefs.GetInt("UnLocked", 1);

        // Coins accumulate across levels: with 350 saved, a win stores and shows 550.
        Scorevalue = PlayerPrefs.GetInt("CoinScore", 0) + 200;
        PlayerPrefs.SetInt("CoinScore", Scorevalue);
        txtScore.text = PlayerPrefs.GetInt("CoinScore", 0).ToString();
        // Only a win on the newest unlocked level raises the count. With LevelNo 2 and UnLocked 3,
        // UnLocked becomes 4; replaying level 0 after that changes nothing. The count stops at 10.
        if (LevelNO + 1 == UnLockedLev)
        {
            PlayerPrefs.SetInt("UnLocked", PlayerPrefs.GetInt("UnLocked", 1) + 1);
            if (PlayerPrefs.GetInt("UnLocked") > 10)
            {
                PlayerPrefs.SetInt("UnLocked", 10);
            }
        }
        GameObject.Find("winsound").GetComponent<AudioSource>().Play();
        GameCompleteDialogue.SetActive(true);

        AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosources.Length; i++)
        {
            audiosources[i].enabled = false;
        }

        print("score" + PlayerPrefs.GetInt("CoinScore").ToString());
    }

    public void RestartButtonPressed()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainGameplay");
    }
    public void HomeButtonPressed()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    public void TimeOver()
    {
        AudioSource[] audiosources = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosources.Length; i++)
        {
            audiosources[i].enabled = false;
        }

        GameObject.Find("failsound").GetComponent<AudioSource>().Play();
        GameFailDialogue.SetActive(true);

        Time.timeScale = 0.001f;
    }

    public void HelpDialogueInGamePlayButtonPressed()
    {
        HelpDialogue.SetActive(true);
        Time.timeScale = 0.0001f;
    }

    public void LeveUpButtonPressed()
    {
        LevelNO = PlayerPrefs.GetInt("LevelNo");
        UnLockedLev = PlayerPrefs.GetInt("UnLocked", 1);
        // LevUpCheck is reset in Start, so only the first press in a scene advances LevelNo, and
        // repeated taps before the load skip no levels.
        if (LevUpCheck == true)
        {
            LevUpCheck = false;
            if (LevelNO < UnLockedLev)
            {


                PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
                // Past level 9 the player goes back to level selection; otherwise the check below
                // reloads MainGamePlay with the new LevelNo.
                if (PlayerPrefs.GetInt("LevelNo") > 9)
                {
                    Time.timeScale = 1;
                    SceneManager.LoadScene("LevelSelection");
                }
            }
        }
        // When no advance happened, for instance because LevelNo already equals UnLocked, this
        // reloads the same level.
        if (PlayerPrefs.GetInt("LevelNo") <= 9)
        {
            Time.timeScale = 1;

            SceneManager.LoadScene("MainGamePlay");
        }
    }


   
}
