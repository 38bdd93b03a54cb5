/*
 * Resets the chosen level to the first by setting timer.currentLevel to zero.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public void ResetGame()
	{
		timer.currentLevel = 0;
	}
}
