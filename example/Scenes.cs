/*
 * Creates the menu and level objects with their components and wires their fields to one another.
 * Program calls BuildMenu first and BuildLevel after the menu is left, then uses the returned
 * holders to drive and inspect the objects. Nothing runs here: Awake and Start wait for the first
 * Host.Frame, so every field a script reads in them must be set before that frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the objects each scene would hold, out of the project's classes, with the values
/// the inspector would set.
/// </summary>
public static class Scenes {

	public class Menu {
		public LoadingScreen loading;
		public MainMenuBttn_Click buttons;
		public Flying_Camera flyingCamera;
	}

	public class Level {
		public GameObject bear, moreTimePanel;
		public Lion lion;
		public LionControll controll;
		public GamePlay gamePlay;
		public Animation bearAnimation;
		public lionAudioControl sounds;
		public AIAnimal[] deer = new AIAnimal[2];
		public GameObject[] paths = new GameObject[2];
		public Text clock;
		public wind_trigger pickup;
		public GameObject boom;
		public AD ad;
	}

	public static Menu BuildMenu()
	{
		Menu menu = new Menu();
		menu.loading = new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
		menu.loading.loadingTexture = new Texture { name = "loading" };
		menu.flyingCamera = new GameObject("Main Camera").AddComponent<Flying_Camera>();
		// Places four mounts at x = 0, 10, 20 and 30, height 2; the camera starts mounted on
		// target_0.
		menu.flyingCamera.alltarget = new Transform[4];
		for (int i = 0; i < 4; i++) {
			menu.flyingCamera.alltarget[i] = new GameObject("target_" + i).transform;
			menu.flyingCamera.alltarget[i].position = new Vector3(10 * i, 2, 0);
		}
		menu.flyingCamera.currentMount = menu.flyingCamera.alltarget[0];
		menu.buttons = new GameObject("Canvas").AddComponent<MainMenuBttn_Click>();
		menu.buttons.score = new GameObject("Score").AddComponent<Text>();
		menu.buttons.soudnBttn = new GameObject("SoundButton").AddComponent<Image>();
		menu.buttons.soundBttnTexture = new Sprite[] { new Sprite { name = "sound_on" }, new Sprite { name = "sound_off" } };
		menu.buttons.bgSound = new GameObject("Music").AddComponent<AudioSource>();
		menu.buttons.clickAudio = new GameObject("Click").AddComponent<AudioSource>();
		menu.buttons.clickAudio.clip = new AudioClip { name = "click" };
		menu.buttons.carSelection = new GameObject("CarSelection").AddComponent<CarSelection>();
		menu.buttons.levelselection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		// The buttons hold the same camera object the menu holder returns, so Program sees the
		// camera moves they cause.
		menu.buttons.flyingCamera = menu.flyingCamera;
		return menu;
	}

	public static Level BuildLevel()
	{
		Level level = new Level();
		// TrollyManagement goes in first and is never stored: GamePlay.Start finds it with
		// FindObjectOfType to read the level time.
		new GameObject("LevelData").AddComponent<TrollyManagement>();

		level.bear = new GameObject("Lion");
		// The bear starts at (18, 0, -10), about 10.2 units from deer 0 at (20, 0, 0).
		level.bear.transform.position = new Vector3(18, 0, -10);
		level.bear.AddComponent<Rigidbody>();
		level.bear.AddComponent<BoxCollider>();
		level.lion = level.bear.AddComponent<Lion>();
		level.lion.attackParticle = new GameObject("AttackEffect");
		level.lion.attackParticle.SetActive(false);
		level.lion.attackPariclePostion = Child("Mouth", level.bear, new Vector3(0, 1, 1));
		level.bearAnimation = Child("Bear", level.bear, Vector3.zero).AddComponent<Animation>();
		// bear_ideal is added first, so it is the clip Animation.Play starts.
		level.bearAnimation.AddClip("bear_ideal", 1f);
		level.bearAnimation.AddClip("bear_run", 0.8f);
		level.bearAnimation.AddClip("bear_attack", 0.8f);
		GameObject controll = Child("Controll", level.bear, Vector3.zero);
		level.controll = controll.AddComponent<LionControll>();
		// GamePlay shares the Controll child with LionControll.
		level.gamePlay = controll.AddComponent<GamePlay>();
		level.gamePlay.PlayerVehicle = level.bear;
		level.moreTimePanel = new GameObject("MoreTimePanel");
		level.moreTimePanel.SetActive(false);
		level.gamePlay.moreTimePanel = level.moreTimePanel;
		level.sounds = level.bear.AddComponent<lionAudioControl>();
		level.sounds.lionAudioSource = level.bear.AddComponent<AudioSource>();
		level.sounds.lionSound_1 = new AudioClip { name = "roar" };
		level.sounds.lionSound_2 = new AudioClip { name = "jump_roar" };
		level.sounds.lionSound_3 = new AudioClip { name = "run" };

		// The first group is the larger one, so a deer on the second draws its start from its own group.
		Vector3[][] points = {
			new[] { new Vector3(20, 0, 0), new Vector3(28, 0, 0), new Vector3(28, 0, 8), new Vector3(20, 0, 8) },
			new[] { new Vector3(40, 0, 0), new Vector3(40, 0, 8) } };
		for (int p = 0; p < 2; p++) {
			// Each path is tagged wayPoint, and its points are children in order: point_0, point_1
			// and so on.
			level.paths[p] = new GameObject("path_" + (p + 1)) { tag = "wayPoint" };
			for (int i = 0; i < points[p].Length; i++)
				Child("point_" + i, level.paths[p], points[p][i]);
		}
		for (int d = 0; d < 2; d++) {
			GameObject deer = new GameObject("Deer_" + d) { tag = "deer" };
			// Deer d starts at x = 20 + 20d. Deer 0 is at (20, 0, 0), the first point of path_1,
			// and deer 1 at (40, 0, 0), the first point of path_2.
			deer.transform.position = new Vector3(20 + 20 * d, 0, 0);
			deer.AddComponent<BoxCollider>();
			deer.AddComponent<NavMeshAgent>();
			Animation clips = deer.AddComponent<Animation>();
			foreach (string clip in new[] { "deer_idle", "deer_walk", "deer_run", "deer_death" })
				clips.AddClip(clip, 1f);
			level.deer[d] = deer.AddComponent<AIAnimal>();
			level.deer[d].type = d == 0 ? AIAnimal.AnimalType.Fleet : AIAnimal.AnimalType.attack;
			level.deer[d].walkSpeed = 2;
			level.deer[d].runSpeed = 6;
			// waypointsNumber is 1 for deer 0 and 2 for deer 1, the same numbers as path_1 and
			// path_2.
			level.deer[d].waypointsNumber = d + 1;
			level.deer[d].Player = level.bear;
			// EnemyHealthSystem reads the AIAnimal and NavMeshAgent on its own object through
			// GetComponent, so both must be there.
			deer.AddComponent<EnemyHealthSystem>();
		}

		level.clock = new GameObject("Timer").AddComponent<Text>();
		// timer sits on the Timer object beside the Text that Program reads as the clock display.
		level.clock.gameObject.AddComponent<timer>();

		level.pickup = new GameObject("TimePickup").AddComponent<wind_trigger>();
		level.pickup.gameObject.AddComponent<BoxCollider>();
		// The pickup's sound starts disabled, so Program can see whether a touch turns it on.
		level.pickup.gameObject.AddComponent<AudioSource>().enabled = false;
		level.pickup.timeP = Child("TimeEffect", level.pickup.gameObject, Vector3.zero);
		level.pickup.timeP.SetActive(false);
		// TimeEffectOld starts live, so Program can check whether a touch removes it.
		level.pickup.time_P_old = Child("TimeEffectOld", level.pickup.gameObject, Vector3.zero);
		level.boom = new GameObject("Boom");
		// Sparks is child 0 and Smoke child 1. Program reads the ParticleSystem with GetChild(1),
		// so this order matters.
		Child("Sparks", level.boom, Vector3.zero);
		Child("Smoke", level.boom, Vector3.zero).AddComponent<ParticleSystem>();

		level.ad = new GameObject("AD").AddComponent<AD>();
		return level;
	}

	static GameObject Child(string name, GameObject parent, Vector3 position)
	{
		GameObject child = new GameObject(name);
		// Parents the new object first, then places it at the given position.
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}
}
