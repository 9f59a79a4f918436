/*
 * Shows a text objective for the level read from PlayerPositionManager.currentLevel. Level 2 sets
 * the text at Start without opening objectiveMenu; other levels set the text and open the menu one
 * second after Start via latecall. ready closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectiveManager : MonoBehaviour
{
    public GameObject objectiveMenu;
    public Text objectiveTEXT;
    int number;
    void Awake()
    {
        objectiveMenu.SetActive(false);
        // Read once in Awake, so currentLevel must already hold the right level when this object
        // awakes; later changes are not picked up.
        number = PlayerPositionManager.currentLevel;
    }
    void Start()
    {
       
        if (number == 2)
        {
            Debug.Log("objective will be shown through LevelThreeManager ");
            levelObjectiveSetter(number);
        }
        else
        {
            // Invoke runs on scaled time, so the delay stretches when Time.timeScale is lowered
            // and the call never fires while it is zero.
            Invoke("latecall", 1f);
        }

        
    }

    void latecall()
    {
        levelObjectiveSetter(number);
        objectiveMenu.SetActive(true);
        Debug.Log("value of number in late call is : " + number);
    }

    public void ready()
    {
        objectiveMenu.SetActive(false);
    }

    public void levelObjectiveSetter(int levelNumber)
    {
        // Levels outside 0 to 4 match no case and leave objectiveTEXT unchanged.
        switch (levelNumber)
        {
            case 0:
                objectiveTEXT.text = "Welcome To The Crime City \n\n First Pick That Key From Table. \n Then Get The Car From Gas Station, Showing in MAP. \n Keep The JoyStick Pressed to Have Good Controls.";
                break;
            case 1:
                objectiveTEXT.text = "Drive Car To Point showing in Map. \n Your Have To Get Ready For The Robbery. \n Go and Find Your Ammunition.";
                break;
            case 2:
                objectiveTEXT.text = "Enter The Bank and Rob Everything From There As Soon As Possible.";
                break;
            case 3:
                objectiveTEXT.text = "Drive Your Car and Reach To The Safe House Showing In The Map. \n Be Quick. Police Is Chasing You.";
                break;
            case 4:
                objectiveTEXT.text = "Well Done....!!!!! \n Now Drive The Car and Park It On Fourth Floor Of Parking Plaza To Get Hidden From Everything.";
                break;
       }
    }


}
