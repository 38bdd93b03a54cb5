/*
 * Runs the main menu. Start writes default preferences on first launch, then applies the saved
 * volume, score and sound state to the scene. Button handlers toggle sound, reset progress, load
 * the vehicle scene and move the flying camera between menu targets. The PlayerPrefs key UINumber
 * holds the index of the current menu target, which Escape and warning_cancel return to.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour {

	public const float DefaultVolumeLevel = 0.5f;
	public Sprite []soundBttnTexture;
	public Image soudnBttn;
	public CarSelection carSelection;
	public LevelSelection levelselection;
	public AudioSource bgSound;
	public AudioSource clickAudio;
	public static int TotalScore;
	public Flying_Camera flyingCamera;
	public Text score;
	
	void Awake()
	{
	}

	void  Start()
	{

		string _isLoginOnce = PlayerPrefs.GetString ("_isLoginOnce");

		// A missing key also counts as a first launch, so after resetGame deletes every key these
		// defaults are written again.
		if (_isLoginOnce != "True") {

			PlayerPrefs.SetString ("_isLoginOnce", "True");
			
			PlayerPrefs.SetFloat ("SFXVolumeLevel", 1); //SFX Music Volume
			PlayerPrefs.SetFloat ("VolumeLevel", DefaultVolumeLevel);
			
			PlayerPrefs.SetInt ("Controller", 0);

			PlayerPrefs.SetInt ("car1", 1);
			PlayerPrefs.SetInt ("car", 1);

			PlayerPrefs.SetString ("AD", "True");

			PlayerPrefs.SetInt ("soundOnOff", 0);

		}

				bgSound.volume = PlayerPrefs.GetFloat ("VolumeLevel");
				bgSound.enabled = true;
				
				TotalScore = PlayerPrefs.GetInt ("TotalScore");
				Debug.Log ("SCORE_TEXT=" + score);
				score.text = "Score : " + TotalScore;

				// Applies the saved sound state, 1 meaning off, to the audio and the button sprite.
				if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
					AudioListener.pause = false;
				} else if (PlayerPrefs.GetInt ("soundOnOff") == 1) {
					AudioListener.pause = true;
				}
				// The saved sound state is also the sprite index, so soundBttnTexture needs at
				// least two entries and the stored value must be 0 or 1.
				soudnBttn.overrideSprite = soundBttnTexture[PlayerPrefs.GetInt ("soundOnOff")];

	}
	public void resetGame()
	{
		// Start is called again after DeleteAll so the defaults are rebuilt before the car and
		// level selections reset themselves.
		PlayerPrefs.DeleteAll();
		Start();
		carSelection.ResetGame();
		levelselection.ResetGame();
	}
	
	public void warning_cancel()
	{
		// Sends the camera back to the menu target last stored by setMenuNumber.
		flyingCamera.currentMount = flyingCamera.alltarget[PlayerPrefs.GetInt("UINumber")];
	}

	public void clickSound()
	{
		clickAudio.Play();
	}
	public void Quit_app()
	{
		Application.Quit();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log(PlayerPrefs.GetInt("UINumber"));
				// Escape goes to target 3, the exit warning, and pressed there back to the saved menu target.
				if(flyingCamera.currentMount != flyingCamera.alltarget[3])
				{
					flyingCamera.currentMount = flyingCamera.alltarget[3];
								Debug.Log ("jdoe=" + flyingCamera.currentMount);
				}
				else
				{
				flyingCamera.currentMount = flyingCamera.alltarget[PlayerPrefs.GetInt("UINumber")];
				}
			}
	}

	public void soundOnOff()
	{
		// The listener's pause flag decides the new state, and the sprite and the saved preference
		// are set to match it.
		AudioListener.pause = !AudioListener.pause;
		
		if(AudioListener.pause == true) {
			soudnBttn.overrideSprite = soundBttnTexture[1];
			PlayerPrefs.SetInt("soundOnOff", 1);
		} else {
			soudnBttn.overrideSprite = soundBttnTexture[0];
			PlayerPrefs.SetInt("soundOnOff", 0);
		}
	}

	public void play()
	{
		Application.LoadLevel("Vehicleselect");
	}

	public void Moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	/// <summary>
	/// Stores the camera target index used by Escape and warning_cancel, so alltarget must have an
	/// entry at that index.
	/// </summary>
	public void setMenuNumber(int i=0)
	{
		PlayerPrefs.SetInt("UINumber", i);
	}
}
