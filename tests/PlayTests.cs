/*
 * Tests drive a fresh GameScene through its trigger handlers and the Host's simulated frames, then
 * check which objects are active, how the hose rotates, and when fires go out and the
 * level-complete dialog appears. xUnit builds a new instance for each test, so no state carries
 * over between them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayTests : SceneTest {

	GameScene game = new GameScene ();

	public PlayTests ()
	{
		Host.Frame ();
		Host.Frame ();
	}

	[Fact]
	public void StopTriggerLeavesTheTruckForThePlayer ()
	{
		game.gamePlay.OnTriggerEnter (game.stopPlayerTrigger);
		Assert.True (game.rccCamera.activeSelf);

		game.gamePlay.OnTriggerEnter (game.stopTrigger);
		Assert.Equal (new[] { false, false, true, true }, new[] { game.rccCanvas, game.rccCamera, game.player, game.playerCanvas }.Select (o => o.activeSelf));
		Assert.True (game.truck2.GetComponent<Rigidbody> ().isKinematic);
		Assert.All (game.stop1, o => Assert.False (o.activeSelf));
		Assert.All (game.stop2, o => Assert.True (o.activeSelf));
	}

	[Fact]
	public void StopPlayerTriggerGivesThePlayerTheHose ()
	{
		game.gamePlay.OnTriggerEnter (game.stopTrigger);
		game.playerScript.OnTriggerEnter (game.stopTrigger);
		Assert.True (game.player.activeSelf);

		game.playerScript.OnTriggerEnter (game.stopPlayerTrigger);
		Assert.Equal (new[] { false, true, true, false }, new[] { game.playerCanvas, game.waterPanel, game.player2, game.player }.Select (o => o.activeSelf));
		Assert.All (game.stop2, o => Assert.False (o.activeSelf));
	}

	[Fact]
	public void HoseTurnsTwoDegreesAStepWithinItsLimits ()
	{
		Transform hose = game.hose.transform;
		game.hose.Left ();
		// Local rotation is a quaternion whose y is sin(angle/2), so 0.017452 means a 2-degree
		// yaw, 0.707107 caps it at 90 degrees and 0.087156 stops the right turn at 10 degrees.
		Assert.Equal (0.017452, hose.localRotation.y, 5);
		for (int i = 0; i < 60; i++) game.hose.Left ();
		Assert.Equal (0.707107, hose.localRotation.y, 4);
		for (int i = 0; i < 60; i++) game.hose.Right ();
		Assert.Equal (0.087156, hose.localRotation.y, 4);
		for (int i = 0; i < 60; i++) game.hose.Down ();
		Assert.InRange (hose.localRotation.x, 0.55f, 0.56f);
		for (int i = 0; i < 60; i++) game.hose.Up ();
		Assert.InRange (hose.localRotation.x, 0.03f, 0.05f);
	}

	void Hit (int fire)
	{
		// Fire numbers start at 1, so Hit(2) targets fires[1].
		game.stopFire.OnTriggerEnter (game.fires [fire - 1].GetComponent<Collider> ());
	}

	[Fact]
	public void OneFireCompletesTheLevelThreeSecondsAfterItGoesOut ()
	{
		Hit (2);
		// A hit fire goes out between 4.9 and 5.1 seconds, and the dialog appears between 3.0 and
		// 3.2 seconds after that.
		Host.Run (4.9f);
		Assert.True (game.fires [1].activeSelf);
		Host.Run (0.2f);
		Assert.False (game.fires [1].activeSelf);
		Host.Run (2.8f);
		Assert.False (game.manager.dialLevelComplete.activeSelf);
		Host.Run (0.2f);
		Assert.True (game.manager.dialLevelComplete.activeSelf);
		Host.Frame ();
		// Cleared so the null check shows that hitting another fire after completion requests no
		// ad placement.
		Advertisement.lastPlacement = null;
		Hit (3);
		Host.Run (9);
		Assert.Null (Advertisement.lastPlacement);
	}

	[Fact]
	public void AGroupCompletesTheLevelOnlyWhenAllOfItIsOut ()
	{
		// Fires 9 and 10 form one group, so putting out fire 9 alone must not complete the level.
		Hit (9);
		Host.Run (4.1f);
		Assert.False (game.fires [8].activeSelf);
		Host.Run (5);
		Assert.False (game.manager.dialLevelComplete.activeSelf);
		Hit (10);
		Host.Run (7.1f);
		Assert.True (game.manager.dialLevelComplete.activeSelf);
	}
}
