/*
 * Restores the car chosen on the selection screen by reading CarNo from PlayerPrefs at start and
 * activating the matching one of four car objects.
 */
using UnityEngine;

using UnityEngine.UI;

public class DataImplementer : MonoBehaviour {
	public GameObject MainCar;
	public GameObject PlayerCar1;
	public GameObject PlayerCar2;
	public GameObject PlayerCar3;
	public int carSelect;
	// Use this for initialization
	void Start () {
		carSelect = PlayerPrefs.GetInt("CarNo");
		// A value outside 1 to 4, such as the 0 that GetInt returns for a key never saved, matches
		// no branch, so the cars keep their scene state.
		if (carSelect == 1) {

			MainCar.SetActive (true);
			PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(false);
		}
		else if(carSelect == 2) {
			PlayerCar1.SetActive(true);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(false);
			MainCar.SetActive(false);
		}
		else if(carSelect == 3) {
			PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(true);
			PlayerCar3.SetActive(false);
			MainCar.SetActive(false);
		}
		else if(carSelect == 4) {
			PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(true);
			MainCar.SetActive(false);
		}

	}
}
