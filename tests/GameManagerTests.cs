/*
 * Runs GameManager in a fresh gameplay scene for each test: the timer, pause and settings, level
 * complete and Next, damage and the briefing, sounds, ads and delayed calls. Each test drives the
 * manager through its button methods and Host frames. It then checks the dialogs, Time.timeScale,
 * the save, and what the ad and scene services were asked for.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class GameManagerTests : SceneTest {

	/// <summary>
	/// As a field initializer this runs before the SceneTest constructor resets the shared state.
	/// That does no harm: building only makes objects, and the scripts first run on the frame in
	/// this constructor's body.
	/// </summary>
	GameScene game = new GameScene ();
	GameManager gm;

	public GameManagerTests ()
	{
		gm = game.manager;
		// Set before the first frame so the countdown starts from it: 65.5 seconds shows as 1:05.
		gm.m_leftTime = 65.5f;
		Host.Frame ();
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsFreezesWhilePausedAndEndsTheGame ()
	{
		Assert.Equal ("1:05", gm.m_text.text);
		gm.BtnPause ();
		// With timeScale at 0, each frame's deltaTime is 0, so ten seconds of frames leave the
		// time unchanged.
		Host.Run (10);
		Assert.Equal ("1:05", gm.m_text.text);
		gm.BtnResume ();
		// Sixty more seconds take 1:05 to 0:05, and six more pass zero, which ends the game.
		Host.Run (60);
		Assert.Equal ("0:05", gm.m_text.text);
		Assert.False (gm.dailGameOver.activeSelf);
		Host.Run (6);
		Assert.True (gm.dailGameOver.activeSelf);
		Assert.False (gm.dailGamePlay.activeSelf);
		// Once the game is over, level complete must not show.
		gm.LevelComplete ();
		Assert.False (gm.dialLevelComplete.activeSelf);
	}

	[Fact]
	public void CountdownStopsAtLevelComplete ()
	{
		gm.LevelComplete ();
		// Seventy seconds would pass zero, yet after level complete the timer and game over stay
		// put.
		Host.Run (70);
		Assert.Equal ("1:05", gm.m_text.text);
		Assert.False (gm.dailGameOver.activeSelf);
	}

	[Fact]
	public void PauseFreezesTimeResumeGoesOnAndSettingsSlowUntilAControlIsChosen ()
	{
		gm.BtnPause ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (gm.dailPause.activeSelf);
		Assert.False (gm.dailGamePlay.activeSelf);
		gm.BtnResume ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (gm.dailPause.activeSelf);
		Assert.True (gm.dailGamePlay.activeSelf);

		foreach (System.Action choice in new System.Action[] { gm.Steering, gm.Arrows, gm.Accelrometer }) {
			gm.SettingBtn ();
			// Settings slow the game to a tenth instead of stopping it.
			Assert.Equal (0.1f, Time.timeScale);
			Assert.True (gm.pnSetting.activeSelf && Advertisement.Banner.showing);
			choice ();
			Assert.Equal (1, Time.timeScale);
			Assert.False (gm.pnSetting.activeSelf || Advertisement.Banner.showing);
		}
	}

	[Fact]
	public void NextRaisesLevelAndUnlocksTheNextLevelOnlyOnce ()
	{
		Preferences.Instance.Level = 4;
		Preferences.Instance.UnlockLevel = 3;
		gm.LevelComplete ();
		Assert.True (gm.dialLevelComplete.activeSelf);
		Assert.True (gm.nextBtn.activeSelf);
		gm.NextBtn ();
		Assert.Equal (5, Preferences.Instance.Level);
		// Winning level 4 with UnlockLevel 3 opens index 4, the fifth button.
		Assert.Equal (4, Preferences.Instance.UnlockLevel);
		Assert.Equal ("Loading", SceneManager.requestedScene);
		Assert.False (gm.dialLevelComplete.activeSelf);
		Assert.True (gm.pnWait.activeSelf);
		Preferences.Instance.Level = 2;
		// Replaying level 2 moves Level to 3 but leaves UnlockLevel at 4, so it is never lowered.
		gm.NextBtn ();
		Assert.Equal (3, Preferences.Instance.Level);
		Assert.Equal (4, Preferences.Instance.UnlockLevel);

		gm.BtnMainMenu ();
		Assert.Equal ("MainMenu", SceneManager.requestedScene);
		gm.BtnReplay ();
		Assert.Equal ("Loading", SceneManager.requestedScene);
	}

	[Fact]
	public void LastLevelHasNoNextButton ()
	{
		// Level 10 is the last of the scene's ten levels.
		Preferences.Instance.Level = 10;
		gm.LevelComplete ();
		Assert.False (gm.nextBtn.activeSelf);
	}

	[Fact]
	public void DamageEndsTheGameAtZeroAndTheBriefingHidesAndComesBack ()
	{
		Vector3 shown = gm.msnPanel.position;
		gm.DamagingCar (0.5f);
		Assert.False (gm.dailGameOver.activeSelf);
		gm.DamagingCar (0.5f);
		Assert.True (gm.dailGameOver.activeSelf);
		Host.Frame ();
		Advertisement.lastPlacement = null;
		// A third hit after the game is over asks for no ad over 70 seconds, so game over does not
		// run twice.
		gm.DamagingCar (0.5f);
		Host.Run (70);
		Assert.Null (Advertisement.lastPlacement);

		// By then the briefing has been moved out of view.
		Assert.Equal (new Vector3 (0, 1500, 0), gm.msnPanel.position);
		gm.KilledPerson ();
		Assert.Equal ("Oh no.. You hit a person", gm.gameMsgs.text);
		Assert.Equal (shown, gm.msnPanel.position);
		gm.HideMsnBriefingNow ();
		Assert.Equal (new Vector3 (0, 1500, 0), gm.msnPanel.position);
	}

	[Fact]
	public void HornAndSirenPlayTheirClips ()
	{
		gm.HornPlay (null);
		gm.SirenPlay (null);
		Assert.Equal (new[] { gm.horn, gm.siren }, gm.GetComponent<AudioSource> ().played);
	}

	[Fact]
	public void AdsAtGameplayStartPauseAndGameOverAndTheStorePages ()
	{
		Assert.Equal ("video", Advertisement.lastPlacement);
		gm.BtnPause ();
		Assert.True (Advertisement.Banner.showing);
		Assert.Equal ("rewardedVideo", Advertisement.lastPlacement);
		gm.BtnResume ();
		Assert.False (Advertisement.Banner.showing);

		Advertisement.lastPlacement = null;
		gm.GameOver ();
		// The game-over ads are asked for a frame later, not within the call.
		Host.Frame ();
		Assert.True (Advertisement.Banner.showing);
		Assert.Equal ("rewardedVideo", Advertisement.lastPlacement);

		Application.identifier = "game.id";
		gm.BtnRateGame ();
		Assert.EndsWith ("?id=game.id", Application.openedURL);
		Application.companyName = "maker";
		gm.BtnMoreGames ();
		Assert.EndsWith ("?id=maker", Application.openedURL);
	}

	[Fact]
	public void DelayedCallRunsNowOrAfterScaledSeconds ()
	{
		int calls = 0;
		gm.DelayedCall (() => calls++);
		Assert.Equal (1, calls);
		// Two seconds of scaled time: five paused seconds add nothing, 1.9 running seconds fall
		// short, and 0.2 more pass the mark.
		gm.DelayedCall (() => calls++, 2);
		gm.BtnPause ();
		Host.Run (5);
		gm.BtnResume ();
		Host.Run (1.9f);
		Assert.Equal (1, calls);
		Host.Run (0.2f);
		Assert.Equal (2, calls);
	}
}
