/*
 * Builds the menu scene after saving a score of 42 and a menu number of 2, runs one frame, and
 * checks what launch, the sound button, reset, Escape navigation, the leaving buttons and the
 * loading screen do to PlayerPrefs, audio, the flying camera and Application. Parallel test runs
 * are turned off for the whole assembly because these tests and LevelTests share static state such
 * as Host, PlayerPrefs and timer.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {

	readonly Scenes.Menu menu;
	readonly MainMenuBttn_Click buttons;

	public MenuTests()
	{
		Host.Reset();
		PlayerPrefs.SetInt("TotalScore", 42);
		PlayerPrefs.SetInt("UINumber", 2);
		menu = Scenes.BuildMenu();
		buttons = menu.buttons;
		Host.Frame();
	}

	void Escape()
	{
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void Launch_WritesDefaultsAndShowsSavedScore()
	{
		Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
		Assert.Equal(0.5f, buttons.bgSound.volume);
		Assert.Equal("Score : 42", buttons.score.text);
		Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
	}

	[Fact]
	public void LaterLaunch_KeepsSavedVolumeAndSoundOff()
	{
		PlayerPrefs.SetFloat("VolumeLevel", 0.8f);
		buttons.soundOnOff();
		// Loading the Menu level and building a second menu stands for a later launch; the saved
		// volume and the sound-off choice must survive it.
		Application.LoadLevel("Menu");
		Scenes.Menu again = Scenes.BuildMenu();
		Host.Frame();
		Assert.Equal(0.8f, again.buttons.bgSound.volume);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void SoundButton_PausesAndResumes_ClickPlays()
	{
		buttons.soundOnOff();
		Assert.True(AudioListener.pause);
		Assert.Same(buttons.soundBttnTexture[1], buttons.soudnBttn.overrideSprite);
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
		buttons.soundOnOff();
		Assert.False(AudioListener.pause);
		Assert.Same(buttons.soundBttnTexture[0], buttons.soudnBttn.overrideSprite);
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
		buttons.clickSound();
		Assert.True(buttons.clickAudio.isPlaying);
	}

	[Fact]
	public void ResetGame_WipesKeysWritesDefaultsAndFirstChoices()
	{
		PlayerPrefs.SetFloat("VolumeLevel", 0.9f);
		PlayerPrefs.SetInt("car", 3);
		buttons.carSelection.currentCar = 3;
		timer.currentLevel = 7;
		buttons.resetGame();
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("Score : 0", buttons.score.text);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(1, buttons.carSelection.currentCar);
		Assert.Equal(0f, timer.currentLevel);
	}

	[Fact]
	public void Escape_FliesToWarningAndBack_CancelGoesToSavedTarget()
	{
		Transform[] targets = menu.flyingCamera.alltarget;
		buttons.setMenuNumber(2);
		// With menu number 2, Escape must fly the camera to target 3 within 2 s; a second Escape
		// returns to target 2, and cancelling the warning also lands on 2.
		Escape();
		Host.Run(2f);
		Assert.Same(targets[3], menu.flyingCamera.currentMount);
		Assert.True(Vector3.Distance(targets[3].position, menu.flyingCamera.transform.position) < 0.1f);
		Escape();
		Assert.Same(targets[2], menu.flyingCamera.currentMount);
		Escape();
		buttons.warning_cancel();
		Assert.Same(targets[2], menu.flyingCamera.currentMount);
	}

	[Fact]
	public void LeavingButtons_AskForVehicleSelectStoreAndQuit()
	{
		buttons.Moregames();
		Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURL);
		buttons.Quit_app();
		Assert.True(Application.quitRequested);
		buttons.play();
		Assert.Equal("Vehicleselect", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreen_SurvivesLoads_CoversScreenOnlyWhileLoading()
	{
		Assert.Empty(GUI.drawn);
		buttons.play();
		Host.Frame();
		// The == and != here go through the Object operator, so the buttons count as destroyed by
		// the load while the loading screen survives it.
		Assert.True(buttons == null);
		Assert.True(menu.loading != null);
		var drawn = Assert.Single(GUI.drawn);
		Assert.Same(menu.loading.loadingTexture, drawn.image);
		Assert.Equal(Screen.width, drawn.position.width);
		Assert.Equal(Screen.height, drawn.position.height);
		// GUI.drawn holds only the current frame's draws, so one frame later nothing covers the
		// screen.
		Host.Frame();
		Assert.Empty(GUI.drawn);
	}
}
