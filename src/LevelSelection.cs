/*
 * Locks or unlocks the level buttons from Preferences.Instance.UnlockLevel. PressLevel stores the
 * chosen level and loads the "Loading" scene. Right and Left switch between two panels of buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GameObject dailLevelSelection;
	public Button[] Levels;
	public GameObject RightBtn;
	public GameObject LeftBtn;
	public GameObject Panel;
	public GameObject Panel1;

	// Use this for initialization
	void Start () {

		if (Debug.isDebugBuild) {
			// Debug builds open every button.
			Preferences.Instance.UnlockLevel = Levels.Length;
		}

		for (int a = 0; a < Levels.Length; a++) {
			// Because of <=, UnlockLevel 0 opens the first button, and UnlockLevel 2 opens buttons
			// 0 to 2; each button needs a child named "_lock".
			if (a <= Preferences.Instance.UnlockLevel) {
				Levels [a].transform.Find ("_lock").gameObject.SetActive (false);
				Levels[a].interactable = true;
			} else {
				Levels [a].transform.Find ("_lock").gameObject.SetActive (true);
				Levels[a].interactable = false;
			}
		}

	}

	public void PressLevel (int levelNo)
	{
		// LevelManager reads this number as counting from 1.
		Preferences.Instance.Level = levelNo;
		SceneManager.LoadScene ("Loading");
		CanvasMenu.instance.BtnSound ();
	}

	public void Right (){
		RightBtn.SetActive (false);
		LeftBtn.SetActive (true);
		Panel.SetActive (false);
		Panel1.SetActive (true);
	}
	public void Left (){
		RightBtn.SetActive (true);
		LeftBtn.SetActive (false);
		Panel1.SetActive (false);
		Panel.SetActive (true);
	}
}
