/*
 * Switches control between on-foot play and driving. Entering the car activates the car system,
 * hides the player system and joystick, sets CarManager.isDriving and shows the car buttons.
 * Exiting the car reverses each of these steps.
 */
using UnityEngine;

public class SwitchingManager : MonoBehaviour
{
    public GameObject carSystem, playerSystem, joyStick;
    public GameObject[] carBTNs;
    private GameManager mGameManger;
    private void Awake()
    {
        mGameManger = FindObjectOfType<GameManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }
    public void enterCar()
    {
        if (PlayerPositionManager.currentLevel == 0)
        {
        }
        carSystem.SetActive(true);
        playerSystem.SetActive(false);
        joyStick.SetActive(false);
        CarManager.isDriving = true;
        // showCarBTN checks carSystem.activeSelf, so it has to follow the activation above, or the
        // buttons stay hidden.
        showCarBTN();
    }

    public void exitCar()
    {
        carSystem.SetActive(false);
        // hideCarBTN acts only once carSystem is inactive, which is why it follows the
        // deactivation.
        hideCarBTN();
        playerSystem.SetActive(true);
        joyStick.SetActive(true);
        CarManager.isDriving = false;
    }

    public void hideCarBTN()
    {
        if (!carSystem.activeSelf)
        {
            for (int i = 0; i < carBTNs.Length; i++)
            {
                carBTNs[i].SetActive(false);
            }
          
           
        }
    }
    public void showCarBTN()
    {
        if (carSystem.activeSelf)
        {
            for (int i = 0; i < carBTNs.Length; i++)
            {
                carBTNs[i].SetActive(true);
            }


        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
