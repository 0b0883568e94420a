/*
 * Runs the in-level HUD and flow. Pausing and resuming set Time.timeScale and swap the gameplay,
 * pause, game-over and level-complete panels, with TelneTroAds calls showing or hiding banners and
 * ads around each switch. A countdown in Update and health lowered by DamagingCar both end in
 * GameOver, while the isGameOver and isLC flags keep GameOver and LevelComplete from running twice
 * or after each other. NextBtn, BtnReplay and BtnMainMenu leave by loading scenes, and Preferences
 * carries the level number across them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	public GameObject dailPause;
	public GameObject dailGamePlay;
	public GameObject dailGameOver;
	public GameObject dialLevelComplete;
	public GameObject pnWait;
	public GameObject pnSetting;
	public GameObject nextBtn;
	public GameObject hrnBtn;
	public GameObject sirenBtn;

	public RectTransform msnPanel;
	public Text gameMsgs;
	/// <summary>
	/// newPos is where the mission panel is moved to hide it; orgPos is filled in Start from the
	/// panel's starting position and used to show it again.
	/// </summary>
	private Vector2 newPos = new Vector2(0, 1500), orgPos;
	private Image playerHealth;
	private float currentHealth, totalHealth;
	private string lastMSg;

	public AudioClip horn;
	public AudioClip siren;
	public AudioClip btnSound;
	private AudioSource _audiosrc;


	/// <summary>
	/// Overwritten by every Awake, so other scripts reach the manager of the current scene through
	/// GameManager.instance.
	/// </summary>
	public static GameManager instance;

	/// <summary>
	/// Once set, isLC also stops the countdown in Update, so a finished level cannot time out.
	/// </summary>
	private bool isLC;
	private bool isGameOver;

	private int Minutes;
	private int Seconds;



	void Awake ()
	{
		instance = this;
		TelneTroAds.Instance.HideBanner ();
		TelneTroAds.Instance.ShowInterstitial ();
	}

	// Use this for initialization
	void Start () {

		// Snaps the wait overlay to opaque at once (duration 0); the fade below then clears it
		// over 2 seconds, ignoring timeScale.
		pnWait.GetComponent<Image> ().CrossFadeAlpha (1, 0, true);

		// timeScale is global and survives scene loads, so a pause or the 0.1 settings slowdown
		// from a previous scene is reset here.
		Time.timeScale = 1;

		pnWait.GetComponent<Image> ().CrossFadeAlpha (0, 2, true);
		dailGamePlay.SetActive (true);

		currentHealth = 1;
		totalHealth = 1;

		// ShowMsnBriefing restores the panel to this position, so it must be captured before any
		// briefing is shown.
		orgPos = msnPanel.transform.position;
		_audiosrc = GetComponent<AudioSource> ();

		StartCoroutine (HideMsnBrfLate ());



	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so while paused at timeScale 0 the 10-second hide is
	/// frozen too.
	/// </summary>
	IEnumerator HideMsnBrfLate ()
	{
		yield return new WaitForSeconds (10f);
		HideMsnBriefingNow ();
	}

	public void ShowMsnBriefing ()
	{
		gameMsgs.text = string.Empty;
		gameMsgs.text = lastMSg;
		msnPanel.position = orgPos;

		StartCoroutine (HideMsnBrfLate ());


	}

	public void HideMsnBriefingNow ()
	{
		msnPanel.position = newPos;
	}

	/// <summary>
	/// timeScale 0 halts physics, the countdown's deltaTime and scaled coroutines until BtnResume
	/// sets it back to 1.
	/// </summary>
	public void BtnPause ()
	{
		Time.timeScale = 0;
		dailPause.SetActive (true);
		dailGamePlay.SetActive (false);
		TelneTroAds.Instance.ShowVideoAd ();
		TelneTroAds.Instance.ShowBanner ();
	}

	public void BtnResume ()
	{
		Time.timeScale = 1;
		dailGamePlay.SetActive (true);
		dailPause.SetActive (false);
		TelneTroAds.Instance.HideBanner ();
	}

	public void NextBtn ()
	{
		dialLevelComplete.SetActive (false);

		pnWait.GetComponent<Image> ().CrossFadeAlpha (1, 0, true);
		pnWait.SetActive (true);

		// Level always advances. UnlockLevel rises only when the level just won was the last one
		// open, and while it is below the number of level objects.
		Preferences.Instance.Level++;
		// Example: with UnlockLevel 2, winning level 3 makes Level 4, and 2 < 3 raises UnlockLevel
		// to 3; replaying an older level leaves UnlockLevel unchanged.
		if (Preferences.Instance.UnlockLevel < Preferences.Instance.Level - 1 && Preferences.Instance.UnlockLevel < FindObjectOfType<LevelManager> ().Levels.Length) {
			Preferences.Instance.UnlockLevel++;
		}
		SceneManager.LoadScene ("Loading");
	}


	public void BtnMainMenu ()
	{
		pnWait.GetComponent<Image> ().CrossFadeAlpha (1, 0, true);
		pnWait.SetActive (true);
		SceneManager.LoadScene ("MainMenu");
	}


	/// <summary>
	/// The guard matters because DamagingCar and the countdown can both call this on later frames.
	/// </summary>
	public void GameOver ()
	{
		if (isGameOver) {
			return;
		}
		isGameOver = true;
		print ("Game Over");
		dailGamePlay.SetActive (false);
		dailGameOver.SetActive (true);
		StartCoroutine (WaitGameOver ());

	}

	IEnumerator WaitGameOver ()
	{
		// A zero wait still defers the overlay and ads to a later frame, after the game-over panel
		// is shown.
		yield return new WaitForSeconds (0);
		pnWait.GetComponent<Image> ().CrossFadeAlpha (1, 0, true);
		pnWait.SetActive (true);
		TelneTroAds.Instance.ShowVideoAd ();
		TelneTroAds.Instance.ShowBanner ();

	}

	public void BtnReplay ()
	{
		SceneManager.LoadScene ("Loading");
	}

	public void LevelComplete ()
	{
		// A level finished after game over is ignored, so whichever of the two comes first wins.
		if (isLC || isGameOver) {
			return;
		}
		dailGamePlay.SetActive (false);
		dialLevelComplete.SetActive (true);
		isLC = true;


		if (Preferences.Instance.Level == 10) {
			nextBtn.SetActive (false);
		}

		StartCoroutine (WaitLevelComplete ());
	}

	IEnumerator WaitLevelComplete ()
	{
		yield return new WaitForSeconds (0);
		TelneTroAds.Instance.ShowVideoAd ();
		TelneTroAds.Instance.ShowBanner ();
	}

	public void BtnMoreGames ()
	{
		TelneTroAds.Instance.MoreGamesBtn ();
	}

	public void BtnRateGame ()
	{
		TelneTroAds.Instance.RateUsBtn ();
	}

	public void SettingBtn ()
	{
		
		// Settings slows the game to a tenth of its speed instead of stopping it; each of the
		// three control buttons below closes the panel and restores normal speed the same way.
		Time.timeScale = 0.1f;
	
		pnSetting.SetActive (true);
		TelneTroAds.Instance.ShowBanner ();
	}

	public void Steering ()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1f;
		TelneTroAds.Instance.HideBanner ();
	}

	public void Arrows ()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1f;
		TelneTroAds.Instance.HideBanner ();
	}

	public void Accelrometer ()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1f;
		TelneTroAds.Instance.HideBanner ();
	}

	public void DamagingCar (float damage)
	{
		// Health starts at 1, so damage is a fraction: two hits of 0.5 take it to 0 and call
		// GameOver.
		currentHealth -= damage;
		if (currentHealth <= 0) {
			GameOver ();
			return;
		}

	}

	public void KilledPerson ()
	{
		lastMSg = "Oh no.. You hit a person";
		ShowMsnBriefing ();
	}


	public UnityEngine.UI.Text m_text;
	public float m_leftTime;

	void Update()
	{
		// The countdown runs only if m_leftTime is above zero at start; on the frame it drops to
		// zero or below, GameOver fires once, because the condition is false from then on.
		if(m_leftTime>0 && !isLC)
		{
			m_leftTime-=Time.deltaTime;
			Minutes=GetLeftMinutes();
			Seconds=GetLeftSeconds();

			if(m_leftTime>0)
			{	
				// Example: 125.4 seconds left gives 2 minutes and 5 seconds, shown as "2:05".
				m_text.text=Minutes+":"+Seconds.ToString ("00");
			}
			else{
				GameOver ();
			}
		}
	}



	float GetInitialTime()
	{
		return Minutes * 60f + Seconds; 	
	}

	int GetLeftMinutes()
	{
		return Mathf.FloorToInt(m_leftTime/60f);		
	}

	int GetLeftSeconds()
	{  
		return Mathf.FloorToInt(m_leftTime%60f);		
	}

	public void SirenPlay(Button btn)
	{
		_audiosrc.PlayOneShot (siren);
	}

	public void HornPlay(Button btn)
	{
		_audiosrc.PlayOneShot (horn);
	}

	/// <summary>
	/// A time of zero or less runs the action at once inside this call; otherwise it runs after
	/// that many scaled seconds.
	/// </summary>
	public void DelayedCall(UnityAction a, float time = 0f)
	{
		if (time > 0f)
		{
			StartCoroutine(DelayedExec(a, time));
		}
		else
		{
			a();
		}
	}
	IEnumerator DelayedExec(UnityAction action, float t)
	{
		yield return new WaitForSeconds(t);
		action();
	}
}
