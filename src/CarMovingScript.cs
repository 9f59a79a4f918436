/*
 * Runs a car selection screen. MoveLeft and MoveRight step through Cars one at a time, showing
 * only the current car. An unlocked car has its index stored as SelectedBus and the play button
 * shown; a locked car shows its coin price and the unlock button instead. unlockCar spends coins
 * to unlock the current car. Coins persist through PlayerPrefs, while unlock flags live only in a
 * static array.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarMovingScript : MonoBehaviour
{
	public GameObject RotationObj;
	int num;
	/// <summary>
	/// BusConter, num and carCoinsCont always change together by one, so they hold the same index,
	/// and BusConter's checks keep it between 0 and 2.
	/// </summary>
	int leftCont, RightCont,BusConter;
	public GameObject[] CarDetails;
	public GameObject playButton;
	public int coins;
	public static bool[] carUnlockFlag = new bool[]{true,false,false,false,false };
	public int[] CarCoins;
	int carCoinsCont;

	public GameObject unlockButton;
	public Text coinsText;
	public GameObject DontEnoughCoins;
	public GameObject[] Cars;
	// Use this for initialization
	void Start()
	{
		RotationObj.gameObject.SetActive (true);
		PlayerPrefs.SetInt("SelectedBus",0);
		coins = PlayerPrefs.GetInt("Coins", 0);
		coinsText.text = coins.ToString();
		Debug.Log("Coins are"+coins);
		DontEnoughCoins.gameObject.SetActive(false);
		unlockButton.gameObject.SetActive(false);
		playButton.gameObject.SetActive(true);
		carCoinsCont = 0;
		num = 0;
		PlayerPrefs.SetInt ("SelectedBus", num);
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	public void MoveLeft()
	{
		if (BusConter > 0)
		{
			DontEnoughCoins.gameObject.SetActive(false);

			Cars[num].gameObject.SetActive(false);
			Cars[num - 1].gameObject.SetActive(true);
			carCoinsCont -= 1;
			BusConter -= 1;
			num -= 1;
			if (carUnlockFlag[carCoinsCont])
			{
				PlayerPrefs.SetInt("SelectedBus",num);
				unlockButton.gameObject.SetActive(false);
				playButton.gameObject.SetActive(true);
			}
			else
			{
				DontEnoughCoins.gameObject.SetActive(true);
				DontEnoughCoins.GetComponent<Text>().text = "Coins Require :" + CarCoins[carCoinsCont];
				playButton.gameObject.SetActive(false);
				unlockButton.gameObject.SetActive(true);
			}
			Debug.Log("bus selected is" + PlayerPrefs.GetInt("SelectedBus"));
		}
	}
	public void MoveRight()
	{
		if (BusConter < 2)
		{
			DontEnoughCoins.gameObject.SetActive(false);

		    Cars[num].gameObject.SetActive(false);
			Cars[num + 1].gameObject.SetActive(true);

			BusConter += 1;
			num += 1;
			carCoinsCont += 1;
			// A locked car leaves SelectedBus at the last unlocked index. For example, stepping
			// from car 0 to locked car 1 shows CarCoins[1], but SelectedBus stays 0.
			if (carUnlockFlag[carCoinsCont])
			{
				PlayerPrefs.SetInt("SelectedBus",num);
				unlockButton.gameObject.SetActive(false);
				playButton.gameObject.SetActive(true);
			}
			else
			{
				DontEnoughCoins.gameObject.SetActive(true);
				DontEnoughCoins.GetComponent<Text>().text = "Coins Require :" + CarCoins[carCoinsCont];
				unlockButton.gameObject.SetActive(true);
				playButton.gameObject.SetActive(false);
			}
			Debug.Log("bus selected is" + PlayerPrefs.GetInt("SelectedBus"));
		}
	}
	public void unlockCar()
	{
		// With 500 coins and CarCoins[1] = 300, this leaves 200, saves it as Coins and selects car
		// 1.
		if (coins >= CarCoins[carCoinsCont])
		{
			coins -= CarCoins[carCoinsCont];
			coinsText.text = coins.ToString();
			unlockButton.gameObject.SetActive(false);
			carUnlockFlag[carCoinsCont] = true;
			PlayerPrefs.SetInt("SelectedBus",num);
			playButton.gameObject.SetActive(true);
			PlayerPrefs.SetInt("Coins",coins);
		}
	}
}
