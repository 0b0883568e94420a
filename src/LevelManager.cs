/*
 * Turns on only the level object for Preferences.Instance.Level, counted from 1, or TestLevel when
 * isTesting is set, and exposes Levels to other scripts.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] Levels;
	public static LevelManager instance;

	public bool isTesting;
	public int TestLevel;


	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		print (".........Levels LEngth " + Levels.Length);
		if (isTesting) {
			Preferences.Instance.Level = TestLevel;
			Levels[TestLevel-1].SetActive (true);

		} else {

			// Example: Level 3 activates index 2 and turns every other level off.
			for (int a = 0; a < Levels.Length; a++) {
				if (a == Preferences.Instance.Level - 1) {
					Levels [a].SetActive (true);
				} else {
					Levels [a].SetActive (false);
				}
			}
		}
	}
}
