/*
 * Builds the menu scene from Scenes, presses its buttons and Escape, resets saved progress and
 * leaves the menu. It then builds the level and drives the bear with stick moves, attacks and
 * jumps against both deer, touches the time pickup, shows interstitials and lets the clock run
 * out. Between actions it steps Host frames, so Start, Update, coroutines and delayed destroys
 * take effect before Say prints the state. PlayerPrefs and the static fields of timer and GamePlay
 * outlast the menu, so the order of calls matters: timer.currentLevel must be set before the
 * level's first frame, when GamePlay.Start reads the clock time for it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: plays the host and the user through the main menu, then level 11, and prints what each
/// job did, read back from the objects. An exception in a script ends it with a non-zero exit.
/// </summary>
public static class Program {

	static void Say(string job, string what)
	{
		Console.WriteLine("[" + job + "] " + what);
	}

	public static void Main()
	{
		Scenes.Menu menu = Scenes.BuildMenu();
		MainMenuBttn_Click buttons = menu.buttons;
		// One frame gives every menu object its Awake and Start before anything is read from it.
		Host.Frame();
		Say("menu", "'" + buttons.score.text + "', music volume " + buttons.bgSound.volume + ", _isLoginOnce " + PlayerPrefs.GetString("_isLoginOnce") + ", UINumber " + PlayerPrefs.GetInt("UINumber"));

		// Pressed twice, so the prints show the state after one press and after two.
		for (int i = 0; i < 2; i++) {
			buttons.soundOnOff();
			Say("sounds", "sound button: paused " + AudioListener.pause + ", sprite " + buttons.soudnBttn.overrideSprite.name + ", soundOnOff " + PlayerPrefs.GetInt("soundOnOff"));
		}
		buttons.clickSound();
		Say("sounds", "click: " + buttons.clickAudio.clip.name + " playing " + buttons.clickAudio.isPlaying);

		buttons.setMenuNumber(2);
		// Each Host.Run(2f) is 100 frames at 0.02 s. Flying_Camera closes 5 × 0.02 = 0.1 of the
		// remaining gap per frame, so after 100 frames only 0.9^100, about 0.00003, of the gap to
		// the mount is left.
		for (int i = 0; i < 2; i++) {
			// A pressed key is down only during the next frame, since Frame clears keysDown at its
			// end.
			Input.PressKey(KeyCode.Escape);
			Host.Run(2f);
			Say("camera", "Escape: mount " + menu.flyingCamera.currentMount.name + ", camera at " + menu.flyingCamera.transform.position);
		}
		// The third Escape gets a single frame before warning_cancel runs, then two seconds for
		// the camera to settle.
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		buttons.warning_cancel();
		Host.Run(2f);
		Say("camera", "Escape, cancel: mount " + menu.flyingCamera.currentMount.name + ", camera at " + menu.flyingCamera.transform.position);

		// Non-default values go in first, so the print shows which of them resetGame changes.
		PlayerPrefs.SetInt("TotalScore", 120);
		PlayerPrefs.SetInt("car", 3);
		buttons.carSelection.currentCar = 3;
		timer.currentLevel = 7;
		buttons.resetGame();
		Say("reset", "TotalScore " + PlayerPrefs.GetInt("TotalScore") + ", '" + buttons.score.text + "', car " + buttons.carSelection.currentCar + ", level " + timer.currentLevel + ", _isLoginOnce " + PlayerPrefs.GetString("_isLoginOnce"));

		buttons.Moregames();
		buttons.Quit_app();
		buttons.play();
		// These read what Application recorded for the three buttons.
		Say("leave", "opened " + Application.openedURL + ", quit " + Application.quitRequested + ", level " + Application.loadedLevelName);
		// Frame clears isLoadingLevel at the end of a frame that began with it set, so two frames
		// show the load settling.
		for (int i = 0; i < 2; i++) {
			Host.Frame();
			Say("loading", "loading " + Application.isLoadingLevel + ", drawn " + GUI.drawn.Count + (GUI.drawn.Count > 0 ? " " + GUI.drawn[0].image.name + " " + GUI.drawn[0].position.width + "x" + GUI.drawn[0].position.height : "") + ", screen kept " + (menu.loading != null) + ", menu kept " + (buttons != null));
		}

		// Index 10 is level 11. GamePlay.Start reads column (int)timer.currentLevel of levelTimer,
		// so this must be set before the Host.Frame below.
		timer.currentLevel = 10;
		Scenes.Level level = Scenes.BuildLevel();
		Transform bear = level.bear.transform;
		AudioSource bearSound = level.sounds.lionAudioSource;
		// This frame runs GamePlay.Start, which sets timer.timeLeft and turns GamePlay.GameStart
		// on.
		Host.Frame();
		Say("clock", "level 11: " + timer.timeLeft + " s left, shows " + level.clock.text);
		Say("ads", "banner " + level.ad.bannerView);
		Host.Run(1.2f);
		level.controll.Move(new Vector2(0, 1));
		Host.Run(1f);
		Say("bear", "stick forward: at " + bear.position + ", run clip " + level.bearAnimation.IsPlaying("bear_run") + ", sound " + bearSound.clip.name + " loop " + bearSound.loop);
		// (0.6, 0.8) has length 1, the same as (0, 1), so only the direction changes.
		level.controll.Move(new Vector2(0.6f, 0.8f));
		Host.Run(0.5f);
		Say("bear", "stick forward right: at " + bear.position + ", rotation " + bear.rotation);
		level.controll.Move(new Vector2(0, -1));
		Host.Run(0.5f);
		Say("bear", "stick back: at " + bear.position);
		level.controll.MoveEnd();
		Host.Run(0.5f);
		Say("bear", "released: at " + bear.position + ", idle clip " + level.bearAnimation.IsPlaying("bear_ideal") + ", sound " + bearSound.clip);

		// deer[1] is the attack type that patrols path_2, as BuildLevel sets it.
		AIAnimal hunter = level.deer[1];
		Say("deer AI", hunter.name + " patrols path_2 toward " + hunter.GetComponent<NavMeshAgent>().destination + " at " + hunter.GetComponent<NavMeshAgent>().speed);
		// SendMessage takes the place of physics contacts. Enter, attack and exit happen with no
		// frame between, so the hunter has left the trigger before the half-second wait in
		// EnemyHealthSystem.attack ends.
		level.bear.SendMessage("OnTriggerEnter", hunter.GetComponent<Collider>());
		level.controll.Attack_2(new BaseEventData());
		level.bear.SendMessage("OnTriggerExit", hunter.GetComponent<Collider>());
		Host.Run(0.5f);
		// Taking the distance half a second after the blow and again one second later shows
		// whether the hunter closes on the bear or keeps away.
		float distance = Vector3.Distance(hunter.transform.position, bear.position);
		Host.Run(1f);
		Say("deer health", hunter.name + " left before the blow: health " + hunter.GetComponent<EnemyHealthSystem>().health + ", player on sight " + hunter.playerOnSight);
		Say("deer AI", hunter.name + " (" + hunter.type + ") distance to the bear " + distance + " -> " + Vector3.Distance(hunter.transform.position, bear.position) + " at " + hunter.GetComponent<NavMeshAgent>().speed);

		AIAnimal deer = level.deer[0];
		EnemyHealthSystem health = deer.GetComponent<EnemyHealthSystem>();
		level.bear.SendMessage("OnTriggerEnter", deer.GetComponent<Collider>());
		// Runs at most ten rounds of 0.1 + 0.6 + 0.5 = 1.2 s each, ending early once the deer is
		// marked dead.
		for (int press = 0; press < 10 && !deer.dead; press++) {
			float before = Vector3.Distance(deer.transform.position, bear.position);
			level.controll.JumpInput(new BaseEventData());
			// The jump is held for 0.1 s, five frames, before release.
			Host.Run(0.1f);
			level.controll.JumpInputDone(new BaseEventData());
			Say("attack", "attack clip " + level.bearAnimation.IsPlaying("bear_attack") + ", sound " + bearSound.clip.name + ", effect " + (bear.FindChild("AttackEffect(Clone)") != null));
			level.controll.Attack_2(new BaseEventData());
			// The 0.6 s outlasts the 0.5 s wait in EnemyHealthSystem.attack, so any blow has
			// landed before health is printed.
			Host.Run(0.6f);
			Say("deer health", deer.name + " health " + health.health + " after an attack and a second press, player on sight " + deer.playerOnSight + ", dead " + deer.dead);
			Say("deer AI", deer.name + " (" + deer.type + ") distance to the bear " + before + " -> " + Vector3.Distance(deer.transform.position, bear.position));
			Host.Run(0.5f);
		}
		// On death EnemyHealthSystem stops the NavMeshAgent, so the distance moved in the next
		// second shows whether anything still moves the body.
		Vector3 fallen = deer.transform.position;
		Say("deer health", deer.name + " death clip " + deer.GetComponent<Animation>().IsPlaying("deer_death"));
		Host.Run(1f);
		Say("deer AI", deer.name + " dead, 1 s later moved " + Vector3.Distance(fallen, deer.transform.position));

		float clock = timer.timeLeft;
		// Two touches in one frame show what a repeated touch adds to the clock.
		for (int i = 0; i < 2; i++)
			level.pickup.gameObject.SendMessage("OnTriggerEnter", level.bear.GetComponent<Collider>());
		Host.Frame();
		Say("pickup", "touched twice: clock " + clock + " -> " + timer.timeLeft + ", sound " + level.pickup.GetComponent<AudioSource>().enabled + ", effect on " + level.pickup.timeP.transform.parent.name + ", old effect gone " + (level.pickup.time_P_old == null) + ", collider " + level.pickup.GetComponent<Collider>().enabled + ", Boom particles playing " + level.boom.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
		Host.Run(2f);
		Say("pickup", "2 s later: effect gone " + (level.pickup.timeP == null));

		level.ad.RequestInterstitial();
		Say("ads", "interstitial loaded " + level.ad.interstitial.IsLoaded());
		for (int i = 0; i < 2; i++) {
			level.ad.ShowInterstitial();
			Say("ads", "after show: loaded " + level.ad.interstitial.IsLoaded());
		}

		// Runs up to 20000 frames, 400 s at 0.02 s a frame, until getMoreTimePanel turns GameStart
		// off.
		for (int i = 0; i < 20000 && GamePlay.GameStart; i++)
			Host.Frame();
		Host.Run(1f);
		Say("clock", "ran out: shows " + level.clock.text + ", play " + GamePlay.GameStart + ", more-time panel " + level.moreTimePanel.activeInHierarchy);
		Vector3 stopped = bear.position;
		// Comparing the positions shows whether the stick still moves the bear once play has
		// stopped.
		level.controll.Move(new Vector2(0, 1));
		Host.Run(1f);
		Say("bear", "stick forward after time up: at " + stopped + " -> " + bear.position);
	}
}
