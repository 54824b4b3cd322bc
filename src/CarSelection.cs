/*
 * Cycles the active car through slots 1 to 4 (MainCar, then PlayerCar1 to PlayerCar3) on Next and
 * Previous, keeping only one of the four objects visible. When the component is disabled, it
 * writes the chosen slot to PlayerPrefs under CarNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	public GameObject MainCar;
	public GameObject PlayerCar1;
	public GameObject PlayerCar2;
	public GameObject PlayerCar3;
	public int carSelected;
	// Use this for initialization
	void Start () {
		PlayerCar1.SetActive (false);
		PlayerCar2.SetActive (false);
		PlayerCar3.SetActive (false);
		MainCar.SetActive (true);
		carSelected = 1;
	}
	
	public void SelectCar(string name)
	{
		if (name == "Next")
		{
			// The slot wraps around: Next from 4 gives 1 and Previous from 1 gives 4. Any other
			// name leaves the slot unchanged and just reapplies it.
			if (carSelected < 4) 
				carSelected += 1;
			else
				carSelected = 1;
		}
		else if (name == "Previous")
		{
			if (carSelected > 1)
				carSelected -= 1;
			else
				carSelected = 4;
		}
		switch (carSelected)
		{
		case 1 :
            PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(false);
			MainCar.SetActive (true);
			break;

		case 2:
		PlayerCar1.SetActive(true);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(false);
			MainCar.SetActive(false);
			break;

		case 3:
			PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(true);
			PlayerCar3.SetActive(false);
			MainCar.SetActive(false);
			break;

		case 4:
			PlayerCar1.SetActive(false);
			PlayerCar2.SetActive(false);
			PlayerCar3.SetActive(true);
			MainCar.SetActive(false);
			break;
		}
	}
	void OnDisable()
	{
		PlayerPrefs.SetInt ("CarNo", carSelected);
	}
}
