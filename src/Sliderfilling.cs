using UnityEngine;
using UnityEngine.UI;

public class Sliderfilling : MonoBehaviour
{
    public Image Healthbar;
    public float currentValue;
    public float MaxValue = 50;
    bool IsOnce = true;
    // Start is called before the first frame update
    void Start()
    {
        IsOnce = true;
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        Healthbar.fillAmount = currentValue / MaxValue;
        // IsOnce makes GameComplete run once, even though the bar stays full on every later frame.
        if (Healthbar.fillAmount >= 1 && IsOnce)
        {
            GameObject.Find("Canvas").GetComponent<UIHandler>().GameComplete();
            IsOnce = false;
        }
    }
}
