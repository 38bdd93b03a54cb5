using UnityEngine;

public class CarSelection : MonoBehaviour {

	public int currentCar;

	public void ResetGame()
	{
		// The menu writes its defaults first, so this is the first car.
		currentCar = PlayerPrefs.GetInt("car");
	}
}
