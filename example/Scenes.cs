/*
 * Builds the two scenes that the game's scripts run in, by hand, with every object registered with
 * Host as it is made. MenuScene and GameScene each clear Host first, then make their objects,
 * attach the scripts' components and set the scripts' public fields to those objects. No script
 * runs until a later Host.Frame wakes the behaviours whose objects are active in the hierarchy.
 * Make and MakeMany are the shared builders; an object made inactive, or placed under an inactive
 * parent, keeps its scripts asleep until something shows it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a scene: the objects that the main menu and the gameplay scene hold, with
/// the scripts' fields wired to them as the scenes wire them. Building a scene clears the last.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The GameObject constructor adds the object to Host's scene list; a null parent leaves the
	/// object at the root, since SetParent (null) only detaches it.
	/// </summary>
	public static GameObject Make (string name, bool active = true, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		o.SetActive (active);
		o.transform.SetParent (parent?.transform);
		return o;
	}

	/// <summary>
	/// Names are numbered from 1 and the objects sit at the root, so MakeMany ("Fire", 18, true)
	/// gives Fire1 to Fire18 at indices 0 to 17.
	/// </summary>
	public static GameObject[] MakeMany (string name, int count, bool active)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) {
			all [i] = Make (name + (i + 1), active);
		}
		return all;
	}
}

/// <summary>The main menu: the level buttons, five a panel, each with its "_lock" child.</summary>
public class MenuScene {

	public LevelSelection selection;
	public CanvasMenu canvas;

	public MenuScene (int levelCount = 10)
	{
		// Drops the objects and coroutines of any scene built before, so later frames see this
		// menu only.
		Host.Clear ();
		GameObject canvasObject = Scenes.Make ("CanvasMenu");
		// The AudioSource only has to be on the object by the first frame, when CanvasMenu's Awake
		// fetches it; the host runs Awake on a frame, not in AddComponent.
		canvasObject.AddComponent<AudioSource> ();
		canvas = canvasObject.AddComponent<CanvasMenu> ();
		canvas.btnSound = new AudioClip { name = "btnSound" };
		selection = Scenes.Make ("LevelSelection").AddComponent<LevelSelection> ();
		selection.dailLevelSelection = Scenes.Make ("dailLevelSelection");
		selection.Panel = Scenes.Make ("Panel");
		// Panel1 and LeftBtn start hidden, so the first page of buttons shows with only the right
		// arrow.
		selection.Panel1 = Scenes.Make ("Panel1", false);
		selection.RightBtn = Scenes.Make ("RightBtn");
		selection.LeftBtn = Scenes.Make ("LeftBtn", false);
		selection.Levels = new Button[levelCount];
		for (int i = 0; i < levelCount; i++) {
			// Buttons 1 to 5 go under Panel and 6 to 10 under Panel1, so the default ten fill two
			// pages of five; the tests find each "_lock" child by name to see whether its button
			// is locked.
			GameObject button = Scenes.Make ("Level" + (i + 1), true, i < 5 ? selection.Panel : selection.Panel1);
			Scenes.Make ("_lock", true, button);
			selection.Levels [i] = button.AddComponent<Button> ();
		}
	}
}

/// <summary>
/// The gameplay scene: GameManager with its panels, the levels (the third plays Mission3 at night),
/// the intro cameras and trucks, the truck driven into "Stop", the player walked into
/// "StopPlayer", the hose on the second player and the eighteen fires.
/// </summary>
public class GameScene {

	public GameManager manager;
	public LevelManager levelManager;
	public GamePlay gamePlay;
	public PlayerScript playerScript;
	public WaterScript hose;
	public StopFire stopFire;
	public GameObject cam, cam1, truck1, truck2, player, player2, playerCanvas, waterPanel, rccCanvas, rccCamera, player1;
	public GameObject[] stop1, stop2, fires;
	public Collider stopTrigger, stopPlayerTrigger;
	public Light dirLight;
	public Material nightMode = new Material { name = "nightMode" };

	public GameScene (int levelCount = 10)
	{
		Host.Clear ();
		GameObject managerObject = Scenes.Make ("GameManager");
		managerObject.AddComponent<AudioSource> ();
		manager = managerObject.AddComponent<GameManager> ();
		manager.dailPause = Scenes.Make ("dailPause", false);
		manager.dailGamePlay = Scenes.Make ("dailGamePlay", false);
		manager.dailGameOver = Scenes.Make ("dailGameOver", false);
		manager.dialLevelComplete = Scenes.Make ("dialLevelComplete", false);
		manager.pnWait = Scenes.Make ("pnWait");
		manager.pnWait.AddComponent<Image> ();
		manager.pnSetting = Scenes.Make ("pnSetting", false);
		// nextBtn sits under the hidden level-complete dialog, and the horn, siren and timer text
		// sit under the gameplay dialog, so each is active in the hierarchy only while its dialog
		// is shown.
		manager.nextBtn = Scenes.Make ("nextBtn", true, manager.dialLevelComplete);
		manager.hrnBtn = Scenes.Make ("hrnBtn", true, manager.dailGamePlay);
		manager.sirenBtn = Scenes.Make ("sirenBtn", true, manager.dailGamePlay);
		manager.msnPanel = Scenes.Make ("msnPanel").AddComponent<RectTransform> ();
		// The briefing's shown position; the tests compare against it after the briefing is moved
		// away and back.
		manager.msnPanel.position = new Vector3 (0, 200, 0);
		manager.gameMsgs = Scenes.Make ("gameMsgs", true, manager.msnPanel.gameObject).AddComponent<Text> ();
		manager.m_text = Scenes.Make ("m_text", true, manager.dailGamePlay).AddComponent<Text> ();
		// Three minutes; the GameManager tests set their own time before the first frame.
		manager.m_leftTime = 180;
		manager.horn = new AudioClip { name = "horn" };
		manager.siren = new AudioClip { name = "siren" };
		manager.btnSound = new AudioClip { name = "btnSound" };

		cam = Scenes.Make ("cam", false);
		cam1 = Scenes.Make ("cam1", false);
		truck1 = Scenes.Make ("Truck1", false);
		truck2 = Scenes.Make ("Truck2", false);
		// Truck2's Rigidbody is the one whose isKinematic the example reads once the truck reaches
		// Stop.
		truck2.AddComponent<Rigidbody> ();
		player = Scenes.Make ("Player", false);
		player2 = Scenes.Make ("Player2", false);
		playerCanvas = Scenes.Make ("PlayerCanvas", false);
		waterPanel = Scenes.Make ("WaterPanel", false);
		rccCanvas = Scenes.Make ("RccCanvas");
		rccCamera = Scenes.Make ("RccCamera");
		stop1 = Scenes.MakeMany ("stop1_", 10, true);
		stop2 = Scenes.MakeMany ("stop2_", 10, false);
		fires = Scenes.MakeMany ("Fire", 18, true);
		foreach (GameObject fire in fires) {
			// Each fire is tagged with its own name, so Fire7 carries the tag "Fire7"; its
			// Collider is what the example hands to StopFire.OnTriggerEnter.
			fire.tag = fire.name;
			fire.AddComponent<Collider> ();
		}
		stopTrigger = Trigger ("Stop");
		stopPlayerTrigger = Trigger ("StopPlayer");
		dirLight = Scenes.Make ("Directional Light").AddComponent<Light> ();

		// GamePlay sits on the hidden Truck2, so the host gives it no Awake, Start or Update until
		// the truck is shown.
		gamePlay = truck2.AddComponent<GamePlay> ();
		gamePlay.RccCanvas = rccCanvas;
		gamePlay.RccCamera = rccCamera;
		gamePlay.Player = player;
		gamePlay.PlayerCanvas = playerCanvas;
		gamePlay.truck = truck2;
		gamePlay.stop1 = stop1;
		gamePlay.stop2 = stop2;

		playerScript = player.AddComponent<PlayerScript> ();
		playerScript.player = player;
		playerScript.player2 = player2;
		playerScript.playerPanel = playerCanvas;
		playerScript.WaterPanel = waterPanel;
		playerScript.stop2 = stop2;

		// The hose hangs under the hidden Player2, so WaterScript and StopFire stay asleep until
		// the second player is shown, though their methods can still be called directly.
		GameObject hoseObject = Scenes.Make ("Hose", true, player2);
		hose = hoseObject.AddComponent<WaterScript> ();
		stopFire = hoseObject.AddComponent<StopFire> ();
		// Each public instance field declared on StopFire itself gets the fire numbered by the
		// text after its fourth character: a field named Fire12 would get fires [11], the object
		// named Fire12. Text that is not a number makes int.Parse throw, and a number outside 1 to
		// 18 runs off the array.
		foreach (System.Reflection.FieldInfo field in typeof(StopFire).GetFields (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)) {
			field.SetValue (stopFire, fires [int.Parse (field.Name.Substring (4)) - 1]);
		}

		levelManager = Scenes.Make ("LevelManager").AddComponent<LevelManager> ();
		levelManager.Levels = new GameObject[levelCount];
		for (int i = 0; i < levelCount; i++) {
			// All levels start hidden so that only the chosen one is shown.
			GameObject level = Scenes.Make ("Level" + (i + 1), false);
			levelManager.Levels [i] = level;
			MissionAI mission = level.AddComponent<MissionAI> ();
			// Only the third level, index 2, plays Mission3; every other level plays Mission1.
			mission.mission = i == 2 ? Mission.Mission3 : Mission.Mission1;
			mission.dirLight = dirLight;
			mission.nightMode = nightMode;
			PlayerPos pos = level.AddComponent<PlayerPos> ();
			pos.player = player;
			pos.player2 = player2;
			pos.cam = cam;
			pos.cam1 = cam1;
			pos.Truck1 = truck1;
			pos.Truck2 = truck2;
			pos.Pos = Place ("Pos", level, i, 0);
			pos.pos2 = Place ("pos2", level, i, 10);
			pos.camPos = Place ("camPos", level, i, 20);
			if (i == 2) {
				// player1 is a child of the hidden Level3, so it is not active in the hierarchy
				// until that level is shown.
				player1 = Scenes.Make ("player1", true, level);
				level.AddComponent<Level3> ().player1 = player1;
			}
		}
	}

	/// <summary>
	/// Name and tag match, so "Stop" gives an object named and tagged Stop; the returned Collider
	/// is what GamePlay and PlayerScript get in OnTriggerEnter.
	/// </summary>
	static Collider Trigger (string tag)
	{
		GameObject trigger = Scenes.Make (tag);
		trigger.tag = tag;
		return trigger.AddComponent<Collider> ();
	}

	static GameObject Place (string name, GameObject level, int index, float z)
	{
		GameObject place = Scenes.Make (name, true, level);
		// Levels are 100 units apart on x and the three places 10 apart on z: for index 2, Pos is
		// (200, 0, 0) and camPos is (200, 0, 20). Host does not carry a parent's position to its
		// children, so these are world positions.
		place.transform.position = new Vector3 (100 * index, 0, z);
		place.transform.rotation = Quaternion.Euler (0, 90, 0);
		return place;
	}
}
