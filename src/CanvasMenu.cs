using UnityEngine;

/// <summary>
/// The main menu's canvas. Its AudioSource plays the button sound.
/// </summary>
public class CanvasMenu : MonoBehaviour {

	public static CanvasMenu instance;

	public AudioClip btnSound;
	private AudioSource _audiosrc;

	void Awake ()
	{
		instance = this;
		_audiosrc = GetComponent<AudioSource> ();
	}

	public void BtnSound ()
	{
		_audiosrc.PlayOneShot (btnSound);
	}
}
