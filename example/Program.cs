using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays level N (default 1) as the engine would: the main menu, the press on level N, then the
/// gameplay scene with its intro, the drive to "Stop", the walk to "StopPlayer", the hose, a fire
/// put out, level complete and Next. It does what the player and the physics do, and prints what
/// the scripts show.
/// </summary>
public static class Program {

	static void Say (string what)
	{
		Console.WriteLine ("> " + what);
	}

	static string Shown (params GameObject[] objects)
	{
		return string.Join (", ", objects.Select (o => o.name + (o.activeSelf ? " shown" : " hidden")));
	}

	public static void Main (string[] args)
	{
		int n = args.Length > 0 ? int.Parse (args [0]) : 1;
		// The save holds the levels before N as won, so button N is the last one open.
		Preferences.Instance.UnlockLevel = n - 1;

		MenuScene menu = new MenuScene ();
		Host.Frame ();
		Say ("Menu: open buttons " + string.Join (" ", menu.selection.Levels.Where (b => b.interactable).Select (b => b.gameObject.name)));
		if (n > 5) {
			menu.selection.Right ();
			Say ("Right: " + Shown (menu.selection.Panel, menu.selection.Panel1));
		}
		menu.selection.PressLevel (n);
		Say ("Pressed level " + n + ": Level " + Preferences.Instance.Level + ", sound " + menu.canvas.GetComponent<AudioSource> ().played.Last ().name + ", scene asked for " + SceneManager.requestedScene);
		if (SceneManager.requestedScene != "Loading") {
			return;
		}

		GameScene game = new GameScene ();
		GameManager gm = game.manager;
		Host.Frame ();
		Host.Frame ();
		Say ("Gameplay: levels enabled " + string.Join (" ", game.levelManager.Levels.Where (l => l.activeSelf).Select (l => l.name)) + "; " + Shown (gm.dailGamePlay, game.cam));
		Say ("Light " + game.dirLight.intensity + ", skybox " + (RenderSettings.skybox?.name ?? "day") + (n == 3 ? ", " + Shown (game.player1) : ""));
		Host.Run (4);
		Say ("4 s: " + Shown (game.cam, game.cam1, game.truck1) + "; time left " + gm.m_text.text);
		Host.Run (4);
		Say ("8 s: " + Shown (game.truck2, game.cam1, game.truck1) + "; time left " + gm.m_text.text);
		Host.Run (2);
		Say ("10 s: briefing moved to " + gm.msnPanel.position);

		game.gamePlay.OnTriggerEnter (game.stopTrigger);
		Say ("Truck at Stop: " + Shown (game.rccCamera, game.rccCanvas, game.player, game.playerCanvas, game.stop1 [0], game.stop2 [0]) + "; truck kinematic " + game.truck2.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (2);
		game.playerScript.OnTriggerEnter (game.stopPlayerTrigger);
		Say ("Player at StopPlayer: " + Shown (game.playerCanvas, game.waterPanel, game.player2, game.player, game.stop2 [0]));
		Host.Frame ();

		for (int i = 0; i < 10; i++) {
			game.hose.Left ();
			game.hose.Down ();
		}
		Quaternion aim = game.hose.transform.localRotation;
		Say ("Hose turned left and down 10 times: rotation (" + aim.x + ", " + aim.y + ", " + aim.z + ", " + aim.w + ")");

		int[] hit = n <= 5 ? new[] { n } : new[] { 9, 10 };
		foreach (int f in hit) {
			game.stopFire.OnTriggerEnter (game.fires [f - 1].GetComponent<Collider> ());
		}
		Say ("Water on Fire" + string.Join (" and Fire", hit));
		for (int s = 1; s <= 15 && !gm.dialLevelComplete.activeSelf; s++) {
			Host.Run (1);
			Say (s + " s on: fires out " + game.fires.Count (f => !f.activeSelf) + ", time left " + gm.m_text.text + ", " + Shown (gm.dialLevelComplete));
		}
		if (!gm.nextBtn.activeSelf) {
			Say ("No Next button after the last level");
			return;
		}
		gm.NextBtn ();
		Say ("Next: Level " + Preferences.Instance.Level + ", UnlockLevel " + Preferences.Instance.UnlockLevel + ", scene asked for " + SceneManager.requestedScene);
	}
}
