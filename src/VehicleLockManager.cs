/*
 * Vehicle selection screen. Each Vehicle's unlock state is stored in PlayerPrefs under its Name,
 * where 0 or a missing key means locked. index picks the shown car and wraps at both ends. The
 * orbit camera follows the shown car, and the price, stat sliders and buttons reflect it. Buying
 * subtracts the price from the saved cash, stores the car's key as 1 and reloads the scene so the
 * lock states are read again. playGame passes index to TruckSwitchManager, which maps it to a
 * truck by position.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

[System.Serializable]
public class Vehicle{
	public GameObject CarObject;
	public string Name;
	public int price;
	public bool isLocked;
	/// <summary>
	/// Stats are divided by 100 for the sliders, e.g. speed 75 shows as 0.75.
	/// </summary>
	[Header("write between 0 to 100")]
	public float speed;
	public float power;
	public float handeling;
}

public class vehicleLockManager : MonoBehaviour {

    public orbitCamera orbitCamera;

	public GameObject outOfCash;

	public GameObject truckHolder;

	[Header ("Text Fields")]
	public Text plyerCash;
	public Text priceText;


	[Header ("Button Fields")]
	public GameObject buyBTN;
	public GameObject playBTN;
	public GameObject priceTextHolder;

	[Header ("Slilder from Description")]
	public Slider speedSlider;
	public Slider powerSlider;
	public Slider handlingSlider;


	public Vehicle[] cars;

	public string levelName;

    /// <summary>
    /// Position in cars of the car on display; also the truck index handed to the level.
    /// </summary>
    public int index;
	/// <summary>
	/// Set from the displayed car each time changeDiscription runs; buyVehicle charges this amount.
	/// </summary>
	private int currentCarPrice;

	void Awake(){
        Time.timeScale = 1;

		
		// The first car is always unlocked; cars needs at least one entry.
		PlayerPrefs.SetInt (cars [0].Name, 1);

        plyerCash.text = string.Empty + QUATENEX.PLAYER_CASH;
		outOfCash.SetActive (false);
		
		// Runs after the first car's key is written, so that car reads as unlocked.
		checkforCarLock ();
	}

	// Use this for initialization
	void Start () {
		changeDiscription (index);
        orbitCamera.playerCar = cars [index].CarObject.transform;
	}

	void checkforCarLock () {
		for (int index = 0; index < cars.Length; index++) {
			// PlayerPrefs.GetInt returns 0 for a key that was never set, so cars never bought
			// count as locked.
			if (PlayerPrefs.GetInt (cars [index].Name) == 0) {
				cars [index].isLocked = true;
			} else {
				cars [index].isLocked = false;
			}
		}
	}

	public void changeDiscription(int number){

		// A number outside the array matches no entry and leaves the display unchanged.
		for (int i = 0; i < cars.Length; i++) {
			if (number == i) {

				currentCarPrice = cars [i].price;
				priceText.text = string.Empty + currentCarPrice;
				speedSlider.value = cars [i].speed/100;
				powerSlider.value = cars [i].power/100;
				handlingSlider.value = cars [i].handeling/100;

				if (cars [i].isLocked == false) {					
					playBTN.SetActive (true);
					buyBTN.SetActive (false);
					priceTextHolder.SetActive (false);
				
				} else {
					playBTN.SetActive (false);
					buyBTN.SetActive (true);
					priceTextHolder.SetActive (true);
				
				}


			} else {
				
			}
		}
		
	}
		
	public void playGame(){
         TruckSwitchManager.SELECTED_TRUCK = index;
		 Application.LoadLevel(levelName);
	}

	public void buyVehicle(){
      	// Equal cash is enough: with 3000 cash and a 3000 price, the purchase goes through and
      	// leaves 0.
      	if (QUATENEX.PLAYER_CASH < currentCarPrice) {
			ShowOutOfCash();
		}else{
        QUATENEX.PLAYER_CASH -= currentCarPrice;    
        PlayerPrefs.SetInt("PLAYER_CASH",QUATENEX.PLAYER_CASH);
        PlayerPrefs.SetInt(cars[index].Name ,1);
          // Reloading reruns Awake, which rereads the lock states and shows the new cash.
          Application.LoadLevel(Application.loadedLevel);
       }

	}

	public void moveLeft(){

        // Wraps from the first car to the last, e.g. with 4 cars index 0 becomes 3.
        if (index <= 0) {
			index = cars.Length - 1;
			 orbitCamera.playerCar = cars [index].CarObject.transform;
			orbitCamera.move = true;

        }else {
            index--;
		    orbitCamera.playerCar = cars [index].CarObject.transform;
    		orbitCamera.move = true;

        }
  		changeDiscription (index);

	}

	public void moveRight(){

        // Wraps from the last car to the first, e.g. with 4 cars index 3 becomes 0.
        if (index >= cars.Length-1) {
			index = 0;
			orbitCamera.playerCar = cars [index].CarObject.transform;
			orbitCamera.move = true;

        }else{
            index++;
		    orbitCamera.playerCar = cars [index].CarObject.transform;
		    orbitCamera.move = true;

        }
		changeDiscription (index);


	}

	public void showRewaredVideo(){
		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowRewardBasedVideo ();
		}
	}

	void ShowOutOfCash () {
		// The vehicle display is hidden while the out-of-cash panel shows; backToSelection swaps
		// them back.
		truckHolder.SetActive (false);
		outOfCash.SetActive (true);
	}

	public void backToSelection () {
		truckHolder.SetActive (true);
		outOfCash.SetActive (false);
	}

	public void backToMain()
	{
		Application.LoadLevel ("startMenu");
	}
}
