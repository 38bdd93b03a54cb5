using UnityEngine;

/// <summary>
/// Sits beside LionControll on the bear's control object. Starts the level clock at the level's time
/// and stops play when the clock runs out.
/// </summary>
public class GamePlay : MonoBehaviour {

	public static bool GameStart;

	public enum GameTypeTime{
		TimeLimit, TotalTimeLimit
	}
	public GameTypeTime gametype;
	// The object that carries the lionAudioControl.
	public GameObject PlayerVehicle;
	public GameObject moreTimePanel;

	TrollyManagement LevelData;

	void Start () {
		LevelData =(TrollyManagement ) FindObjectOfType(typeof(TrollyManagement));
		// The four rows of levelTimer are the same; the column is the level.
		timer.timeLeft = LevelData.levelTimer[0, (int)timer.currentLevel];
		GameStart = true;
	}

	// timer calls this while the clock is at zero or below; stopping play makes that happen once.
	public void getMoreTimePanel()
	{
		GameStart = false;
		moreTimePanel.SetActive(true);
	}
}
