using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    public Text TimeString;
    public float time = 100;
    bool Check;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The shown count is rounded to whole seconds and stops changing once time reaches zero.
        if (time > 0)
        {
            TimeString.text = string.Empty + Mathf.Round(time);
            time -= Time.deltaTime;
        }
        if (time <= 0)
        {
            Back();
            // The countdown is over: Back runs once, and its scene load carries on without Update.
            enabled = false;
        }
    }

    public void Back()
    {
        StartCoroutine("GameOverScene");
    }

    /// <summary>
    /// Saves a crash result with zero earnings, then loads the GameOver scene asynchronously.
    /// </summary>
    IEnumerator GameOverScene()
    {
        PlayerPrefs.SetString("GameOver", "Crashed");
        PlayerPrefs.SetInt("Earning", 0);

        yield return SceneManager.LoadSceneAsync("GameOver");
    }
    public void OnPlyButtonClick()
    {
        Check = true;
    }
}
