/*
 * Checks the menu and the start of a level. On the menu it covers which buttons are open or locked
 * for a saved UnlockLevel or a debug build, paging between the two panels, and pressing a level.
 * In the gameplay scene it covers the chosen level, the night lighting and the timed intro.
 * SceneTest gives every test here and in GameManagerTests the same starting state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts with no save, normal speed, a release build and no ad asked for.</summary>
public abstract class SceneTest {

	/// <summary>
	/// Host and the engine settings are static, so without this reset one test's changes would leak
	/// into the next; clearing PlayerPrefs brings Level and UnlockLevel back to their defaults of 1
	/// and 0.
	/// </summary>
	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Debug.isDebugBuild = false;
		RenderSettings.skybox = null;
		Advertisement.lastPlacement = null;
		Advertisement.Banner.Hide ();
		SceneManager.requestedScene = null;
	}
}

public class LevelTests : SceneTest {

	[Fact]
	public void MenuLocksByUnlockLevelPagesAndPressesALevel ()
	{
		// UnlockLevel 2 is the highest open index, so buttons 1 to 3 are open and buttons 4 and 5
		// show their lock.
		Preferences.Instance.UnlockLevel = 2;
		MenuScene menu = new MenuScene ();
		Host.Frame ();
		Button[] buttons = menu.selection.Levels;
		Assert.Equal (new[] { true, true, true, false, false }, buttons.Take (5).Select (b => b.interactable));
		Assert.Equal (new[] { false, false, false, true, true }, buttons.Take (5).Select (b => b.transform.Find ("_lock").gameObject.activeSelf));

		menu.selection.Right ();
		Assert.Equal (new[] { false, true, false, true }, new[] { menu.selection.Panel, menu.selection.Panel1, menu.selection.RightBtn, menu.selection.LeftBtn }.Select (o => o.activeSelf));
		menu.selection.Left ();
		Assert.Equal (new[] { true, false, true, false }, new[] { menu.selection.Panel, menu.selection.Panel1, menu.selection.RightBtn, menu.selection.LeftBtn }.Select (o => o.activeSelf));

		menu.selection.PressLevel (3);
		Assert.Equal (3, Preferences.Instance.Level);
		Assert.Equal ("Loading", SceneManager.requestedScene);
		Assert.Equal (new[] { menu.canvas.btnSound }, menu.canvas.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void DebugBuildOpensEveryButtonAndTheFirstIsOpenWithNoSave ()
	{
		MenuScene menu = new MenuScene ();
		Host.Frame ();
		// With no save, UnlockLevel reads 0, which opens only the first button.
		Assert.Equal (1, menu.selection.Levels.Count (b => b.interactable));

		Debug.isDebugBuild = true;
		menu = new MenuScene ();
		Host.Frame ();
		Assert.All (menu.selection.Levels, b => Assert.True (b.interactable));
	}

	[Fact]
	public void LevelStartEnablesTheChosenLevelTurnsNightAndRunsTheIntro ()
	{
		Preferences.Instance.Level = 3;
		GameScene game = new GameScene ();
		Host.Frame ();
		Host.Frame ();
		Assert.Equal (new[] { "Level3" }, game.levelManager.Levels.Where (l => l.activeSelf).Select (l => l.name));
		Assert.Equal (0.1f, game.dirLight.intensity);
		Assert.Same (game.nightMode, RenderSettings.skybox);
		Assert.Equal (Color.black, RenderSettings.ambientSkyColor);
		Assert.False (game.player1.activeSelf);
		Assert.True (game.cam.activeSelf);
		// Level3 is index 2, so its places sit at x 200: the camera at camPos with z 20 and the
		// player at Pos with z 0.
		Assert.Equal (new Vector3 (200, 0, 20), game.cam.transform.position);
		Assert.Equal (new Vector3 (200, 0, 0), game.player.transform.position);

		// The intro switches at 4 seconds: cam1 is still hidden at 3.8, then cam1 and truck1 take
		// over from cam at 4.0, and at 8 seconds truck2 replaces them.
		Host.Run (3.8f);
		Assert.False (game.cam1.activeSelf);
		Host.Run (0.2f);
		Assert.Equal (new[] { false, true, true, false }, new[] { game.cam, game.cam1, game.truck1, game.truck2 }.Select (o => o.activeSelf));
		Host.Run (4);
		Assert.Equal (new[] { false, false, true }, new[] { game.cam1, game.truck1, game.truck2 }.Select (o => o.activeSelf));
	}

	[Fact]
	public void TestingLevelOverridesTheSavedLevelAndDayMissionsKeepTheLight ()
	{
		Preferences.Instance.Level = 3;
		GameScene game = new GameScene ();
		// Set before the first frame, when the level manager's scripts first run.
		game.levelManager.isTesting = true;
		game.levelManager.TestLevel = 2;
		Host.Frame ();
		Host.Frame ();
		Assert.Equal (2, Preferences.Instance.Level);
		Assert.True (game.levelManager.Levels [1].activeSelf);
		// Level 2 plays Mission1, so the light stays at 1 and the skybox stays unset.
		Assert.Equal (1, game.dirLight.intensity);
		Assert.Null (RenderSettings.skybox);
	}
}
